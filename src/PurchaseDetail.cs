/*
 * Models one purchase line that links a Product to a quantity, multiplier and price, and keeps
 * Total and NetTotal in step with them. Setting Quantity, Multiplier or Price calls SetTotal,
 * which multiplies the three and then has SetNetTotal copy the result into NetTotal. Each stage
 * raises its own notice only when its value differs. Quantity changes also fire QuantityOnChanged
 * before the total is recomputed, and identity uses the same non-zero-Id rule as Purchase.
 */
using Common;
using Common.MVVM;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Windows;
using System.Windows.Controls;

namespace Data.Entities
{
    public class PurchaseDetail : BindableModel, IEquatable<PurchaseDetail>
    {
        private int _Id;

        private Product _Product;
        /// <summary>
        /// Stays 0 until Multiplier is set, so every computed Total is 0 until then.
        /// </summary>
        private double _Multiplier;
        private double _Quantity;
        private double _Price;
        private double _Total;

        private double _NetTotal;

        public PurchaseDetail()
        {
            // Goes through the setter, which calls SetTotal; with Multiplier and Price still 0 the
            // total stays 0, so no Total or NetTotal notice fires.
            Quantity = 1;
        }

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

        /// <summary>
        /// Auto-property with ForeignKey. It raises no notice and is not synchronised with Product
        /// here.
        /// </summary>
        [ForeignKey("Product")]
        public int? ProductId
        {
            get;
            set;
        }

        /// <summary>
        /// Assigning a product does not copy its price or multiplier into this line; Price and
        /// Multiplier must be set separately.
        /// </summary>
        public Product Product
        {
            get
            {
                return _Product;
            }

            set
            {
                if (_Product != value)
                {
                    _Product = value;
                    OnPropertyChanged();
                }
            }
        }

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
                    SetTotal();
                }
            }
        }

        public double Quantity
        {
            get
            {
                return _Quantity;
            }

            set
            {
                if (_Quantity != value)
                {
                    _Quantity = value;
                    OnPropertyChanged();
                    // Fires before SetTotal, so a handler that reads Total at this moment still
                    // sees the previous total.
                    QuantityOn_Changed();
                    SetTotal();
                }
            }
        }

        public event GlobalEntities.MyEventHandler QuantityOnChanged;
        private void QuantityOn_Changed()
        {
            if (QuantityOnChanged != null)
                QuantityOnChanged();
        }

        public double Price
        {
            get
            {
                return _Price;
            }

            set
            {
                if (_Price != value)
                {
                    _Price = value;
                    OnPropertyChanged();
                   
                    SetTotal();                    
                }
            }
        }



        public double Total
        {
            get
            {
                return _Total;
            }

            // A direct assignment is overwritten at the next change to Quantity, Multiplier or
            // Price, and it does not update NetTotal.
            set
            {

                if (_Total != value)
                {
                    _Total = value;
                    OnPropertyChanged();
                }
            }
        }




        /// <summary>
        /// Recomputes Total, then NetTotal, in that order because NetTotal copies Total.
        /// </summary>
        public void SetTotal()
        {
       

            // Example: Quantity 3, Multiplier 2, Price 1.5 give Total 9; any factor at 0 gives 0.
            Total = Quantity * Multiplier * Price    ;

            SetNetTotal();
        }




        /// <summary>
        /// NetTotal is set to Total with no deduction applied in this class.
        /// </summary>
        public void SetNetTotal()
        {
            NetTotal = Total;
        }

        public double NetTotal
        {
            get
            {
                return _NetTotal;
            }

            set
            {
                if (_NetTotal != value)
                {
                    _NetTotal = value;
                    OnPropertyChanged();


                }
            }
        }

        


        public override string ToString()
        {
            // The null-conditional operator returns null instead of throwing when no product is
            // attached.
            return Product?.Name;
        }

        public bool Equals(PurchaseDetail other)
        {
            if (other == null) return false;
            if (other == this) return true;
            if ((Id == 0) || (other.Id == 0))
                return base.Equals(other);
            return (Id == other.Id);
        }
        public sealed override bool Equals(object obj)
        {
            var objAsPart = obj as PurchaseDetail;
            if (objAsPart == null) return false;
            else return Equals(objAsPart);
        }
        public sealed override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        /// <summary>
        /// Uses the shared Clone helper; whether QuantityOnChanged subscribers carry over to the
        /// copy is decided by that helper.
        /// </summary>
        public PurchaseDetail DeepCopy()
        {
            return Common.JsonSerializeClass.DeepCopy.Clone<PurchaseDetail>(this);
        }
    }
}
