namespace F6InterComm
{
    /// <summary>
    /// Typed list of the sources of a test, in terminal order.
    /// </summary>
    public class SourceCollection : BusinessCollectionBase
    {
        public Source this[int index]
        {
            get
            {
                return (Source)this.List[index];
            }
        }

        public void Add(Source item)
        {
            this.List.Add(item);
        }

        public int IndexOf(Source item)
        {
            return List.IndexOf(item);
        }

        public void Insert(int index, Source item)
        {
            List.Insert(index, item);
        }
    }
}
