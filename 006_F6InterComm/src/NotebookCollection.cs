namespace F6InterComm
{
    /// <summary>
    /// Typed list of the notebook annotations of a test.
    /// </summary>
    public class NotebookCollection : BusinessCollectionBase
    {
        public Notebook this[int index]
        {
            get
            {
                return (Notebook)this.List[index];
            }
        }

        public void Add(Notebook item)
        {
            this.List.Add(item);
        }

        public void AddRange(NotebookCollection items)
        {
            base.AddRange(items);
        }
    }
}
