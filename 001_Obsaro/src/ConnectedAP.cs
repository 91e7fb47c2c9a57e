namespace Obsaro
{
    /// <summary>
    /// Class to hold Connected AP information
    /// </summary>
    public class ConnectedAP
    {
        /// <summary>
        /// Property holds IED name information
        /// </summary>
        public string iedName { get; set; }

        /// <summary>
        /// Property holds AP name information
        /// </summary>
        public string apName { get; set; }
    }
}
