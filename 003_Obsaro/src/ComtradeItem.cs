/*
 * Holds one captured sample record: a list of analog float values plus either digital float values
 * or double x-axis values, stamped with the local time at construction, which callers may
 * overwrite through RecDateTime.
 */
using System;
using System.Collections.Generic;

namespace Obsaro
{
	[Serializable]
	public class ComTradeItem
	{
		private List<float> fAnalogValues;
		private List<float> fDigitalValues;
        private List<double> dXAxisData;

        private DateTime _DateTime;
		/// <summary>
		/// Leaves the x-axis list null.
		/// </summary>
		public ComTradeItem( List<float> analogValue, List<float> digitalValue) 
		{  
			fAnalogValues		= analogValue;
			fDigitalValues		= digitalValue;
			_DateTime			= System.DateTime.Now;
		}
        /// <summary>
        /// Leaves the digital list null, so digitalValues returns null for records built here.
        /// </summary>
        public ComTradeItem(List<float> svValue, List<double> xAxisData)
        {
            fAnalogValues = svValue;
            dXAxisData = xAxisData;
            _DateTime = System.DateTime.Now;
        }
		public List<float> analogValues
		{
			get { return  fAnalogValues; }
		}
        public List<float> digitalValues
        {
            get { return fDigitalValues; }
        }
        public List<double> xAxisData
        {
            get { return dXAxisData; }
        }
        public DateTime RecDateTime
        {
            get { return _DateTime; }
            set { _DateTime = value; }
        }
	}
}
