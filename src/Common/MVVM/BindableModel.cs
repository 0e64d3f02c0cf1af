using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Common.MVVM
{
    /// <summary>
    /// Base of the bindable entities: raises PropertyChanged for the views that bind to them.
    /// </summary>
    public abstract class BindableModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called from a setter with no argument, raises that setter's own property name; a
        /// dependent property is raised by passing its name.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
