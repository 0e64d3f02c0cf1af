namespace Data.Entities
{
    /// <summary>
    /// Kind of a product.
    /// </summary>
    public enum ProductTypeEnum
    {
    }
}
