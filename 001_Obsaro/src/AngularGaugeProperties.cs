/*
 * Exposes an angular gauge's orientation for editing alongside the inherited gauge colours and
 * range. It keeps a local copy of the orientation and pushes each change to the widget's angular
 * gauge when one exists.
 */
using System;
using System.ComponentModel;


namespace Obsaro
{
    public class AngularGaugeProperties : GaugeProperties
    {
        WidgetContainer _WidgetContainer;
        AngularGauge.GagugeType _GaugeType;

        public AngularGaugeProperties(WidgetContainer Widget)
            : base(Widget)
        {

            if (AnnunciatorType != Widget.WidgetModel)
            { AnnunciatorType = Widget.WidgetModel; }

            _WidgetContainer = Widget;

            // Without an angular gauge the type stays at its enum default, and later sets only
            // update the local copy.
            if (_WidgetContainer.AngularGauge != null)
            { _GaugeType = _WidgetContainer.AngularGauge.TypeofGaguge; }

        }


        [Category("Gauge Settings"), Description("Specify the Type of gauge. Left or right side oriented")]
        public AngularGauge.GagugeType GaugeType
        {
            get { return _GaugeType; }
            set
            {
                _GaugeType = value;
                if (_WidgetContainer.AngularGauge != null)
                {
                    _WidgetContainer.AngularGauge.TypeofGaguge = value;
                }

            }

        }
    }
}
