/*
 * Exposes a knob widget's colours, range and number of divisions for editing in a property grid,
 * grouped under one category by the attributes. The constructor seeds each backing field from the
 * container's Knob when one exists, otherwise the defaults stay. Each setter stores the value in
 * its field first and then, if a Knob exists, pushes it straight to the knob, so edits show at
 * once. The range and division setters drop negative input.
 */
using System.Drawing;

namespace Obsaro
{
   public class  KnobProperties : WidgetCommonProperties
    {
       /// <summary>
       /// Container whose Knob receives every change; the constructor reads its WidgetModel at
       /// once, so it must not be null.
       /// </summary>
       private WidgetContainer _WidgetContainer;
       private Color _BackColor1 = Color.FromArgb(64, 64, 64);
       private Color _BackColor2 = Color.Gainsboro;
       private Color _LabelColor = Color.Black;
       private int _MinVal = 0;
       private int _MaxVal = 100;
       private int _DivNo;
       public KnobProperties(WidgetContainer Widget)
           : base(Widget)
       {
           // Aligns the inherited AnnunciatorType with the container's model; the write is skipped
           // when they already match.
           if (this.AnnunciatorType != Widget.WidgetModel) { this.AnnunciatorType = Widget.WidgetModel; }
           _WidgetContainer = Widget;
           // Without a knob the fields keep their defaults (dark grey, Gainsboro, black, range 0
           // to 100, 0 divisions) and later setters only update the fields.
           if (_WidgetContainer.Knob != null)
           {
               _BackColor1 = _WidgetContainer.Knob.Color1;
               _BackColor2 = _WidgetContainer.Knob.Color2;
               // Label colour is seeded from TickMarkColor because the LabelColor setter writes
               // one value to both.
               _LabelColor = _WidgetContainer.Knob.TickMarkColor;
               _MinVal = _WidgetContainer.Knob.Min;
               _MaxVal = _WidgetContainer.Knob.Max;
               _DivNo = _WidgetContainer.Knob.NoOfDivisions;
           }
       }

       [System.ComponentModel.Category("Knob Settings"), System.ComponentModel.Description("Select first Color for Gradient background")]
       public Color BackColor1
       {
           get { return _BackColor1; }
           set
           {
               // Field is updated before the knob check so the getter reflects the edit even when
               // no knob exists.
               _BackColor1 = value;
               if (_WidgetContainer.Knob != null)
               {
                   _WidgetContainer.Knob.Color1 = value;
               }
            }
       }

       [System.ComponentModel.Category("Knob Settings"), System.ComponentModel.Description("Select Second Color for Gradient background")]
       public Color BackColor2
       {
           get { return _BackColor2; }
           set
           {
               _BackColor2 = value;
               if (_WidgetContainer.Knob != null)
               {
                   _WidgetContainer.Knob.Color2 = value;
               }
            }
       }

       [System.ComponentModel.Category("Knob Settings"), System.ComponentModel.Description("Select foreground color for label")]
       public Color LabelColor
       {
           get { return _LabelColor; }
           set
           {
               _LabelColor = value;
               if (_WidgetContainer.Knob != null)
               {
                   // One label colour drives both the knob's labels and its tick marks, keeping
                   // them identical.
                   _WidgetContainer.Knob.LabelColor = value;
                   _WidgetContainer.Knob.TickMarkColor = value;

               }
            }
       }
       [System.ComponentModel.Category("Knob Settings"), System.ComponentModel.Description("Specify the minimum range for guage")]
       public int MinValue
       {
           get { return _MinVal; }
           set
           {
               // Negative input leaves both the field and the knob unchanged without an error, so
               // -5 keeps the current minimum while 0 is accepted.
               if (value < 0) { return; }
               _MinVal = value;
               if (_WidgetContainer.Knob != null)
               {
                   _WidgetContainer.Knob.Min = value;
               }
           }
       }

       [System.ComponentModel.Category("Knob Settings"), System.ComponentModel.Description("Specify the maximum range for guage")]
       public int MaxValue
       {
           get { return _MaxVal; }
           set
           {
               // Same rule as the minimum: negative values are dropped silently.
               if (value < 0) { return; }
               _MaxVal = value;
               if (_WidgetContainer.Knob != null)
               {
                   _WidgetContainer.Knob.Max = value;
               }
           }
       }

       [System.ComponentModel.Category("Knob Settings"), System.ComponentModel.Description("Specify the Number of value division")]
       public int NumberOfDivs
       {
           get { return _DivNo; }
           set
           {
               // Zero is accepted here; only negative counts are ignored.
               if (value < 0) { return; }
               _DivNo = value;
               if (_WidgetContainer.Knob != null)
               {
                   _WidgetContainer.Knob.NoOfDivisions = value;
               }
           }
       }

    }

}
