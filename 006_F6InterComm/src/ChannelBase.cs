/*
 * Adds a user label, a four-color phase palette and run-length coding of boolean traces to the
 * colorizable base. Encoder and decoder share one rule: runs alternate starting with false. So a
 * trace that starts true encodes with a leading zero.
 */
namespace F6InterComm
{
    using System.Collections;
    using System.Drawing;
    using System.Xml.Serialization;

    public class ChannelBase : ColorizableBusinessBase
    {
        protected string m_sLabel = string.Empty;

        /// <summary>
        /// Four entries, so only indexes 0 to 3 are valid.
        /// </summary>
        protected static Color[] s_aPHASE_COLOR =
        {
            Color.Red,
            Color.Yellow,
            Color.Blue,
            Color.Black
        };

        [XmlAttribute("user-label")]
        public string Label
        {
            get
            {
                return this.m_sLabel;
            }
            set
            {
                this.m_sLabel = value;
            }
        }

        /// <summary>
        /// Traced example: {true, true, false} gives {0, 2, 1}, a zero-length false run, two trues,
        /// then one false. Null input gives null and an empty array gives an empty array.
        /// </summary>
        protected int[] DigitalRunLengthEncode(bool[] abData)
        {
            int[] piReturn = null;

            if (abData != null)
            {
                ArrayList oList = new ArrayList();
                // At start, the last value is assumed to be false, so the first count
                // is the length of the leading false run, which may be zero.
                bool bLast = false;
                int iCount = 0;

                foreach (bool bValue in abData)
                {
                    if (bValue != bLast)
                    {
                        oList.Add(iCount);
                        iCount = 1;
                        bLast = bValue;
                    }
                    else
                    {
                        iCount++;
                    }
                }

                // Flushes the final run; iCount is zero here only when the input was empty.
                if (iCount != 0)
                {
                    oList.Add(iCount);
                }

                piReturn = (int[]) oList.ToArray(typeof(int));
            }

            return piReturn;
        }

        /// <summary>
        /// Sums the runs to size the result, then writes runs that alternate false and true, so {0,
        /// 2, 1} yields {true, true, false}. Null gives null.
        /// </summary>
        protected bool[] DigitalRunLengthDecode(int[] aiData)
        {
            bool[] abReturn = null;

            if (aiData != null)
            {
                int iLength = 0;
                foreach (int iValue in aiData)
                {
                    iLength += iValue;
                }

                abReturn = new bool[iLength];

                // At start, we assume the first run is a false run.
                bool bValue = false;
                int iIndex = 0;

                foreach (int iValue in aiData)
                {
                    for (int iRunIndex = 0; iRunIndex < iValue; ++iRunIndex)
                    {
                        abReturn[iIndex++] = bValue;
                    }

                    bValue = !bValue;
                }
            }

            return abReturn;
        }
    }
}
