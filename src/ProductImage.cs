/*
 * Stores an image as raw bytes in a bindable entity and offers a converted view of it. Setting
 * LowImage raises notices for LowImage and for the unmapped LowImageDisplay, which runs
 * Globals.ByteArrayToImage on every read. Equality against objects and hashing use Id.
 */
using Common;
using Common.MVVM;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Drawing;
using Menu = Data.Entities.Menu;

namespace Data.Entities
{
    public class ProductImage : BindableModel, IEquatable<Menu>
    {
        private int _Id;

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

        private byte[] _LowImage;

        /// <summary>
        /// MaxLength without a number asks the mapping for the largest column size the provider
        /// allows.
        /// </summary>
        [MaxLength]
        public byte[] LowImage
        {
            get
            {
                return _LowImage;
            }

            set
            {
                // The guard compares array references, so changing bytes inside the same array
                // raises no notice; assign a new array instead.
                if (_LowImage != value)
                {
                    _LowImage = value;
                    OnPropertyChanged();
                    OnPropertyChanged("LowImageDisplay");
                }
            }
        }

        /// <summary>
        /// NotMapped keeps this out of the database schema; nothing is cached here, so each read
        /// calls the conversion again.
        /// </summary>
        [NotMapped]
        public Image LowImageDisplay
        {
            get
            {

                return Globals.ByteArrayToImage(LowImage);

            }
        }

        public bool Equals(Menu other)
        {
            if (other == null) return false;
            if ((object)other == this) return true;
            return (Id == other.Id);
        }
        /// <summary>
        /// Compares Ids directly, Id 0 included, so two unsaved images count as equal.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            var objAsPart = obj as ProductImage;
            if (objAsPart == null) return false;
            else return Id == objAsPart.Id;
        }
        public sealed override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
