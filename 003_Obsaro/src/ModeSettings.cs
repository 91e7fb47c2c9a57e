/*
 * Holds a type, foreground and background colors and a list of value strings for a few user
 * controls, and makes those controls repaint when the settings change. Each setter stores its
 * value, then checks whether an owner control was passed to the constructor. If so, it compares
 * the owner's runtime type name against six class names and casts to the matching class to call
 * Invalidate. ModeConvertor lets a PropertyGrid expand a ModeSettings value into these properties,
 * while showing the collapsed value as empty text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace Obsaro
{   //The main class that contains User's Mode Settings
    /// <summary>
    /// Tells the designer and PropertyGrid to use ModeConvertor when showing this object.
    /// </summary>
    [TypeConverter(typeof(ModeConvertor))]
    public class ModeSettings
    {   //The enum for Type
        public enum MType { Type1, Type2 };
        private MType modeType;

        public MType Type
        {
            set
            {
                modeType = value;
                // Matching is by simple type name string, so only owners of exactly these six
                // classes are repainted. Any other owner just keeps the new value.
                if (usrcontrol != null)
                {
                    if (usrcontrol.GetType().Name == "CircuitBreaker1")
                        ((CircuitBreaker1)usrcontrol).Invalidate();
                    if (usrcontrol.GetType().Name == "CircuitBreaker2")
                        ((CircuitBreaker2)usrcontrol).Invalidate();
                    if (usrcontrol.GetType().Name == "DisconnectSwitch")
                        ((DisconnectSwitch)usrcontrol).Invalidate();
                    if (usrcontrol.GetType().Name == "Contact1")
                        ((Contact1)usrcontrol).Invalidate();
                    if (usrcontrol.GetType().Name == "Contact2")
                        ((Contact2)usrcontrol).Invalidate();
                    if (usrcontrol.GetType().Name == "UserText")
                        ((UserText)usrcontrol).Invalidate();
                }
            }
            get
            {
            return modeType;
            }
        }

        /// <summary>
        /// Control to repaint after a change. It stays null with the parameterless constructor, and
        /// then setters only store values.
        /// </summary>
        object usrcontrol;

        Color foreColor = Color.LightBlue;
        Color backColor = Color.MediumBlue;
        /// <summary>
        /// Default value patterns, used until PossibleValues is assigned.
        /// </summary>
        string[] strValues = { "0", "00", "0 (00)", "0(00)", "00(0)" };
        public ModeSettings() { }
        public ModeSettings(object CB) { usrcontrol = CB; }

        public Color ForeColor
        {
            set
            {
                foreColor = value;
                // Same owner-repaint dispatch as the Type setter.
                if (usrcontrol != null)
                {
                    if (usrcontrol.GetType().Name == "CircuitBreaker1")
                        ((CircuitBreaker1)usrcontrol).Invalidate();
                    if (usrcontrol.GetType().Name == "CircuitBreaker2")
                        ((CircuitBreaker2)usrcontrol).Invalidate();
                    if (usrcontrol.GetType().Name == "DisconnectSwitch")
                        ((DisconnectSwitch)usrcontrol).Invalidate();
                    if (usrcontrol.GetType().Name == "Contact1")
                        ((Contact1)usrcontrol).Invalidate();
                    if (usrcontrol.GetType().Name == "Contact2")
                        ((Contact2)usrcontrol).Invalidate();
                    if (usrcontrol.GetType().Name == "UserText")
                        ((UserText)usrcontrol).Invalidate();
                }
            }
            get
            {
                return foreColor;
            }
        }

        public Color BackColor
        {
            set
            {
                backColor = value;
                // Same owner-repaint dispatch as the Type setter.
                if (usrcontrol != null)
                {
                    if (usrcontrol.GetType().Name == "CircuitBreaker1")
                        ((CircuitBreaker1)usrcontrol).Invalidate();
                    if (usrcontrol.GetType().Name == "CircuitBreaker2")
                        ((CircuitBreaker2)usrcontrol).Invalidate();
                    if (usrcontrol.GetType().Name == "DisconnectSwitch")
                        ((DisconnectSwitch)usrcontrol).Invalidate();
                    if (usrcontrol.GetType().Name == "Contact1")
                        ((Contact1)usrcontrol).Invalidate();
                    if (usrcontrol.GetType().Name == "Contact2")
                        ((Contact2)usrcontrol).Invalidate();
                    if (usrcontrol.GetType().Name == "UserText")
                        ((UserText)usrcontrol).Invalidate();
                }
            }
            get
            {
                return backColor;
            }
        }
        public string[] PossibleValues
        {
            set
            {
                // The array reference is stored as given, not copied.
                strValues = value;
                if (usrcontrol != null)
                {
                    if (usrcontrol.GetType().Name == "CircuitBreaker1")
                        ((CircuitBreaker1)usrcontrol).Invalidate();
                    if (usrcontrol.GetType().Name == "CircuitBreaker2")
                        ((CircuitBreaker2)usrcontrol).Invalidate();
                    if (usrcontrol.GetType().Name == "DisconnectSwitch")
                        ((DisconnectSwitch)usrcontrol).Invalidate();
                    if (usrcontrol.GetType().Name == "Contact1")
                        ((Contact1)usrcontrol).Invalidate();
                    if (usrcontrol.GetType().Name == "Contact2")
                        ((Contact2)usrcontrol).Invalidate();
                    if (usrcontrol.GetType().Name == "UserText")
                        ((UserText)usrcontrol).Invalidate();
                }
            }
            get
            {
                return strValues;
            }
        }

    }
    //The main class in charge of exposing the ModeSettings properties
    class ModeConvertor : TypeConverter
    {
        //PropertyGrid use
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // Returning true makes PropertyGrid show an expand box for ModeSettings values.
            return true;
        }
        //PropertyGrid use
        public override PropertyDescriptorCollection GetProperties(
            ITypeDescriptorContext context, Object value, Attribute[] attributes)
        {
            // Always lists the public properties of ModeSettings. It ignores the instance and any
            // attribute filter the grid passes in.
            return TypeDescriptor.GetProperties(typeof(ModeSettings));
        }
        // Overrides the ConvertTo method of TypeConverter
        public override object ConvertTo(ITypeDescriptorContext context,System.Globalization.CultureInfo culture, 
            object value, Type destinationType)
        {
            // Returns an empty string for every destination type, so the collapsed grid row shows
            // no text.
            return "";
        }
    }
}
