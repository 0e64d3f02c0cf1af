using Common.MVVM;

namespace Data.Entities
{
    /// <summary>
    /// Menu row; ProductImage compares with it by Id.
    /// </summary>
    public class Menu : BindableModel
    {
        private int _Id;

        public int Id
        {
            get
            {
                return _Id;
            }
            set
            {
                if (_Id != value)
                {
                    _Id = value;
                    OnPropertyChanged();
                }
            }
        }
    }
}
