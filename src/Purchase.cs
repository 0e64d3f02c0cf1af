/*
 * Represents a purchase with a date and a collection of detail lines, as a bindable model. The
 * constructor supplies an empty detail collection. Lines added to it notify through the collection
 * itself, while replacing the whole collection raises a PurchaseDetails notice. Identity matches
 * on non-zero Ids, falls back to the base comparison otherwise, and takes the hash from Id;
 * DeepCopy hands the instance to the shared Clone helper.
 */
using Common;
using Common.MVVM;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace Data.Entities
{
    public class Purchase : BindableModel, IEquatable<Purchase>
    {
        private int _Id;

        /// <summary>
        /// Defaults to DateTime.MinValue until assigned, which ToString would then format.
        /// </summary>
        private DateTime _PurchaseDate;
        private ObservableCollection<PurchaseDetail> _PurchaseDetails;

        public Purchase()
        {
            PurchaseDetails = new ObservableCollection<PurchaseDetail>();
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

        public DateTime PurchaseDate
        {
            get
            {
                return _PurchaseDate;
            }

            set
            {
                if (_PurchaseDate != value)
                {
                    _PurchaseDate = value;
                    OnPropertyChanged();
                }
            }
        }

        

        public ObservableCollection<PurchaseDetail> PurchaseDetails
        {
            get
            {
                return _PurchaseDetails;
            }

            set
            {
                if (_PurchaseDetails != value)
                {
                    _PurchaseDetails = value;
                    OnPropertyChanged();

                }
            }
        }

        /// <summary>
        /// DateTime.ToString uses the current culture's default pattern, so the text varies with
        /// machine settings.
        /// </summary>
        public override string ToString()
        {
            return PurchaseDate.ToString();
        }

        /// <summary>
        /// Non-zero Ids decide equality; with Id 0 on either side the base Equals decides, so two
        /// new purchases are not equated through their zero Ids.
        /// </summary>
        public bool Equals(Purchase other)
        {
            if (other == null) return false;
            if (other == this) return true;
            if ((Id == 0) || (other.Id == 0))
                return base.Equals(other);
            return (Id == other.Id);
        }
        public sealed override bool Equals(object obj)
        {
            var objAsPart = obj as Purchase;
            if (objAsPart == null) return false;
            else return Equals(objAsPart);
        }
        /// <summary>
        /// All unsaved purchases hash to 0, since the hash is Id alone.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public Purchase DeepCopy()
        {
            return Common.JsonSerializeClass.DeepCopy.Clone<Purchase>(this);
        }
    }
}
