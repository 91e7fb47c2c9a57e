/*
 * Typed list of IED objects built on CollectionBase, read by position or looked up and removed by
 * IEDName. Name lookups scan in order and act on the first match, so a duplicate name hides every
 * later entry with that name.
 */
using System;
using System.Collections;



namespace IED_Config_Tool
{
    [Serializable]
   public class IEDCollection : CollectionBase,ICloneable
   {

       public IEDCollection()
       {

       }

       /// <summary>
       /// Each element of the IList is cast to IED as it is enumerated, so a non-IED element throws
       /// InvalidCastException.
       /// </summary>
       public IEDCollection(IList ieds)
       {
           foreach (IED ied in ieds)
           {
               List.Add(ied);
           }
       }

        public void Add(IED ied)
        {
            List.Add(ied);
        }

        public void Insert(IED ied, int Index)
        {
            List.Insert(Index, ied);
        }

        public IED this[int index]
        {
           get { return List[index] as IED; }
            
        }

       /// <summary>
       /// Returns null when no IED has the given name.
       /// </summary>
       public IED this[string IEDName]
        {
            get
            {
                foreach (IED ied in List)
                {
                    if (ied.IEDName == IEDName)
                        return ied;
                }

                return null;

            }
           
        }

        public bool Contains(string IEDName)
        {
            foreach (IED ied in List)
            {
                if (ied.IEDName == IEDName)
                    return true;
            }


            return false;
        }

        public void Remove(string IEDName)
        {
            foreach (IED ied in List)
            {
                if (ied.IEDName == IEDName)
                {
                    // Returning right after the removal stops the enumeration from continuing over
                    // a list that has just changed.
                    List.Remove(ied);
                    return;
                }
            }
        }

      #region ICloneable Members

      public object Clone()
      {
          // Only the list is new: both collections hold the same IED objects. Project.Clone clones
          // each IED instead.
          IEDCollection col = new IEDCollection(this.List);
          return col;
      }

      #endregion
   }
}
