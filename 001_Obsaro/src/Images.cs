/*
 * Holds a bitmap collection that a designer property grid can edit. IconCollection stores
 * System.Drawing.Bitmap items in the IList that CollectionBase exposes. Its attributes tie it to
 * the Windows Forms image collection editor and to IconCollectionConvertor. The converter lets the
 * grid expand the collection into IconCollection's own properties while showing an empty string as
 * its text. IconImage holds no state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;

namespace Obsaro
{
    internal class IconCollectionConvertor : TypeConverter
    {
        public override bool GetPropertiesSupported(System.ComponentModel.ITypeDescriptorContext context)
        {
            return true;
        }
        /// <summary>
        /// Returns the properties of the IconCollection type whatever value is passed, so the grid
        /// lists the same entries for every instance.
        /// </summary>
        public override System.ComponentModel.PropertyDescriptorCollection GetProperties(System.ComponentModel.ITypeDescriptorContext context,
            object value, System.Attribute[] attributes)
        {
            return TypeDescriptor.GetProperties(
                typeof(IconCollection));
        }

        /// <summary>
        /// Returns "" for every value and destination type, which makes the grid's text cell blank
        /// instead of showing the type name.
        /// </summary>
        public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context,
        System.Globalization.CultureInfo culture, object value,
            Type destinationType)
        {
           
                return "";
        }
    }
    /// <summary>
    /// The editor is named by an assembly-qualified string, so the designer resolves it only at
    /// design time and the runtime build needs no reference to System.Design.
    /// </summary>
    [System.ComponentModel.Editor("System.Windows.Forms.Design.ImageCollectionEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
    [System.ComponentModel.TypeConverterAttribute(typeof(IconCollectionConvertor))]
    public class IconCollection : System.Collections.CollectionBase
    {
        #region Constructors
        public IconCollection()
        {
        }
        #endregion

        #region Methods
        public int Add(System.Drawing.Bitmap value)
        {
            List.Add(value);
            return 0;
        }

        public bool Contains(System.Drawing.Bitmap value)
        {
            return false;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The getter casts with 'as', so an entry that is not a Bitmap comes back as null instead
        /// of throwing; an index outside the list throws from the underlying IList.
        /// </summary>
        public System.Drawing.Bitmap this[int Index]
        {
            get { return (List[Index] as System.Drawing.Bitmap); }
            set { List[Index] = value; }
        }

        public int IndexOf(object value)
        {
            return 0;
        }

        public void Insert(int index, object value)
        {

        }

        public bool IsFixedSize
        {
            get { return false; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public void Remove(object value)
        {

        }
        #endregion
    }

    public class IconImage
    {
        public IconImage()
        {

        }
    }

}
