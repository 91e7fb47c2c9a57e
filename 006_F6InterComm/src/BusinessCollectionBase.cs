/*
 * Base for the typed collections in the object tree; the post-deserialization walk recognizes it
 * and visits its items.
 */
namespace F6InterComm
{
    using System;
    using System.Collections;
    using System.Security.Permissions;

    public class BusinessCollectionBase : CollectionBase
    {
        /// <summary>
        /// Appends items in enumeration order; null input throws instead of adding nothing.
        /// </summary>
        protected void
        AddRange(
                CollectionBase items)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            foreach (object oItem in items)
            {
                this.List.Add(oItem);
            }
        }
    }
}
