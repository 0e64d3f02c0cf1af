using Common.MVVM;

namespace Data.Entities
{
    /// <summary>
    /// Add-on given free with a product.
    /// </summary>
    public class FreeAddOn : BindableModel
    {
    }
}
