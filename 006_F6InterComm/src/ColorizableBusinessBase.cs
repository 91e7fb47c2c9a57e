/*
 * Keeps a custom color, a default color and a flag choosing which one is displayed.
 * DisplayColorChanged is raised only when the displayed color changes: a new value for the unused
 * color is stored silently, and toggling the flag reports the newly chosen color. The ARGB integer
 * properties carry both colors through XML and write the fields directly, so loading raises no
 * event.
 */
namespace F6InterComm
{
    using System.Drawing;
    using System.Xml.Serialization;

    public abstract class ColorizableBusinessBase :
            BusinessBase,
            IColorizable
    {
        private ColorChangedEventHandler _DisplayColorChangedEventHandler;

        protected Color m_oCustomColor = Color.Black;
        protected Color m_oDefaultColor = Color.Black;
        /// <summary>
        /// True by default, so the custom color shows until UseCustomColor is cleared.
        /// </summary>
        private bool m_bUseCustomColor = true;

        [XmlIgnore]
        public Color CustomColor
        {
            get
            {
                return this.m_oCustomColor;
            }
            set
            {
                // An equal value is a no-op and raises nothing.
                if(this.m_oCustomColor != value)
                {
                    this.m_oCustomColor = value;
                    if(this.m_bUseCustomColor)
                    {
                        this.OnDisplayColorChanged(value);
                    }
                }
            }
        }

        [XmlIgnore]
        public Color DefaultColor
        {
            get
            {
                return this.m_oDefaultColor;
            }
            set
            {
                if(this.m_oDefaultColor != value)
                {
                    this.m_oDefaultColor = value;
                    if(!this.m_bUseCustomColor)
                    {
                        this.OnDisplayColorChanged(value);
                    }
                }
            }
        }

        [XmlIgnore]
        public bool UseCustomColor
        {
            get
            {
                return this.m_bUseCustomColor;
            }
            set
            {
                if(this.m_bUseCustomColor != value)
                {
                    this.m_bUseCustomColor = value;
                    // Reports whichever color the flag now selects, even when both colors are
                    // equal.
                    this.OnDisplayColorChanged(
                        this.m_bUseCustomColor? this.m_oCustomColor : this.m_oDefaultColor);
                }
            }
        }

        public Color DisplayColor
        {
            get
            {
                if(this.m_bUseCustomColor)
                {
                    return this.m_oCustomColor;
                }

                return this.m_oDefaultColor;
            }
        }

        // The following properties are used for XML serialization.

        /// <summary>XML Serialization value attribute.</summary>
        [XmlAttribute("custom-color")]
        public int
        CustomColorArgb
        {
            get
            {
                return this.m_oCustomColor.ToArgb();
            }

            set 
            { 
                // Bypasses the CustomColor setter, so no event fires. Color.FromArgb gives an
                // unnamed color, which Color equality treats as different from a named color with
                // the same ARGB; a later set to that named color therefore counts as a change.
                this.m_oCustomColor = Color.FromArgb(value);
            }
        }

        /// <summary>XML Serialization value attribute.</summary>
        [XmlAttribute("default-color")]
        public int
        DefaultColorArgb
        {
            get
            {
                return this.m_oDefaultColor.ToArgb();
            }

            set 
            { 
                // Same as for the custom color: no event, and the result is an unnamed color.
                this.m_oDefaultColor = Color.FromArgb(value);
            }
        }

        /// <summary>
        /// Explicit accessors over the private delegate; handlers get the sender and the new
        /// displayed color.
        /// </summary>
        public event ColorChangedEventHandler DisplayColorChanged
        {
            add
            {
                this._DisplayColorChangedEventHandler += value;
            }
            remove
            {
                this._DisplayColorChangedEventHandler -= value;
            }
        }

        protected void
        OnDisplayColorChanged(
                Color oNewColor)
        {
            // Without subscribers, nothing is invoked.
            if (this._DisplayColorChangedEventHandler != null)
            {
                this._DisplayColorChangedEventHandler(this, oNewColor);
            }
        }
    }
}
