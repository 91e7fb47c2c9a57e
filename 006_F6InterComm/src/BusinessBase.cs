/*
 * Base for objects in a tree read from XML. Each object gets a fresh Guid, which the serializer
 * can overwrite from the guid attribute. Subclasses list their child objects through Children,
 * usually built with AddChildren. A call to PostProcessDeserialization on the root then walks the
 * tree depth first, setting each object's parent and descending into children that are objects of
 * this base or collections of them.
 */
namespace F6InterComm
{
    using System;

    using System.Xml.Serialization;

    public class BusinessBase : ICloneable
    {
        /// <summary>
        /// Set by PostProcessDeserialization and cast to a concrete type by subclass properties
        /// such as ParentTest.
        /// </summary>
        protected object _Parent;

        protected Guid _Id = Guid.NewGuid();
        
        [XmlAttribute("guid")]
        public Guid Id
        {
            get
            {
                return _Id;
            }
            set
            {
                _Id = value;
            }
        }

        /// <summary>
        /// Null means no children; overrides chain onto base.Children with AddChildren.
        /// </summary>
        public virtual object[] Children
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// When the old list is null, the params array itself is returned unchanged. Otherwise the
        /// result is old children then new ones: old {a} and new {b, c} give {a, b, c}.
        /// </summary>
        protected object[] AddChildren(object[] aoOldChildren, params object[] aoNewChildren)
        {
            if (aoOldChildren == null)
            {
                return aoNewChildren;
            }

            object[] aoToReturn = new object[aoOldChildren.Length + aoNewChildren.Length];
            Array.Copy(aoOldChildren, aoToReturn, aoOldChildren.Length);
            Array.Copy(aoNewChildren, 0, aoToReturn, aoOldChildren.Length, aoNewChildren.Length);

            return aoToReturn;
        }
        
        public virtual void PostProcessDeserialization(
            BusinessBase oRoot,
            BusinessBase oParent)
        {
            // The parent is linked before recursing. Items inside a collection get this object as
            // their parent, not the collection.
            _Parent = oParent;

            if (Children != null)
            {
                // Go through each child making a call to it if it just a ,
                // BusinessBase, othwerwise call each item in the BusinessCollectionBase.
                foreach (object oChild in Children)
                {
                    if (oChild is BusinessCollectionBase)
                    {
                        foreach (BusinessBase oChildBase in
                                     (BusinessCollectionBase) oChild)
                        {
                            oChildBase.PostProcessDeserialization(
                                oRoot,
                                this);
                        }
                    }
                    else if (oChild is BusinessBase)
                    {
                        ((BusinessBase) oChild).PostProcessDeserialization(
                            oRoot,
                            this);
                    }
                }
            }
        }

        /// <summary>
        /// Shallow copy: the clone keeps the same Id and shares _Parent and any referenced objects.
        /// </summary>
        public virtual object Clone()
        {
            return MemberwiseClone();
        }
    }
}
