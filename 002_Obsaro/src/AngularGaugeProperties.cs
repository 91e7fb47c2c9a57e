/*
 * Exposes the angular gauge's orientation as an extra property-grid setting on top of the shared
 * gauge settings. The constructor syncs AnnunciatorType with the container's WidgetModel and reads
 * the current type from the container's AngularGauge. The setter stores the value locally and
 * pushes it to that gauge.
 */
using System;
using System.Drawing.Design;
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
            if (this.AnnunciatorType != Widget.WidgetModel)
            {
                this.AnnunciatorType = Widget.WidgetModel;
            }
            _WidgetContainer = Widget;
            // With no angular gauge, _GaugeType stays at the enum's default value, and later sets
            // change only the local copy.
            if (_WidgetContainer.AngularGauge != null)
            {
                _GaugeType = _WidgetContainer.AngularGauge.TypeofGaguge;
            }
        }

        [Category("Gauge Settings")]
        [Description("Specify the Type of gauge. Left or right side oriented")]
        public AngularGauge.GagugeType GaugeType
        {
            get
            {
                return this._GaugeType;
            }
            set
            {
                this._GaugeType = value;
                if (_WidgetContainer.AngularGauge != null)
                {
                    _WidgetContainer.AngularGauge.TypeofGaguge = value;
                }
            }
        }
    }
}
