using System;

namespace Obsaro
{
    #region using


    #endregion

    /// <summary>
    /// Structure contains Data related to Leaf tag configured in GOOSE.
    /// </summary>
    [Serializable]
    public class LEAFTag
    {
        #region public
        /// <summary>
        /// Gets or sets Parameter VLAN type.
        /// </summary>
        public string typeVal { get; set; }

        /// <summary>
        /// Gets or sets Parameter VLAN Leaf.
        /// </summary>
        public string leafVal { get; set; }

        /// <summary>
        /// Gets or sets Parameter VLAN Name.
        /// </summary>
        public string nameVal { get; set; }

        /// <summary>
        /// Gets or sets Parameter GOOSE Destination Tag.
        /// </summary>
        public string tagVal { get; set; }
        #endregion
    }
}
