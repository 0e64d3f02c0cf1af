using Common.MVVM;

namespace Data.Entities
{
    /// <summary>
    /// Ingredient line of a recipe.
    /// </summary>
    public class RecipeDetail : BindableModel
    {
    }
}
