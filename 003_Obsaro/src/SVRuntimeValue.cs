/*
 * Holds one batch of sampled values with its sample count, rate, time fields and scaling settings.
 * The full constructor fills every field except SmplMACAddress, and setSVRuntimeValue refreshes
 * only the index, count, rate, array and time fields of an existing instance.
 */
using System;
using System.Collections.Generic;

namespace Obsaro
{
    [System.Serializable]

    public class SVRuntimeValue
    {
        public SVRuntimeValue(int q_index, int SmpCnt, int SmpRate, ref List<float[]> mArray, int sec, int fraction, bool SmpRatePresent, int getsvRate,int SmpLength,float[] xFactor,bool intrPol,uint dataCount)
        {
                SmplIndex = q_index;
                SmplCount = SmpCnt;
                // The rate comes from SmpRate only when SmpRatePresent is true, else from
                // getsvRate; for example, SmpRate 0 and getsvRate 4000 with the flag false give
                // SmplRate 4000.
                if (SmpRatePresent)
                {
                    SmplRate = SmpRate;
                }
                else
                {
                    SmplRate = getsvRate;
                }
                // Stores the caller's list reference, so later changes to that list show up here.
                SmplArray = mArray;
                SmplSec = sec;
                SmplFraction = fraction;
                SmplLength = SmpLength;
                SmplXFactor = xFactor;
                SmplInterpol = intrPol;
                SmplDataCount = dataCount;
        }

        /// <summary>
        /// Unlike the constructor, it takes SmpRate as given and returns this instance.
        /// </summary>
        public SVRuntimeValue setSVRuntimeValue(int q_index, int SmpCnt, int SmpRate, ref List<float[]> mArray, int sec, int fraction)
        {
            SmplIndex = q_index;
            SmplCount = SmpCnt;
            SmplRate = SmpRate;
            SmplArray = mArray;
            SmplSec = sec;
            SmplFraction = fraction;
            return this;
        }

        public SVRuntimeValue()
        {

        }
            public string SmplMACAddress;
            public int SmplSec;
            public int SmplFraction;
            public int SmplCount;
            public int SmplRate;
            public int SmplLength;
            public int SmplIndex;
            public float[] SmplXFactor;
            public bool SmplInterpol;
            public uint SmplDataCount;
            public List<float[]> SmplArray;
        
    }
}
