/*
 * Edits an LED bar's background, three section colours and maximum value through attributed
 * properties. The constructor copies the current values from the widget's LED bar when it has one;
 * otherwise the defaults below stay. Each setter records the value locally and forwards it to the
 * bar if present. MaxValue is the only property with a guard, and it refuses negative numbers.
 */
using System.Drawing;
using System.ComponentModel;


namespace Obsaro
{
    class LEDBarProperties : WidgetCommonProperties
    {
                WidgetContainer _WidgetContainer;

        /// <summary>
        /// These defaults apply only when the widget has no LED bar, in which case the three
        /// section colours all start as red.
        /// </summary>
        Color _BackColor=Color.MediumBlue;
        Color _LowerSecColor = Color.Red;
        Color _MiddleSecColor = Color.Red;
        Color _UpperSecColor = Color.Red;
        float _MaxValue=100;

        public  LEDBarProperties(WidgetContainer Widget)
            : base(Widget)
        {
            // Brings the inherited annunciator type in line with the widget's model before the bar
            // is read.
            if (AnnunciatorType != Widget.WidgetModel)
            { AnnunciatorType = Widget.WidgetModel; }

            _WidgetContainer = Widget;
            if (_WidgetContainer.LEDBar != null)
            {
                _MaxValue = _WidgetContainer.LEDBar.Max;
                _UpperSecColor = _WidgetContainer.LEDBar.ColorUpper;
                _MiddleSecColor = _WidgetContainer.LEDBar.ColorMiddle;
                _LowerSecColor = _WidgetContainer.LEDBar.ColorLower;
                // The property called BackColor here is backed by the bar's OuterBackColor, both
                // on load and on set.
                _BackColor = _WidgetContainer.LEDBar.OuterBackColor;
            }

        }

        [Category("LED bar Indicator Settings"), Description("Select Background Color")]
        public Color BackColor
        {
            get { return _BackColor; }
            set
            {
                _BackColor = value;
                if (_WidgetContainer.LEDBar != null)
                {
                    _WidgetContainer.LEDBar.OuterBackColor = value;
                }

            }
        }



        /// <summary>
        /// DisplayName is written in its fully qualified form here but works the same as the short
        /// form used on MiddleSecColor.
        /// </summary>
        [System.ComponentModel.DisplayName("Lower Sec Color")]
        [Category("LED bar Indicator Settings"), Description("Select color for Lower section.")]
        public Color LowerSecColor
        {
            get { return _LowerSecColor; }
            set
            {
                _LowerSecColor = value;
                if (_WidgetContainer.LEDBar != null)
                {
                    _WidgetContainer.LEDBar.ColorLower = value;
                }

            }

        }

        [Category("LED bar Indicator Settings"), Description("Select color for Middle section."), DisplayName("Middle Sec Color")]
        public Color MiddleSecColor
        {
            get { return _MiddleSecColor; }
            set
            {
                _MiddleSecColor = value;
                if (_WidgetContainer.LEDBar != null)
                {
                    _WidgetContainer.LEDBar.ColorMiddle = value;
                }
            }
        }

        [System.ComponentModel.DisplayName("Upper Sec Color")]
        [Category("LED bar Indicator Settings"), Description("Select color for Upper section.")]
        public Color UpperSecColor
        {
            get { return _UpperSecColor; }
            set
            {
                _UpperSecColor = value;
                if (_WidgetContainer.LEDBar != null)
                {
                    _WidgetContainer.LEDBar.ColorUpper = value;
                }
            }
        }

        [Category("LED bar Indicator Settings"), Description("Specify the maximum value of the LED bar indicator.")]
        public float MaxValue
        {
            get { return _MaxValue; }
            set
            {
                // A negative maximum is dropped without error, so setting -10 keeps the previous
                // value on both sides; 0 is accepted.
                if (value < 0)
                { return; }

                // Unlike the gauge ranges, this value stays a float end to end, so 75.5 is stored
                // and forwarded unchanged.
                _MaxValue = value;
                if (_WidgetContainer.LEDBar != null)
                {
                    _WidgetContainer.LEDBar.Max = value;
                }

           }

        }


            
    }
}
