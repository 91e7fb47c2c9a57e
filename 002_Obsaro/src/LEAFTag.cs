/*
 * Holds four string values for serialization; it has only a parameterless constructor, so every
 * property stays null until set.
 */
using System;

namespace Obsaro
{
    [Serializable]
    public class LEAFTag
    {
        #region Constructors

        public LEAFTag()
        {
        }

        #endregion

        #region Public Properties

        public string typeVal { get; set; }
        public string leafVal { get; set; }
        public string nameVal { get; set; }
        public string tagVal { get; set; }

        #endregion
    }
}
