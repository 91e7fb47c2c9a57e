/*
 * Typed collection of wired inputs over the shared collection base, with a helper that finds the
 * first free input channel ID.
 */
namespace F6InterComm
{
    using System;
    using System.Xml.Serialization;


    public class WiredInputCollection : BusinessCollectionBase
    {
        public WiredInput this[int index]
        {
            get
            {
                // Items are cast on the way out, so only WiredInput items may be stored.
                return (WiredInput)this.List[index];
            }
        }

        public void Add(WiredInput item)
        {
            this.List.Add(item);
        }

        public void AddRange(WiredInputCollection items)
        {
            base.AddRange(items);
        }

        public void CopyTo(WiredInput[] array, int index)
        {
            List.CopyTo(array, index);
        }

        public int IndexOf(WiredInput item)
        {
            return List.IndexOf(item);
        }

        public void Insert(int index, WiredInput item)
        {
            List.Insert(index, item);
        }

        public void Remove(WiredInput item)
        {
            List.Remove(item);
        }

        public bool Contains(WiredInput item)
        {
            return List.Contains(item);
        }

        /// <summary>
        /// Tries IDs LN1 through LN16 in order and returns the first one no input uses; when all 16
        /// are taken, it returns an empty string. Example: inputs on LN1 and LN3 give LN2.
        /// </summary>
        public string
        GetFirstUnusedInput()
        {
            for (int iIndex = 0; iIndex < 16; ++iIndex)
            {
                bool bUsed = false;
                // Prefix plus the 1-based number, so index 0 gives LN1.
                string sChannel = string.Format(
                        "{0}{1}",
                        "LN",
                        iIndex + 1);

                foreach (WiredInput oInput in this)
                {
                    if(oInput.ChannelID == sChannel)
                    {
                        bUsed = true;
                        break;
                    }
                }

                if(!bUsed)
                {
                    return sChannel;
                }
            }

            return "";
        }
    }
}
