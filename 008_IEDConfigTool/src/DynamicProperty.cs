/*
 * Holds one named value along with read-only, visible and category settings; after construction
 * only Value and Category can change.
 */
namespace IED_Config_Tool
{
    public class DynamicProperty
    {
        private bool bReadOnly = false;
        /// <summary>
        /// Typed as object so Value can later take any type, though both constructors start it from
        /// a bool.
        /// </summary>
        private object objValue = null;
        private string sName = string.Empty;
        private bool bVisible = true;
        /// <summary>
        /// Stays empty unless the five-argument constructor or the Category setter assigns it.
        /// </summary>
        private string sCategory = "";

        public DynamicProperty(string sName, bool value, bool bReadOnly, bool bVisible)
        {
            this.sName = sName;           
            this.objValue = value;
            this.bReadOnly = bReadOnly;
            this.bVisible = bVisible;
        }

        public DynamicProperty(string sName, bool value, bool bReadOnly, bool bVisible, string Category)
        {
            this.sName = sName;
            this.objValue = value;
            this.bReadOnly = bReadOnly;
            this.bVisible = bVisible;
            // Goes through the Category setter, which stores the text without checks, so a null
            // category is kept as null.
            this.Category = Category;
        }

        public bool ReadOnly
        {
            get { return bReadOnly; }
        }
        public string Name
        {
            get { return sName; }
        }
        public bool Visible
        {
            get { return bVisible; }
        }
        public object Value
        {
            get { return objValue; }
            set
            {
                this.objValue = value;
            }
        }
        public string Category
        {
            get { return sCategory; }
            set { sCategory = value; }
        }
    }
}
