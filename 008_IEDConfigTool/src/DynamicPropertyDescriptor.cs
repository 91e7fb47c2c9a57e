/*
 * Exposes one DynamicProperty as an entry in a PropertyDescriptor-driven view such as a property
 * grid. Every getter and setter reads or writes the single wrapped property and ignores the
 * component argument. The reported type follows the value's runtime type. Reset and serialization
 * are turned off.
 */
using System;
using System.ComponentModel;

namespace IED_Config_Tool
{
    /// <summary>
    /// Shows one DynamicProperty in a property grid: its name, value, category, read-only state
    /// and visibility.
    /// </summary>
    public class DynamicPropertyDescriptor : PropertyDescriptor
    {
        private DynamicProperty property;

        /// <summary>
        /// The descriptor's Name is taken from dynamicProperty.Name once, at construction, and
        /// PropertyDescriptor keeps it fixed afterwards.
        /// </summary>
        public DynamicPropertyDescriptor(ref DynamicProperty dynamicProperty, Attribute[] attrs)
            : base(dynamicProperty.Name, attrs)
        {
            property = dynamicProperty;
        }

        public override Type ComponentType
        {
            get { return typeof(DynamicPropertyClass); }
        }

        public override bool IsReadOnly
        {
            get { return property.ReadOnly; }
        }

        public override bool IsBrowsable
        {
            get { return property.Visible; }
        }

        public override string Category
        {
            get { return property.Category; }
        }

        public override Type PropertyType
        {
            // A value of 5 reports Int32, and null reports object, so the grid's editor can change
            // when the value changes type.
            get { return property.Value != null ? property.Value.GetType() : typeof(object); }
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override object GetValue(object component)
        {
            return property.Value;
        }

        public override void ResetValue(object component)
        {
        }

        public override void SetValue(object component, object value)
        {
            property.Value = value;
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
    }
}
