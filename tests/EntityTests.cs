/*
 * Pins down the entity behaviour that callers rely on. This covers option tile sizing, property
 * change notices and the computed properties raised with them, and image decoding from stored
 * bytes. It also covers purchase line totals, ToString text, equality by Id, and deep copies. Two
 * small helpers, Notices and Encode, record PropertyChanged names and produce real image bytes. A
 * reflection-driven theory walks every writable property of six entity types, using DependentsOf
 * to know which computed names each setter must also raise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using Common.MVVM;
using Data.Entities;
using Xunit;

namespace Data.Entities.Tests
{
    /// <summary>
    /// What each entity does for its callers, then the rules and branches behind it.
    /// </summary>
    public class EntityTests
    {
        /// <summary>
        /// The returned list is live: it fills as the model raises notices, so a caller clears it
        /// before each step it wants to observe.
        /// </summary>
        private static List<string> Notices(BindableModel model)
        {
            var names = new List<string>();
            model.PropertyChanged += (s, e) => names.Add(e.PropertyName);
            return names;
        }

        private static byte[] Encode(ImageFormat format, int width, int height)
        {
            using (var bitmap = new Bitmap(width, height))
            using (var stream = new MemoryStream())
            {
                // One red pixel gives a decoded image some content to check beyond its size.
                bitmap.SetPixel(0, 0, Color.Red);
                bitmap.Save(stream, format);
                return stream.ToArray();
            }
        }

        [Fact]
        public void NewProductStartsAtSizeOneAndResizingMovesTileAndFont()
        {
            var product = new Product();
            // A new product is expected to start at tile size 1, which gives 275 x 165 with font
            // 34, while the small tile values stay fixed.
            Assert.Equal(new[] { 275, 165, 34 }, new[] { product.OptionTileWidth, product.OptionTileHeight, product.OptionTileFont });
            Assert.Equal(new[] { 150, 100, 12 }, new[] { product.TileWidthSmall, product.TileHeightSmall, product.FontSizeSmall });
            Assert.True(product.IsActive);
            Assert.Empty(product.ProductOptions);
            Assert.Empty(product.FreeAddOns);

            var seen = new List<int>();
            // The handler reads width and height when the event fires, so the assertion below
            // proves they are already updated to the size 3 values by then.
            product.OptionTileSizeOnChanged += () => seen.AddRange(new[] { product.OptionTileWidth, product.OptionTileHeight });
            product.OptionTileSize = 3;
            Assert.Equal(new[] { 325, 195 }, seen);
            Assert.Equal(40, product.OptionTileFont);
        }

        /// <summary>
        /// Across the four sizes used in these tests (-9, 1, 3 and 10), the expected widths are 25,
        /// 275, 325 and 500, a step of 25 per unit. A zero size is expected to be stored as 10, and
        /// the -9 case expects a font of 7.
        /// </summary>
        [Theory]
        [InlineData(0, 10, 500, 300, 62)]
        [InlineData(-9, -9, 25, 15, 7)]
        public void ZeroSizeBecomesTenAndFontNeverDropsUnderSeven(double size, double stored, int width, int height, int font)
        {
            var product = new Product { OptionTileSize = size };
            Assert.Equal(stored, product.OptionTileSize);
            Assert.Equal(new[] { width, height, font }, new[] { product.OptionTileWidth, product.OptionTileHeight, product.OptionTileFont });
        }

        public static IEnumerable<object[]> EntityTypes()
        {
            return new[] { typeof(Product), typeof(ProductImage), typeof(PromotionImage), typeof(Purchase), typeof(PurchaseDetail), typeof(Recipe) }
                .Select(type => new object[] { type });
        }

        /// <summary>
        /// Names of computed properties that a setter must raise alongside its own; properties not
        /// listed here have no dependents to check.
        /// </summary>
        private static string[] DependentsOf(string name)
        {
            switch (name)
            {
                case "OfferName":
                case "OfferQuantity":
                case "OfferTriggerQuantity":
                case "FreeToppings":
                case "OfferActivation":
                case "AutoAddFreeAddOns":
                    return new[] { "IsAutoToppingVisible" };
                case "ProductImage":
                    return new[] { "HasImage" };
                case "ProductSelfCheckoutImage":
                    return new[] { "HasSelfCheckoutImage" };
                case "LowImage":
                    return new[] { "LowImageDisplay" };
                case "OptionTileSize":
                    return new[] { "OptionTileFont", "OptionTileWidth", "OptionTileHeight" };
                default:
                    return new string[0];
            }
        }

        /// <summary>
        /// Returns a value expected to differ from a fresh entity's default so that each setter
        /// sees a real change; bool is flipped from its current value, and other types fall back to
        /// a new default instance.
        /// </summary>
        private static object OtherValue(Type type, object current)
        {
            if (type == typeof(bool)) return !(bool)current;
            if (type == typeof(int)) return 5;
            if (type == typeof(double)) return 2.5;
            if (type == typeof(string)) return "changed";
            if (type == typeof(DateTime)) return new DateTime(2026, 12, 13);
            if (type == typeof(byte[])) return new byte[] { 1 };
            if (type.IsEnum) return Enum.ToObject(type, 1);
            return Activator.CreateInstance(type);
        }

        [Theory]
        [MemberData(nameof(EntityTypes))]
        public void EverySetterRaisesItsNameAndDependentsOnlyOnARealChange(Type type)
        {
            var entity = (BindableModel)Activator.CreateInstance(type);
            var names = Notices(entity);
            // Properties marked ForeignKey are skipped. Each remaining property is set twice with
            // the same value, once to see the notices and once to see none.
            foreach (var property in type.GetProperties().Where(p => p.CanWrite && p.GetCustomAttribute<ForeignKeyAttribute>() == null))
            {
                var value = OtherValue(property.PropertyType, property.GetValue(entity));
                names.Clear();
                property.SetValue(entity, value);
                // The property's own name must come first; dependents may follow in any order,
                // since only their presence is checked.
                Assert.True(names.FirstOrDefault() == property.Name, property.Name + " raised " + string.Join(", ", names));
                Assert.Empty(DependentsOf(property.Name).Except(names));

                names.Clear();
                property.SetValue(entity, value);
                // The second assignment stores an equal or identical value, so a setter that
                // raises without comparing fails here.
                Assert.True(names.Count == 0, property.Name + " raised again for the same value");
            }
        }

        [Theory]
        [InlineData(true, 0, true)]
        [InlineData(true, 2, false)]
        [InlineData(false, 0, false)]
        public void AutoToppingsShowOnlyWhenOnWithNoFreeAllowance(bool autoAdd, int freeToppings, bool visible)
        {
            // The cases require auto-add to be on and the free topping allowance to be zero; an
            // allowance of 2 hides the toppings.
            Assert.Equal(visible, new Product { AutoAddFreeAddOns = autoAdd, FreeToppings = freeToppings }.IsAutoToppingVisible);
        }

        [Fact]
        public void StoredBytesDecodeToAnImage()
        {
            var product = new Product { ProductImage = new ProductImage { LowImage = Encode(ImageFormat.Png, 40, 30) } };
            var image = (Bitmap)product.ProductImage.LowImageDisplay;
            // Forcing collection and finalizers before reading the pixel checks that the decoded
            // image still works after GC, which relies on its backing stream staying open.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.Equal(new Size(40, 30), image.Size);
            Assert.Equal(Color.Red.ToArgb(), image.GetPixel(0, 0).ToArgb());
            Assert.True(product.HasImage);
            Assert.Equal(new Size(8, 6), new PromotionImage { LowImage = Encode(ImageFormat.Jpeg, 8, 6) }.LowImageDisplay.Size);
        }

        [Theory]
        [InlineData(null)]
        [InlineData(new byte[0])]
        [InlineData(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 })]
        public void NoBytesOrBytesThatAreNoImageShowNothing(byte[] bytes)
        {
            var product = new Product
            {
                ProductImage = new ProductImage { LowImage = bytes },
                ProductSelfCheckoutImage = new ProductImage { LowImage = bytes }
            };
            Assert.Null(new PromotionImage { LowImage = bytes }.LowImageDisplay);
            Assert.False(product.HasImage);
            Assert.False(product.HasSelfCheckoutImage);
            // A product with no image object at all must also report no image.
            Assert.False(new Product().HasImage);
        }

        [Fact]
        public void LineTotalsFollowQuantityMultiplierAndPrice()
        {
            var line = new PurchaseDetail();
            // A fresh line starts at quantity 1 with a total of 0, since multiplier and price are
            // 0.
            Assert.Equal(new[] { 1.0, 0.0 }, new[] { line.Quantity, line.Total });

            line.Multiplier = 6;
            line.Price = 0.5;
            line.Quantity = 3;
            Assert.Equal(new[] { 9.0, 9.0 }, new[] { line.Total, line.NetTotal });
            // Lowering the multiplier to 2 gives 3 x 2 x 0.5 = 3; raising the price to 1 then
            // gives 3 x 2 x 1 = 6, with NetTotal tracking Total each time.
            line.Multiplier = 2;
            Assert.Equal(new[] { 3.0, 3.0 }, new[] { line.Total, line.NetTotal });
            line.Price = 1;
            Assert.Equal(new[] { 6.0, 6.0 }, new[] { line.Total, line.NetTotal });
        }

        [Fact]
        public void QuantityHandlerStillSeesTheOldTotal()
        {
            var line = new PurchaseDetail { Multiplier = 2, Price = 5 };
            double seen = -1;
            // Before the change, the quantity is 1, so the total is 1 x 2 x 5 = 10. The handler is
            // expected to see this 10, meaning QuantityOnChanged fires before Total reflects the
            // new quantity, which then gives 4 x 2 x 5 = 40.
            line.QuantityOnChanged += () => seen = line.Total;
            line.Quantity = 4;
            Assert.Equal(10, seen);
            Assert.Equal(40, line.Total);
        }

        [Fact]
        public void PurchasesAndRecipesStartEmptyAndShowTheirDates()
        {
            var date = new DateTime(2026, 12, 13, 10, 30, 0);
            var purchase = new Purchase { PurchaseDate = date };
            var recipe = new Recipe { RecipeDate = date, Product = new Product() };
            Assert.Empty(purchase.PurchaseDetails);
            Assert.Empty(recipe.RecipeDetails);
            // Purchases and recipes print their date; a line prints its product's name, or null
            // when it has no product.
            Assert.Equal(date.ToString(), purchase.ToString());
            Assert.Equal(date.ToString(), recipe.ToString());
            Assert.Equal("Chips", new Product { Name = "Chips" }.ToString());
            Assert.Equal("Chips", new PurchaseDetail { Product = new Product { Name = "Chips" } }.ToString());
            Assert.Null(new PurchaseDetail().ToString());
        }

        public static IEnumerable<object[]> Makers()
        {
            // Each maker builds a fresh entity of one type, so the equality checks compare
            // distinct instances.
            yield return new object[] { (Func<int, object>)(id => new Product { Id = id }) };
            yield return new object[] { (Func<int, object>)(id => new Purchase { Id = id }) };
            yield return new object[] { (Func<int, object>)(id => new PurchaseDetail { Id = id }) };
            yield return new object[] { (Func<int, object>)(id => new Recipe { Id = id }) };
        }

        [Theory]
        [MemberData(nameof(Makers))]
        public void SavedCompareByIdAndUnsavedEqualOnlyThemselves(Func<int, object> make)
        {
            var unsaved = make(0);
            Assert.True(make(4).Equals(make(4)));
            Assert.False(make(4).Equals(make(5)));
            Assert.True(unsaved.Equals(unsaved));
            // An Id of 0 marks an unsaved entity, which equals only the same reference; two
            // unsaved instances differ even though their Ids match.
            Assert.False(unsaved.Equals(make(0)));
            Assert.False(make(4).Equals(unsaved));
            // Equal Ids across different types must not match.
            Assert.False(make(4).Equals(new Menu { Id = 4 }));
            // The set keeps one element, so GetHashCode must agree with Id equality for saved
            // entities.
            Assert.Single(new HashSet<object> { make(4), make(4) });
        }

        [Fact]
        public void ImagesCompareByIdAndWithAMenu()
        {
            Assert.True(new ProductImage { Id = 2 }.Equals((object)new ProductImage { Id = 2 }));
            Assert.False(new ProductImage { Id = 2 }.Equals((object)new ProductImage { Id = 3 }));
            Assert.True(new PromotionImage { Id = 2 }.Equals((object)new PromotionImage { Id = 2 }));
            Assert.False(new PromotionImage { Id = 2 }.Equals((object)new PromotionImage { Id = 3 }));
            Assert.Single(new HashSet<object> { new ProductImage { Id = 2 }, new ProductImage { Id = 2 } });
            Assert.Single(new HashSet<object> { new PromotionImage { Id = 2 }, new PromotionImage { Id = 2 } });
            // The argument's static type here is Menu, which selects an Equals overload that
            // matches by Id; the cast to object below selects Equals(object), which is expected to
            // be false.
            Assert.True(new ProductImage { Id = 2 }.Equals(new Menu { Id = 2 }));
            Assert.False(new ProductImage { Id = 2 }.Equals(new Menu { Id = 3 }));
            Assert.False(new ProductImage { Id = 2 }.Equals((object)new Menu { Id = 2 }));
        }

        [Fact]
        public void DeepCopyHasTheSameValuesInNewObjects()
        {
            var product = new Product { Id = 7, Name = "Margherita", OptionTileSize = 3, FreeToppings = 2 };
            product.ProductImage = new ProductImage { Id = 1, LowImage = Encode(ImageFormat.Png, 4, 4) };
            product.ProductOptions.Add(new OrderOption());
            var purchase = new Purchase { Id = 3, PurchaseDate = new DateTime(2026, 12, 13) };
            purchase.PurchaseDetails.Add(new PurchaseDetail { Id = 5, Product = product, Quantity = 3, Multiplier = 6, Price = 0.5 });
            var recipe = new Recipe { Id = 2, Product = product };
            recipe.RecipeDetails.Add(new RecipeDetail());

            var copy = purchase.DeepCopy();
            var line = copy.PurchaseDetails.Single();
            Assert.Equal(purchase.PurchaseDate, copy.PurchaseDate);
            Assert.NotSame(purchase.PurchaseDetails[0], line);
            // The copy must contain new objects all the way down the graph, from the line through
            // its product to the product image.
            Assert.NotSame(product, line.Product);
            Assert.NotSame(product.ProductImage, line.Product.ProductImage);
            // The values must survive the copy: total 3 x 6 x 0.5 = 9, and width 325 from tile
            // size 3.
            Assert.Equal(new object[] { 5, 9.0, "Margherita", 325, 2 }, new object[] { line.Id, line.Total, line.Product.Name, line.Product.OptionTileWidth, line.Product.FreeToppings });
            // Image bytes must survive the copy well enough to decode again at 4 x 4.
            Assert.Equal(new Size(4, 4), line.Product.ProductImage.LowImageDisplay.Size);
            Assert.Single(line.Product.ProductOptions);

            var recipeCopy = recipe.DeepCopy();
            Assert.Equal(new object[] { 2, "Margherita" }, new object[] { recipeCopy.Id, recipeCopy.Product.Name });
            Assert.NotSame(product, recipeCopy.Product);
            Assert.NotSame(recipe.RecipeDetails[0], recipeCopy.RecipeDetails.Single());
        }

        [Fact]
        public void DeepCopyCarriesNoSubscribers()
        {
            var product = new Product { Name = "Chips" };
            var line = new PurchaseDetail { Price = 2 };
            var heard = 0;
            product.PropertyChanged += (s, e) => heard++;
            product.OptionTileSizeOnChanged += () => heard++;
            line.PropertyChanged += (s, e) => heard++;
            line.QuantityOnChanged += () => heard++;

            // Every subscriber is attached to the source objects before copying. A changed tile
            // size and quantity on the copies must reach none of them, leaving the counter at 0,
            // while plain values like Name and Price come across.
            var productCopy = product.DeepCopy();
            var lineCopy = line.DeepCopy();
            productCopy.OptionTileSize = 4;
            lineCopy.Quantity = 4;
            Assert.Equal(0, heard);
            Assert.Equal("Chips", productCopy.Name);
            Assert.Equal(2, lineCopy.Price);
        }
    }
}
