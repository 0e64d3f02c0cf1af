using Common.MVVM;

namespace Data.Entities
{
    /// <summary>
    /// Category of a product.
    /// </summary>
    public class Category : BindableModel
    {
    }
}
