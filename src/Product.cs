/*
 * Holds one sellable item's settings as a bindable model: names and descriptions, four sale prices
 * plus cost figures, two VAT rates, stock, five printer flags with names, tile layout values,
 * offer fields, images and option collections. Nearly every property keeps a backing field and
 * raises a change notice only when the new value differs, so bound views refresh without redundant
 * events. A few values are derived. Setting OptionTileSize recalculates OptionTileWidth and
 * OptionTileHeight, and OptionTileFont is computed from that width. HasImage, HasSelfCheckoutImage
 * and IsAutoToppingVisible are read-only, and the setters they depend on raise their notices.
 * Identity is by Id once it is non-zero, and DeepCopy hands the instance to a shared cloning
 * helper.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml.Serialization;
using Common;
using Common.MVVM;

namespace Data.Entities
{
    /// <summary>
    /// Implements IEquatable&lt;Product&gt; so typed collections and lookups compare products by
    /// the Id-based rule in Equals below, not only by reference.
    /// </summary>
    public class Product : BindableModel, IEquatable<Product> 
    {
        /// <summary>
        /// Backing fields for the properties below; in this class they are written only inside the
        /// property setters, so every change passes through the notify guard.
        /// </summary>
        private int _Id;
        private string _SelfCheckoutDescription;
        private int _OptionTileWidth;
        private bool _IsPrinter;
        private bool _IsSecondPrinter;
        private bool _IsThirdPrinter;
        private bool _IsFourthPrinter;
        private bool _IsFifthPrinter;
        private string _PrinterName;
        private string _SecondPrinterName;
        private string _ThirdPrinterName;
        private string _FourthPrinterName;
        private string _FifthPrinterName;
        private int _OptionTileHeight;
        private bool _IsSelfCheckoutDescriptionVisible;
        /// <summary>
        /// Starts at 0 until the constructor sets OptionTileSize to 1, which is why that first
        /// assignment passes the change check and computes the tile dimensions.
        /// </summary>
        private double _OptionTileSize;
        private string _Unit;
        private double _AvgCost;

        /// <summary>
        /// Offer fields; changing any of them except OfferDiscount also re-announces
        /// IsAutoToppingVisible.
        /// </summary>
        private string _OfferName;
        private double _OfferDiscount;
        private int _OfferQuantity;
        private int _OfferTriggerQuantity;
        private int _FreeToppings;
        private bool _OfferActivation;

        /// <summary>
        /// Builds a new product with empty option and free add-on collections, small tiles 150 wide
        /// by 100 high with font size 12, option tile size 1, and the active flag on. Field
        /// initializers such as ActualOptionTileWidth run before this body, so the size assignment
        /// already scales from 250 by 150.
        /// </summary>
        public Product()
        {
            // Collections start empty rather than null, so callers can add to them straight away;
            // a loader may still replace them through the setters.
            ProductOptions = new ObservableCollection<OrderOption>();
            FreeAddOns = new ObservableCollection<FreeAddOn>();


            TileHeightSmall = 100;
            TileWidthSmall = 150;
            FontSizeSmall = 12;

            // With the previous size at 0 this passes the change check: width becomes 250 × (1 /
            // 10 + 1) = 275, height 150 × 1.1 = 165, and OptionTileFont then reads 275 / 8 = 34.
            OptionTileSize = 1;
            // The bool field defaults to false, so new products are made active explicitly here.
            IsActive = true;

        }
        /// <summary>
        /// Identity value. Equals treats 0 as "no identity yet", and GetHashCode is derived from
        /// it.
        /// </summary>
        public int Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Each full setter in this class uses this guard: store and notify only when the
                // value differs, so assigning the same value again raises nothing. String
                // properties compare by content, and a double NaN never equals itself, so it
                // passes the guard on every assignment.
                if (_Id != value)
                {
                    _Id = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Kept separate from Description. IsSelfCheckoutDescriptionVisible is its own flag, and
        /// this class does not tie it to whether this text is empty.
        /// </summary>
        public string SelfCheckoutDescription
        {
            get
            {
                return _SelfCheckoutDescription;
            }

            set
            {
                if (_SelfCheckoutDescription != value)
                {
                    _SelfCheckoutDescription = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Normally written by the OptionTileSize setter. A direct assignment here does not
        /// re-announce OptionTileFont, even though that value is computed from this width.
        /// </summary>
        public int OptionTileWidth
        {
            get
            {
                return _OptionTileWidth;
            }

            set
            {
                if (_OptionTileWidth != value)
                {
                    _OptionTileWidth = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// First of five printer flags, each paired with a name property below. This class keeps
        /// flag and name independent, so turning a flag on neither requires nor sets a name.
        /// </summary>
        public bool IsPrinter
        {
            get
            {
                return _IsPrinter;
            }

            set
            {
                if (_IsPrinter != value)
                {
                    _IsPrinter = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsSecondPrinter
        {
            get
            {
                return _IsSecondPrinter;
            }

            set
            {
                if (_IsSecondPrinter != value)
                {
                    _IsSecondPrinter = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsThirdPrinter
        {
            get
            {
                return _IsThirdPrinter;
            }

            set
            {
                if (_IsThirdPrinter != value)
                {
                    _IsThirdPrinter = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsFourthPrinter
        {
            get
            {
                return _IsFourthPrinter;
            }

            set
            {
                if (_IsFourthPrinter != value)
                {
                    _IsFourthPrinter = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsFifthPrinter
        {
            get
            {
                return _IsFifthPrinter;
            }

            set
            {
                if (_IsFifthPrinter != value)
                {
                    _IsFifthPrinter = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Name for the first printer slot; no validation is done, and null or empty text is stored
        /// like any other string.
        /// </summary>
        public string PrinterName
        {
            get
            {
                return _PrinterName;
            }

            set
            {
                if (_PrinterName != value)
                {
                    _PrinterName = value;
                    OnPropertyChanged();
                }
            }
        }

        public string SecondPrinterName
        {
            get
            {
                return _SecondPrinterName;
            }

            set
            {
                if (_SecondPrinterName != value)
                {
                    _SecondPrinterName = value;
                    OnPropertyChanged();
                }
            }
        }

        public string ThirdPrinterName
        {
            get
            {
                return _ThirdPrinterName;
            }

            set
            {
                if (_ThirdPrinterName != value)
                {
                    _ThirdPrinterName = value;
                    OnPropertyChanged();
                }
            }
        }

        public string FourthPrinterName
        {
            get
            {
                return _FourthPrinterName;
            }

            set
            {
                if (_FourthPrinterName != value)
                {
                    _FourthPrinterName = value;
                    OnPropertyChanged();
                }
            }
        }

        public string FifthPrinterName
        {
            get
            {
                return _FifthPrinterName;
            }

            set
            {
                if (_FifthPrinterName != value)
                {
                    _FifthPrinterName = value;
                    OnPropertyChanged();
                }
            }
        }

       



        /// <summary>
        /// Base width and height for the OptionTileSize formula: size s yields base × (s / 10 + 1),
        /// so each unit adds a tenth of the base. For example, size 5 gives 375 by 225.
        /// </summary>
        int ActualOptionTileWidth = 250;
        int ActualOptionTileHeight = 150;

        

        /// <summary>
        /// Recalculated whenever OptionTileSize changes, so a value assigned here directly is
        /// overwritten at the next size change.
        /// </summary>
        public int OptionTileHeight
        {
            get
            {
                return _OptionTileHeight;
            }

            set
            {
                if (_OptionTileHeight != value)
                {
                    _OptionTileHeight = value;
                    OnPropertyChanged();
                }
            }
        }


        /// <summary>
        /// Derives a font size from the option tile width: width / 8 in integer division, but never
        /// below 7. Width 275 gives 34, while width 40 gives 5, which is raised to 7.
        /// </summary>
        public int OptionTileFont
        {
            get
            {
                var ret = 7;

                // Integer division truncates, so widths 56 through 63 all give 7 and 64 gives 8.
                var val = OptionTileWidth / 8;

                if (val < ret)
                {
                    ret = 7;
                }
                else
                {
                    ret = val;
                }

                return ret;
            }
        }

       

        public bool IsSelfCheckoutDescriptionVisible
        {
            get
            {
                return _IsSelfCheckoutDescriptionVisible;
            }

            set
            {
                if (_IsSelfCheckoutDescriptionVisible != value)
                {
                    _IsSelfCheckoutDescriptionVisible = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Scale factor for option tiles. Setting it recomputes width and height, raises
        /// OptionTileSizeOnChanged and re-announces the derived values.
        /// </summary>
        public double OptionTileSize
        {
            get
            {
                return _OptionTileSize;
            }

            set
            {
                if (_OptionTileSize != value)
                {
                    // Zero is replaced by 10 only after the change check. Assigning 0 to a product
                    // already at 10 therefore still passes the guard and recomputes the same 500
                    // by 300 tile.
                    if (value == 0)
                    {
                        value = 10;
                    }
                    _OptionTileSize = value;
                    OnPropertyChanged();

                    // Working in decimal keeps 2.3 / 10 at exactly 0.23. Convert.ToInt32 then
                    // rounds to the nearest integer, with halves going to the even neighbour: size
                    // 2.3 gives width 250 × 1.23 = 307.5 → 308 and height 150 × 1.23 = 184.5 →
                    // 184. A size large enough to leave Int32 range makes the conversion throw
                    // OverflowException, after _OptionTileSize and its notice are already updated.
                    OptionTileWidth = Convert.ToInt32(ActualOptionTileWidth * ((Convert.ToDecimal(OptionTileSize) / 10) + 1));
                    OptionTileHeight = Convert.ToInt32(ActualOptionTileHeight * ((Convert.ToDecimal(OptionTileSize) / 10) + 1));

                    // Raised after width and height are updated, so handlers see the new
                    // dimensions. The event carries no arguments, so handlers read the sizes from
                    // the product.
                    OptionTileSizeOn_Changed();

                    // OptionTileFont has no setter, and this is the only place in the class that
                    // announces it. The width and height notices are repeated so they fire even
                    // when rounding left those values unchanged and their own setters stayed
                    // silent.
                    OnPropertyChanged("OptionTileFont");
                    OnPropertyChanged("OptionTileWidth");
                    OnPropertyChanged("OptionTileHeight");
                }
            }
        }

        

        /// <summary>
        /// No-argument event raised from the OptionTileSize setter; direct OptionTileWidth or
        /// OptionTileHeight assignments do not raise it.
        /// </summary>
        public event GlobalEntities.MyEventHandler OptionTileSizeOnChanged;
        private void OptionTileSizeOn_Changed()
        {
            // The null check skips raising when nothing is subscribed, as during the constructor's
            // first size assignment.
            if (OptionTileSizeOnChanged != null)
                OptionTileSizeOnChanged();
        }

        /// <summary>
        /// Starts at 1 rather than the double default of 0.
        /// </summary>
        private double _Multiplier = 1;
        public double Multiplier
        {
            get
            {
                return _Multiplier;
            }

            set
            {
                if (_Multiplier != value)
                {
                    _Multiplier = value;
                    OnPropertyChanged();
                }
            }
        }

        public string Unit
        {
            get
            {
                return _Unit;
            }

            set
            {
                if (_Unit != value)
                {
                    _Unit = value;
                    OnPropertyChanged();
                }
            }
        }

       
        /// <summary>
        /// Stored as given alongside CostPrice; this class computes neither value from the other.
        /// </summary>
        public double AvgCost
        {
            get
            {
                return _AvgCost;
            }

            set
            {
                if (_AvgCost != value)
                {
                    _AvgCost = value;
                    OnPropertyChanged();
                }
            }
        }

        public string OfferName
        {
            get
            {
                return _OfferName;
            }

            set
            {
                if (_OfferName != value)
                {
                    _OfferName = value;
                    OnPropertyChanged();
                    OnPropertyChanged("IsAutoToppingVisible");
                }
            }
        }

        /// <summary>
        /// No range check: any double, including a negative one, is stored.
        /// </summary>
        public double OfferDiscount
        {
            get
            {
                return _OfferDiscount;
            }

            set
            {
                if (_OfferDiscount != value)
                {
                    _OfferDiscount = value;
                    OnPropertyChanged();
                }
            }
        }

        public int OfferQuantity
        {
            get
            {
                return _OfferQuantity;
            }

            set
            {
                if (_OfferQuantity != value)
                {
                    _OfferQuantity = value;
                    OnPropertyChanged();
                    OnPropertyChanged("IsAutoToppingVisible");
                }
            }
        }

        public int OfferTriggerQuantity
        {
            get
            {
                return _OfferTriggerQuantity;
            }

            set
            {
                if (_OfferTriggerQuantity != value)
                {
                    _OfferTriggerQuantity = value;
                    OnPropertyChanged();
                    OnPropertyChanged("IsAutoToppingVisible");
                }
            }
        }

        public int FreeToppings
        {
            get
            {
                return _FreeToppings;
            }

            set
            {
                if (_FreeToppings != value)
                {
                    _FreeToppings = value;
                    OnPropertyChanged();
                    OnPropertyChanged("IsAutoToppingVisible");
                }
            }
        }


        public bool OfferActivation
        {
            get
            {
                return _OfferActivation;
            }

            set
            {
                if (_OfferActivation != value)
                {
                    _OfferActivation = value;
                    OnPropertyChanged();
                    OnPropertyChanged("IsAutoToppingVisible");
                }
            }
        }

        private string _Name;
        /// <summary>
        /// Returned by ToString, so lists bound without a template show it. Null is accepted, and
        /// ToString then returns null.
        /// </summary>
        public string Name
        {
            get
            {
                return _Name;
            }

            set
            {
                if (_Name != value)
                {
                    _Name = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Plain auto-property linked to Category by the ForeignKey attribute. It raises no change
        /// notice, and this class does not keep it in step with the Category object.
        /// </summary>
        [ForeignKey("Category")]
        public int? CategoryId
        {
            get;
            set;
        }


        private Category _Category;
        /// <summary>
        /// Navigation object for CategoryId; assigning one here does not update CategoryId.
        /// </summary>
        public Category Category
        {
            get
            {
                return _Category;
            }
            set
            {
                if (_Category != value)
                {
                    _Category = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Names show by default, unlike the two description visibility flags, which start false.
        /// </summary>
        private bool _IsNameVisible = true;
        public bool IsNameVisible
        {
            get
            {
                return _IsNameVisible;
            }

            set
            {
                if (_IsNameVisible != value)
                {
                    _IsNameVisible = value;
                    OnPropertyChanged();
                }
            }
        }



        private double _DefaultPrice;
        /// <summary>
        /// One of four independent sale prices; none is derived from another here, and DisplayPrice
        /// is a separate unmapped value.
        /// </summary>
        public double DefaultPrice
        {
            get
            {
                return _DefaultPrice;
            }

            set
            {
                if (_DefaultPrice != value)
                {
                    _DefaultPrice = value;
                    OnPropertyChanged();
                }
            }
        }


        private double _EatInPrice;
        public double EatInPrice
        {
            get
            {
                return _EatInPrice;
            }

            set
            {
                if (_EatInPrice != value)
                {
                    _EatInPrice = value;
                    OnPropertyChanged();
                }
            }
        }


        private double _CollectionPrice;
        public double CollectionPrice
        {
            get
            {
                return _CollectionPrice;
            }

            set
            {
                if (_CollectionPrice != value)
                {
                    _CollectionPrice = value;
                    OnPropertyChanged();

                }
            }
        }

        private double _DeliveryPrice;
        public double DeliveryPrice
        {
            get
            {
                return _DeliveryPrice;
            }

            set
            {
                if (_DeliveryPrice != value)
                {
                    _DeliveryPrice = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Colours are kept as text beginning with '#'; the setter accepts any string without
        /// checking its format.
        /// </summary>
        private string _BackColorSmall = "#FFFFFF";
        public string BackColorSmall
        {
            get
            {
                return _BackColorSmall;
            }

            set
            {
                if (_BackColorSmall != value)
                {
                    _BackColorSmall = value;
                    OnPropertyChanged();
                }
            }
        }

        private string _FontColorSmall = "#FF000000";
        public string FontColorSmall
        {
            get
            {
                return _FontColorSmall;
            }

            set
            {
                if (_FontColorSmall != value)
                {
                    _FontColorSmall = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Holds 0 until the constructor assigns 12.
        /// </summary>
        private int _FontSizeSmall;
        public int FontSizeSmall
        {
            get
            {
                return _FontSizeSmall;
            }

            set
            {
                if (_FontSizeSmall != value)
                {
                    _FontSizeSmall = value;
                    OnPropertyChanged();
                }
            }
        }

        private bool _IsFull;
        public bool IsFull
        {
            get
            {
                return _IsFull;
            }

            set
            {
                if (_IsFull != value)
                {
                    _IsFull = value;
                    OnPropertyChanged();
                }
            }
        }


        private string _Barcode;
        public string Barcode
        {
            get
            {
                return _Barcode;
            }

            set
            {
                if (_Barcode != value)
                {
                    _Barcode = value;
                    OnPropertyChanged();

                }
            }
        }


        private double _CostPrice;
        public double CostPrice
        {
            get
            {
                return _CostPrice;
            }

            set
            {
                if (_CostPrice != value)
                {
                    _CostPrice = value;
                    OnPropertyChanged();

                }
            }
        }

        private bool _IsCustomTileSize;
        /// <summary>
        /// A flag only: setting it does not change TileWidthSmall or TileHeightSmall.
        /// </summary>
        public bool IsCustomTileSize
        {
            get
            {
                return _IsCustomTileSize;
            }

            set
            {
                if (_IsCustomTileSize != value)
                {
                    _IsCustomTileSize = value;
                    OnPropertyChanged();
                }
            }
        }

        private int _TileWidthSmall;
        /// <summary>
        /// Defaults to 150 from the constructor. It is independent of the option tile dimensions,
        /// which come from OptionTileSize.
        /// </summary>
        public int TileWidthSmall
        {
            get
            {
                return _TileWidthSmall;
            }

            set
            {
                if (_TileWidthSmall != value)
                {
                    _TileWidthSmall = value;
                    OnPropertyChanged();
                }
            }
        }

        private int _TileHeightSmall;
        public int TileHeightSmall
        {
            get
            {
                return _TileHeightSmall;
            }

            set
            {
                if (_TileHeightSmall != value)
                {
                    _TileHeightSmall = value;
                    OnPropertyChanged();
                }
            }
        }

        private bool _HasOptions;
        /// <summary>
        /// A stored flag, not computed from ProductOptions, so it can differ from whether that
        /// collection has items.
        /// </summary>
        public bool HasOptions
        {
            get
            {
                return _HasOptions;
            }

            set
            {
                if (_HasOptions != value)
                {
                    _HasOptions = value;
                    OnPropertyChanged();
                }
            }
        }

        private double _Vat;
        /// <summary>
        /// Stored with no range check, like EatInVat below.
        /// </summary>
        public double Vat
        {
            get
            {
                return _Vat;
            }

            set
            {
                if (_Vat != value)
                {
                    _Vat = value;
                    OnPropertyChanged();

                }
            }
        }

        private double _EatInVat;
        public double EatInVat
        {
            get
            {
                return _EatInVat;
            }

            set
            {
                if (_EatInVat != value)
                {
                    _EatInVat = value;
                    OnPropertyChanged();

                }
            }
        }


        private double _Stock;
        /// <summary>
        /// A double, so fractional amounts are held; there is no lower bound, so negative values
        /// are kept as given.
        /// </summary>
        public double Stock
        {
            get
            {
                return _Stock;
            }

            set
            {
                if (_Stock != value)
                {
                    _Stock = value;
                    OnPropertyChanged();
                }
            }
        }

        private int _Position;
        /// <summary>
        /// Ordering value; duplicate positions are not prevented here.
        /// </summary>
        public int Position
        {
            get
            {
                return _Position;
            }

            set
            {
                if (_Position != value)
                {
                    _Position = value;
                    OnPropertyChanged();
                }
            }
        }

       
        private bool _IsDescriptionVisible;
        public bool IsDescriptionVisible
        {
            get
            {
                return _IsDescriptionVisible;
            }

            set
            {
                if (_IsDescriptionVisible != value)
                {
                    _IsDescriptionVisible = value;
                    OnPropertyChanged();
                }
            }
        }

        private string _Description;
        public string Description
        {
            get
            {
                return _Description;
            }

            set
            {
                if (_Description != value)
                {
                    _Description = value;
                    OnPropertyChanged();
                }
            }
        }

        private bool _PrintDescriptionOnLabel;
        public bool PrintDescriptionOnLabel
        {
            get
            {
                return _PrintDescriptionOnLabel;
            }

            set
            {
                if (_PrintDescriptionOnLabel != value)
                {
                    _PrintDescriptionOnLabel = value;
                    OnPropertyChanged();
                }
            }
        }

        private ObservableCollection<OrderOption> _ProductOptions;
        /// <summary>
        /// Replacing the collection raises a notice for this property. Adding or removing items
        /// does not; those changes surface through the collection's own CollectionChanged event.
        /// </summary>
        public ObservableCollection<OrderOption> ProductOptions
        {
            get
            {
                return _ProductOptions;
            }

            set
            {
                if (_ProductOptions != value)
                {
                    _ProductOptions = value;
                    OnPropertyChanged();
                }
            }
        }

        private ProductImage _ProductImage;

        [ForeignKey("ProductImage")]
        public int? ProductImageId
        {
            get;
            set;
        }

        public ProductImage ProductImage
        {
            get
            {
                return _ProductImage;
            }

            set
            {
                if (_ProductImage != value)
                {
                    _ProductImage = value;
                    OnPropertyChanged();
                    // HasImage reads this reference, so it is re-announced here. Replacing the
                    // bytes inside the same ProductImage object raises LowImageDisplay on that
                    // image, but no HasImage notice here.
                    OnPropertyChanged("HasImage");
                }
            }
        }

        public bool HasImage
        {
            get
            {
                // True only when an image object exists and its LowImageDisplay is non-null. The
                // && skips the conversion when ProductImage is null; otherwise each read converts
                // the stored bytes again through Globals.ByteArrayToImage.
                return ProductImage != null && ProductImage.LowImageDisplay != null;
            }
        }

        private ProductImage _ProductSelfCheckoutImage;

        [ForeignKey("ProductSelfCheckoutImage")]
        public int? ProductSelfCheckoutImageId
        {
            get;
            set;
        }

        /// <summary>
        /// Mirrors ProductImage and HasImage for the self-checkout picture; the two image
        /// references are independent of each other.
        /// </summary>
        public ProductImage ProductSelfCheckoutImage
        {
            get
            {
                return _ProductSelfCheckoutImage;
            }

            set
            {
                if (_ProductSelfCheckoutImage != value)
                {
                    _ProductSelfCheckoutImage = value;
                    OnPropertyChanged();
                    OnPropertyChanged("HasSelfCheckoutImage");
                }
            }
        }

        public bool HasSelfCheckoutImage
        {
            get
            {
                return ProductSelfCheckoutImage != null && ProductSelfCheckoutImage.LowImageDisplay != null;
            }
        }

        private bool _AutoAddOn;
        public bool AutoAddOn
        {
            get
            {
                return _AutoAddOn;
            }

            set
            {
                if (_AutoAddOn != value)
                {
                    _AutoAddOn = value;
                    OnPropertyChanged();
                }
            }
        }

        private double _DisplayPrice;
        /// <summary>
        /// NotMapped keeps this out of the database mapping, so it is neither loaded nor saved and
        /// starts at 0 on each new instance.
        /// </summary>
        [NotMapped]
        public double DisplayPrice
        {
            get
            {
                return _DisplayPrice;
            }

            set
            {
                if (_DisplayPrice != value)
                {
                    _DisplayPrice = value;
                    OnPropertyChanged();
                }
            }
        }

        private bool _AutoAddFreeAddOns;
        public bool AutoAddFreeAddOns
        {
            get
            {
                return _AutoAddFreeAddOns;
            }

            set
            {
                if (_AutoAddFreeAddOns != value)
                {
                    _AutoAddFreeAddOns = value;
                    OnPropertyChanged();
                    OnPropertyChanged("IsAutoToppingVisible");
                }
            }
        }

        /// <summary>
        /// True when free add-ons are added automatically and FreeToppings is 0. AutoAddFreeAddOns
        /// true with FreeToppings 2 gives false, and so does a negative count. The other offer
        /// setters also announce it, which only makes bound views re-read the same result.
        /// </summary>
        public bool IsAutoToppingVisible
        {
            get
            {
                return AutoAddFreeAddOns && FreeToppings == 0;
            }
        }


        private bool _ExcludeToppingNo;
        public bool ExcludeToppingNo
        {
            get
            {
                return _ExcludeToppingNo;
            }

            set
            {
                if (_ExcludeToppingNo != value)
                {
                    _ExcludeToppingNo = value;
                    OnPropertyChanged();
                }
            }
        }


        private bool _ExcludeDressingNo;
        public bool ExcludeDressingNo
        {
            get
            {
                return _ExcludeDressingNo;
            }

            set
            {
                if (_ExcludeDressingNo != value)
                {
                    _ExcludeDressingNo = value;
                    OnPropertyChanged();
                }
            }
        }

        private ObservableCollection<FreeAddOn> _FreeAddOns;
        /// <summary>
        /// Same rule as ProductOptions: replacing the collection notifies, while editing its items
        /// does not raise a notice here.
        /// </summary>
        public ObservableCollection<FreeAddOn> FreeAddOns
        {
            get
            {
                return _FreeAddOns;
            }

            set
            {
                if (_FreeAddOns != value)
                {
                    _FreeAddOns = value;
                    OnPropertyChanged();
                }
            }
        }


        private string _BarcodeNumber;
        /// <summary>
        /// Held separately from Barcode; this class sets neither from the other.
        /// </summary>
        public string BarcodeNumber
        {
            get
            {
                return _BarcodeNumber;
            }

            set
            {
                if (_BarcodeNumber != value)
                {
                    _BarcodeNumber = value;
                    OnPropertyChanged();

                }
            }
        }

        private ProductTypeEnum _ProductType;

        /// <summary>
        /// An enum-typed field starts at the enum's zero value until a value is assigned.
        /// </summary>
        public ProductTypeEnum ProductType
        {
            get
            {
                return _ProductType;
            }

            set
            {
                if (_ProductType != value)
                {
                    _ProductType = value;
                    OnPropertyChanged();
                }
            }
        }


        private bool _IsActive;

        public bool IsActive
        {
            get
            {
                return _IsActive;
            }

            set
            {
                if (_IsActive != value)
                {
                    _IsActive = value;
                    OnPropertyChanged();
                }
            }
        }

        private string _SpecialInstructions;
        public string SpecialInstructions
        {
            get
            {
                return _SpecialInstructions;
            }

            set
            {
                if (_SpecialInstructions != value)
                {
                    _SpecialInstructions = value;
                    OnPropertyChanged();
                }
            }
        }

        private bool _ProductInstructionEnabled;
        /// <summary>
        /// The flag and SpecialInstructions are separate: turning the flag off does not clear the
        /// text, and turning it on does not require any.
        /// </summary>
        public bool ProductInstructionEnabled
        {
            get
            {
                return _ProductInstructionEnabled;
            }

            set
            {
                if (_ProductInstructionEnabled != value)
                {
                    _ProductInstructionEnabled = value;
                    OnPropertyChanged();
                }
            }
        }


        /// <summary>
        /// Returns Name unchanged, so a product without a name yields null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
      
        /// <summary>
        /// Two products with matching non-zero Ids are equal even as different instances. If either
        /// side has Id 0, the base class's Equals decides instead, so two unsaved products are not
        /// matched by their zero Ids. A null argument gives false.
        /// </summary>
        public bool Equals(Product other)
        {
            if (other == null) return false;
            if (other == this) return true;
            // Example: Ids 5 and 5 → equal; Ids 0 and 5 → base comparison; Ids 3 and 5 → not
            // equal.
            if ((Id == 0) || (other.Id == 0))
                return base.Equals(other);
            return (Id == other.Id);
        }
        /// <summary>
        /// Sealed so subclasses cannot change equality; any argument that is not a Product,
        /// including null, returns false before the typed overload runs.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            var objAsPart = obj as Product;
            if (objAsPart == null) return false;
            else return Equals(objAsPart);
        }
        /// <summary>
        /// The hash comes from Id alone, so all unsaved products share hash 0. Keep Id fixed while
        /// a product is a key in a hash-based set or dictionary, because its hash changes with it.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return Id.GetHashCode();
        }

     

        /// <summary>
        /// Returns whatever Clone&lt;Product&gt; builds from this instance; which members and event
        /// subscribers carry over is decided by that helper, not here.
        /// </summary>
        public Product DeepCopy()
        {
            return Common.JsonSerializeClass.DeepCopy.Clone<Product>(this);
        }

    }
}
