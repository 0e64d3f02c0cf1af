/*
 * Represents a dated recipe for one Product, holding a collection of RecipeDetail entries, as a
 * bindable model. The constructor provides an empty detail collection; item changes notify through
 * the collection, while replacing it raises a RecipeDetails notice. ProductId carries a ForeignKey
 * attribute linking it to Product, but it is a plain property that this class does not keep in
 * step with the Product reference. Identity, hashing and DeepCopy follow the same Id-based rules
 * as Purchase.
 */
using Common;
using Common.MVVM;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.Windows;
using System.Windows.Controls;

namespace Data.Entities
{
    public class Recipe : BindableModel, IEquatable<Recipe>
    {
        private int _Id;

        private Product _Product;
        /// <summary>
        /// Starts at DateTime.MinValue until a date is assigned.
        /// </summary>
        private DateTime _RecipeDate;
        private ObservableCollection<RecipeDetail> _RecipeDetails;

        public Recipe()
        {
            RecipeDetails = new ObservableCollection<RecipeDetail>();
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

        [ForeignKey("Product")]
        public int? ProductId
        {
            get;
            set;
        }
        /// <summary>
        /// Assigning a product here leaves ProductId unchanged and raises only this property's
        /// notice.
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

        public DateTime RecipeDate
        {
            get
            {
                return _RecipeDate;
            }

            set
            {
                if (_RecipeDate != value)
                {
                    _RecipeDate = value;
                    OnPropertyChanged();
                }
            }
        }

        

        public ObservableCollection<RecipeDetail> RecipeDetails
        {
            get
            {
                return _RecipeDetails;
            }

            set
            {
                if (_RecipeDetails != value)
                {
                    _RecipeDetails = value;
                    OnPropertyChanged();

                }
            }
        }

        /// <summary>
        /// Shows the date in the current culture, not the product name, so recipes for different
        /// products display identical text when their dates match.
        /// </summary>
        public override string ToString()
        {
            return RecipeDate.ToString();
        }

        /// <summary>
        /// Matching non-zero Ids make two recipes equal; if either Id is 0, the base Equals
        /// decides.
        /// </summary>
        public bool Equals(Recipe other)
        {
            if (other == null) return false;
            if (other == this) return true;
            if ((Id == 0) || (other.Id == 0))
                return base.Equals(other);
            return (Id == other.Id);
        }
        public sealed override bool Equals(object obj)
        {
            var objAsPart = obj as Recipe;
            if (objAsPart == null) return false;
            else return Equals(objAsPart);
        }
        /// <summary>
        /// Every unsaved recipe hashes to 0, since only Id feeds the hash.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public Recipe DeepCopy()
        {
            return Common.JsonSerializeClass.DeepCopy.Clone<Recipe>(this);
        }
    }
}
