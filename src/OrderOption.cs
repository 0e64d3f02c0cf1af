using Common.MVVM;

namespace Data.Entities
{
    /// <summary>
    /// Option offered with a product.
    /// </summary>
    public class OrderOption : BindableModel
    {
    }
}
