/*
 * Turns enum values into display text looked up from an ILocalizedStringProvider, either one value
 * at a time or as a list of value/text pairs for binding. Lookup keys are built as
 * "EnumTypeName_ValueName", with "_Variant" appended when a variant is given. A missing variant
 * key falls back to the plain key, and a missing plain key falls back to the value's ToString().
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace F6InterComm
{
    public class EnumLocalizer
    {
        /// <summary>
        /// Set once by the constructor and used for every lookup, so a null provider makes each
        /// lookup throw.
        /// </summary>
        protected ILocalizedStringProvider m_oProvider = null;

        public EnumLocalizer(ILocalizedStringProvider oProvider)
        {
            m_oProvider = oProvider;
        }

        /// <summary>
        /// Builds one EnumListElement per value, in the order Enum.GetValues returns them. Example:
        /// for ERotation.Reverse with variant "Short" it tries "ERotation_Reverse_Short", then
        /// "ERotation_Reverse", and finally shows "Reverse".
        /// </summary>
        protected ArrayList MakeDataSource(Type oEnum, string sVariant)
        {
            string sEnumName = oEnum.Name;

            ArrayList oDataSource = new ArrayList();

            string sVariantSuffix = (sVariant == null) ? String.Empty : "_" + sVariant;

            foreach (Object oValue in Enum.GetValues(oEnum))
            {
                string sName = String.Format("{0}_{1}{2}", sEnumName, Enum.GetName(oEnum, oValue), sVariantSuffix);

                string sText = m_oProvider.GetString(sName);

                if ((sText == null) && (sVariant != null))
                {
                    sName = String.Format("{0}_{1}", sEnumName, Enum.GetName(oEnum, oValue));
                    sText = m_oProvider.GetString(sName);
                }

                if (sText == null)
                    sText = oValue.ToString();

                EnumListElement oEnumElement = new EnumListElement(oValue, sText);

                oDataSource.Add(oEnumElement);
            }

            return oDataSource;
        }

        /// <summary>
        /// Removes the first element whose Value equals oValue and returns at once, so the list is
        /// never enumerated after it changes. Returns false when no element matches.
        /// </summary>
        protected bool Remove(object oDataSource, object oValue)
        {
            IList oList = oDataSource as ArrayList;

            foreach (EnumListElement oElement in oList)
            {
                if (oElement.Value.Equals(oValue))
                {
                    oList.Remove(oElement);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns -1 instead of a count when the data source is not an IList.
        /// </summary>
        protected int Count(object oDataSource)
        {
            IList oList = oDataSource as IList;

            return (oList != null) ? oList.Count : -1;
        }

        public string EnumString(Type oEnum, object oValue)
        {
            return EnumString(oEnum, oValue, null);
        }

        /// <summary>
        /// Applies the same key and fallback rules as MakeDataSource to a single value. A null
        /// variant skips the second lookup.
        /// </summary>
        public string EnumString(Type oEnum, object oValue, string sVariant)
        {
            string sEnumName = oEnum.Name;

            string sVariantSuffix = (sVariant == null) ? String.Empty : "_" + sVariant;

            string sName = String.Format("{0}_{1}{2}", sEnumName, Enum.GetName(oEnum, oValue), sVariantSuffix);

            string sText = m_oProvider.GetString(sName);

            if ((sText == null) && (sVariant != null))
            {
                sName = String.Format("{0}_{1}", sEnumName, Enum.GetName(oEnum, oValue));
                sText = m_oProvider.GetString(sName);
            }

            if (sText == null)
                sText = oValue.ToString();

            return sText;
        }
    }

    public class EnumListElement
    {
        private object m_oValue;
        private string m_sText;

        public EnumListElement(object oValue, string sText)
        {
            m_oValue = oValue;
            m_sText = sText;
        }

        public object Value
        {
            get { return m_oValue; }
        }

        public string Display
        {
            get { return m_sText; }
        }
    }
}
