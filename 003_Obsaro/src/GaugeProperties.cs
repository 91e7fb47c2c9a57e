/*
 * Exposes a gauge widget's colors, value range and division count as editable properties, grouped
 * under "Gauge Settings" for a property grid. The constructor seeds each cached field from
 * whichever gauge the container holds, checking circular, then angular, then linear. Each setter
 * stores the value in its field and then writes it onto the gauge found by that same order, so a
 * gauge's settings are read and written on the same object. Getters return only the cached fields.
 * AngularGaugeProperties adds the angular gauge's orientation type on top of these shared
 * settings.
 */
using System;
using System.Drawing;
using System.ComponentModel;

namespace Obsaro
{
	/// <summary>
	/// Builds on the common widget settings with fields that mirror one gauge's colors, range and
	/// divisions.
	/// </summary>
	public class GaugeProperties : WidgetCommonProperties
	{
		#region private field's.

		/// <summary>
		/// The container whose gauge is read at construction and written by every setter.
		/// </summary>
		private WidgetContainer _WidgetContainer;
		/// <summary>
		/// These defaults remain only when the container holds none of the three gauges, or when no
		/// branch below covers the gauge present.
		/// </summary>
		private Color _InnerBackColor = Color.Black;
		private Color _OuterBackColor = Color.DarkGray;
		private Color _InnerLabelColor = Color.Silver;
		private Color _OuterLabelColor = Color.DarkGray;
		private Color _NeedleColor = Color.WhiteSmoke;
		/// <summary>
		/// Kept as a float to match the gauges' Min and Max, but exposed as an int through
		/// MinValue; starts at 0.
		/// </summary>
		private float _MinVal;
		private float _MaxVal = 100;
		private int _DivNo = 5;
		#endregion


		/// <summary>
		/// Set and Get the properties of widget
		/// </summary>
		/// <param name="Widget"></param>
		public GaugeProperties(WidgetContainer Widget)
			: base(Widget)
		{
			// Aligns the base class's AnnunciatorType with the container's WidgetModel, assigning
			// only when they differ.
			if (AnnunciatorType != Widget.WidgetModel) AnnunciatorType = Widget.WidgetModel;
			 _WidgetContainer = Widget;

			  // A container holding several gauges is seeded from the first non-null one in the
			  // order circular, angular, linear.
			  if (_WidgetContainer.CircularGauge != null) _InnerBackColor = _WidgetContainer.CircularGauge.InnerBackColor;
			  else if (_WidgetContainer.AngularGauge != null) _InnerBackColor = _WidgetContainer.AngularGauge.InnerBackColor;
			  else if (_WidgetContainer.LinearGauge != null) _InnerBackColor = _WidgetContainer.LinearGauge.InnerBackColor;

			  if (_WidgetContainer.CircularGauge != null) _OuterBackColor = _WidgetContainer.CircularGauge.OuterBackColor;
			  else if (_WidgetContainer.AngularGauge != null) _OuterBackColor = _WidgetContainer.AngularGauge.OuterBackColor;
			  else if (_WidgetContainer.LinearGauge != null) _OuterBackColor = _WidgetContainer.LinearGauge.OuterBackColor;

			  // A linear gauge has a single LabelColor, which is used as the inner label color.
			  if (_WidgetContainer.CircularGauge != null) _InnerLabelColor = _WidgetContainer.CircularGauge.InnerLabelColor;
			  else if (_WidgetContainer.AngularGauge != null) _InnerLabelColor = _WidgetContainer.AngularGauge.InnerLabelColor;
			  else if (_WidgetContainer.LinearGauge != null) _InnerLabelColor = _WidgetContainer.LinearGauge.LabelColor;

			  // With no linear branch here, a linear gauge leaves the default DarkGray in place
			  // for the outer label.
			  if (_WidgetContainer.CircularGauge != null) _OuterLabelColor = _WidgetContainer.CircularGauge.OuterLabelColor;
			  else if (_WidgetContainer.AngularGauge != null) _OuterLabelColor = _WidgetContainer.AngularGauge.OuterLabelColor;

			  // For a linear gauge the needle color is taken from GaugeInnerForeColor.
			  if (_WidgetContainer.CircularGauge != null) _NeedleColor = _WidgetContainer.CircularGauge.NeedleColor;
			  else if (_WidgetContainer.AngularGauge != null) _NeedleColor = _WidgetContainer.AngularGauge.NeedleColor;
			  else if (_WidgetContainer.LinearGauge != null) _NeedleColor = _WidgetContainer.LinearGauge.GaugeInnerForeColor;

			  if (_WidgetContainer.CircularGauge != null) _MinVal = _WidgetContainer.CircularGauge.Min;
			  else if (_WidgetContainer.AngularGauge != null) _MinVal = _WidgetContainer.AngularGauge.Min;
			  else if (_WidgetContainer.LinearGauge != null) _MinVal = _WidgetContainer.LinearGauge.Min;

			  if (_WidgetContainer.CircularGauge != null) _MaxVal = _WidgetContainer.CircularGauge.Max;
			  else if (_WidgetContainer.AngularGauge != null) _MaxVal = _WidgetContainer.AngularGauge.Max;
			  else if (_WidgetContainer.LinearGauge != null) _MaxVal = _WidgetContainer.LinearGauge.Max;

			  // Circular and angular gauges supply their outer division count; a linear gauge
			  // supplies NoOfDivisions.
			  if (_WidgetContainer.CircularGauge != null) _DivNo = _WidgetContainer.CircularGauge.OuterNoOfDivisions;
			  else if (_WidgetContainer.AngularGauge != null) _DivNo = _WidgetContainer.AngularGauge.OuterNoOfDivisions;
			  else if (_WidgetContainer.LinearGauge != null) _DivNo = _WidgetContainer.LinearGauge.NoOfDivisions;
		}

		#region Set and Get the Properties

		/// <summary>
		/// Sets and Gets the InnerBackColor Property of Background
		/// </summary>
		[DisplayName("Inner BackColor")]
		[Description("Select Color for inner area")]
		[Category("Gauge Settings")]
		public Color InnerBackColor
		{
			set
			{
				// Cached before the gauge is touched, so the getter shows the new value even when
				// the container has no gauge.
				_InnerBackColor = value;
				if (_WidgetContainer.CircularGauge != null)
					_WidgetContainer.CircularGauge.InnerBackColor = value;
				else if (_WidgetContainer.AngularGauge != null)
					_WidgetContainer.AngularGauge.InnerBackColor = value;
				else if (_WidgetContainer.LinearGauge != null)
					_WidgetContainer.LinearGauge.InnerBackColor = value;
			}
			// Returns the cached value, not a fresh read of the gauge, so changes made directly on
			// the gauge are not reflected here.
			get
			{
				return _InnerBackColor;
			}
		}

		/// <summary>
		/// Sets and Gets the OuterBackColor Property of Background
		/// </summary>
		[DisplayName("Outer BackColor")]
		[Description("Select Color for outer circle. Not for Linear gauge")]
		[Category("Gauge Settings")]
		public Color OuterBackColor
		{
			set
			{
				_OuterBackColor = value;
				// A linear gauge also receives this value through its own OuterBackColor.
				if (_WidgetContainer.CircularGauge != null)
					_WidgetContainer.CircularGauge.OuterBackColor = value;
				else if (_WidgetContainer.AngularGauge != null)
					_WidgetContainer.AngularGauge.OuterBackColor = value;
				else if (_WidgetContainer.LinearGauge != null)
					_WidgetContainer.LinearGauge.OuterBackColor = value;
			}
			get
			{
				return _OuterBackColor;
			}
		}

		/// <summary>
		/// Sets and Gets the InnerLabelColor Property of Background
		/// </summary>
		[DisplayName("Inner LabelColor")]
		[Description("Select Color for inner value label")]
		[Category("Gauge Settings")]
		public Color InnerLabelColor
		{
			set
			{
				_InnerLabelColor = value;
				if (_WidgetContainer.CircularGauge != null)
					_WidgetContainer.CircularGauge.InnerLabelColor = value;
				else if (_WidgetContainer.AngularGauge != null)
					_WidgetContainer.AngularGauge.InnerLabelColor = value;
				else if (_WidgetContainer.LinearGauge != null)
					_WidgetContainer.LinearGauge.LabelColor = value;
			}
			get
			{
				return _InnerLabelColor;
			}
		}

		/// <summary>
		/// Sets and Gets the OuterLabelColor Property of Background
		/// </summary>
		[DisplayName("Outer LabelColor")]
		[Description("Select Color for outer value label. Not for Linear gauge")]
		[Category("Gauge Settings")]
		public Color OuterLabelColor
		{
			set
			{
				_OuterLabelColor = value;
				// Only circular and angular gauges are updated; for a linear gauge the value is
				// cached and nothing else changes.
				if (_WidgetContainer.CircularGauge != null)
					_WidgetContainer.CircularGauge.OuterLabelColor = value;
				else if (_WidgetContainer.AngularGauge != null)
					_WidgetContainer.AngularGauge.OuterLabelColor = value;

			}
			get
			{
				return _OuterLabelColor;
			}
		}

		/// <summary>
		/// Sets and Gets the NeedleColor Property of Background
		/// </summary>
		[DisplayName("Needle Color")]
		[Description("Select Color for needle. Needle Foreground color for linear gauge")]
		[Category("Gauge Settings")]
		public Color NeedleColor
		{
			set
			{
				_NeedleColor = value;
				// On a linear gauge the value lands in GaugeInnerForeColor, the same property the
				// constructor read it from.
				if (_WidgetContainer.CircularGauge != null)
					_WidgetContainer.CircularGauge.NeedleColor = value;
				else if (_WidgetContainer.AngularGauge != null)
					_WidgetContainer.AngularGauge.NeedleColor = value;
				else if (_WidgetContainer.LinearGauge != null)
					_WidgetContainer.LinearGauge.GaugeInnerForeColor = value;
			}
			get
			{
				return _NeedleColor;
			}
		}

		/// <summary>
		/// Sets and Gets the Minimum Range Property of Gauge
		/// </summary>
		[Description("Specify the minimum range for gauge")]
		[Category("Gauge Settings")]
		public int MinValue
		{
			set
			{
				// Negative input is dropped without notice: setting -5 leaves both the cache and
				// the gauge unchanged, while 0 is accepted.
				if (value < 0) return;
				_MinVal = value;
				if (_WidgetContainer.CircularGauge != null)
					_WidgetContainer.CircularGauge.Min = value;
				else if (_WidgetContainer.AngularGauge != null)
					_WidgetContainer.AngularGauge.Min = value;
				else if (_WidgetContainer.LinearGauge != null)
					_WidgetContainer.LinearGauge.Min = value;
			}
			get
			{
				// Casting truncates toward zero, so a gauge Min of 12.7 read at construction is
				// reported as 12.
				return (int)_MinVal;
			}
		}

		/// <summary>
		/// Sets and Gets the Maximum Range Property of Gauge
		/// </summary>
		[Description("Specify the maximum range for gauge")]
		[Category("Gauge Settings")]
		public int MaxValue
		{
			set
			{
				// Same rule as MinValue: negatives are ignored and nothing reaches the gauge.
				if (value < 0) return;
				_MaxVal = value;
				if (_WidgetContainer.CircularGauge != null)
					_WidgetContainer.CircularGauge.Max = value;
				else if (_WidgetContainer.AngularGauge != null)
					_WidgetContainer.AngularGauge.Max = value;
				else if (_WidgetContainer.LinearGauge != null)
					_WidgetContainer.LinearGauge.Max = value;
			}
			get
			{
				// Truncated like MinValue; a Max of 99.9 is reported as 99.
				return (int)_MaxVal;
			}
		}

		/// <summary>
		/// Sets and Gets the Divisions Number Property of Gauge
		/// </summary>
		[DisplayName("Number Of Divs")]
		[Category("Gauge Settings")]
		[Description("Specify the Number of value division")]
		public int NumberOfDivs
		{
			set
			{
				// Negative counts are ignored; zero is stored and passed to the gauge.
				if (value < 0) return;
				_DivNo = value;
				if (_WidgetContainer.CircularGauge != null)
					_WidgetContainer.CircularGauge.OuterNoOfDivisions = value;
				else if (_WidgetContainer.AngularGauge != null)
					_WidgetContainer.AngularGauge.OuterNoOfDivisions = value;
				else if (_WidgetContainer.LinearGauge != null)
					_WidgetContainer.LinearGauge.NoOfDivisions = value;
			}
			get
			{
				return _DivNo;
			}

		}
		#endregion
	}

	/// <summary>
	/// Adds the angular gauge's orientation; the base constructor has already seeded all shared
	/// colors, range and divisions.
	/// </summary>
	public class AngularGaugeProperties : GaugeProperties
	{
		#region Private fields

		/// <summary>
		/// A separate reference to the container, since the base class keeps its own private.
		/// </summary>
		private WidgetContainer _WidgetContainer;
		private AngularGauge.GagugeType _GaugeType;

		#endregion

		#region constructor
		public AngularGaugeProperties(WidgetContainer Widget)
			: base(Widget)
		{
			// Same AnnunciatorType alignment as the base constructor performs.
			if (AnnunciatorType != Widget.WidgetModel) AnnunciatorType = Widget.WidgetModel;
			_WidgetContainer = Widget;
			// Without an angular gauge the type stays at the enum's default value.
			if (_WidgetContainer.AngularGauge != null) _GaugeType = _WidgetContainer.AngularGauge.TypeofGaguge;
		}
		#endregion

		#region Get and Set Method
		/// <summary>
		/// Sets and Gets the Gaugetype property of AngularGauge
		/// </summary>
		[Description("Specify the Type of gauge. Left or right side oriented")]
		[Category("Gauge Settings")]
		public AngularGauge.GagugeType GaugeType
		{
			set
			{
				// Stored even when no angular gauge exists, so the grid shows the chosen type
				// although no gauge changes.
				_GaugeType = value;
				if (_WidgetContainer.AngularGauge != null)
				{
					_WidgetContainer.AngularGauge.TypeofGaguge = value;
				}
			}
			get
			{
				return _GaugeType;
			}
		}
		#endregion
	}
}
