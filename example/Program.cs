/*
 * Builds a product, resizes its option tile and turns on free add-ons while printing the notices
 * this raises, and gives the product an image decoded from PNG bytes made in memory. It then adds
 * two lines to a purchase and prints each line's totals. It ends by printing identity comparisons
 * and checking that a deep copy of the purchase holds new line objects whose product image still
 * decodes.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Data.Entities;

namespace Example
{
    /// <summary>
    /// Uses the entity classes and prints what they give.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var product = new Product { Id = 7, Name = "Margherita" };
            Console.WriteLine("New product tile: {0} x {1}, font {2}", product.OptionTileWidth, product.OptionTileHeight, product.OptionTileFont);
            product.OptionTileSizeOnChanged += () => Console.WriteLine("  size changed, width now {0}", product.OptionTileWidth);
            product.PropertyChanged += (s, e) => Console.WriteLine("  notice: {0}", e.PropertyName);
            // The handlers subscribed above print from inside this setter; the tests expect the
            // tile to grow from 275 x 165 at the starting size 1 to 325 x 195 at size 3.
            product.OptionTileSize = 3;
            Console.WriteLine("Size 3 tile: {0} x {1}, font {2}", product.OptionTileWidth, product.OptionTileHeight, product.OptionTileFont);
            product.AutoAddFreeAddOns = true;
            Console.WriteLine("Auto toppings visible: {0}", product.IsAutoToppingVisible);

            byte[] png;
            // A blank 40 x 30 bitmap is encoded to PNG only so that LowImage holds real image
            // bytes.
            using (var bitmap = new Bitmap(40, 30))
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                png = stream.ToArray();
            }
            product.ProductImage = new ProductImage { Id = 1, LowImage = png };
            Console.WriteLine("Image {0} x {1}, HasImage {2}", product.ProductImage.LowImageDisplay.Width, product.ProductImage.LowImageDisplay.Height, product.HasImage);

            var purchase = new Purchase { Id = 3, PurchaseDate = new DateTime(2026, 12, 13) };
            // The tests expect Total to be quantity times multiplier times price: 3 x 6 x 0.5
            // gives 9 here, and 2 x 1 x 4.25 gives 8.5 on the next line.
            purchase.PurchaseDetails.Add(new PurchaseDetail { Product = product, Quantity = 3, Multiplier = 6, Price = 0.5 });
            purchase.PurchaseDetails.Add(new PurchaseDetail { Product = product, Quantity = 2, Multiplier = 1, Price = 4.25 });
            Console.WriteLine("Purchase {0}", purchase);
            foreach (var line in purchase.PurchaseDetails)
            {
                Console.WriteLine("  {0}: {1} x {2} x {3} = {4} (net {5})", line, line.Quantity, line.Multiplier, line.Price, line.Total, line.NetTotal);
            }

            Console.WriteLine("Saved product equals another with Id 7: {0}", product.Equals(new Product { Id = 7 }));
            Console.WriteLine("Unsaved purchase equals another unsaved: {0}", new Purchase().Equals(new Purchase()));
            // The argument's static type is Menu, so this binds to the Menu overload, which the
            // tests expect to match by Id; cast to object, the same comparison is expected to be
            // false.
            Console.WriteLine("Image equals menu with Id 1: {0}", product.ProductImage.Equals(new Menu { Id = 1 }));

            var copy = purchase.DeepCopy();
            Console.WriteLine("Copy {0} equals original: {1}; first line is a new object: {2}; its product image decodes: {3}",
                copy, copy.Equals(purchase), !ReferenceEquals(copy.PurchaseDetails[0], purchase.PurchaseDetails[0]), copy.PurchaseDetails[0].Product.HasImage);
        }
    }
}
