/*
 * Builds the Server element of an SCL document for XML serialization under the SCL namespace, with
 * desc as an attribute and Authentication and LDevice as child elements. Construction with an IED
 * creates an empty Authentication element and then one LDevice element for each logical device the
 * IED enumerates, in enumeration order. The parameterless constructor, which XmlSerializer needs,
 * leaves all fields null.
 */
using System.Xml.Serialization;
using Obsaro.Class.SCL.SclGenerator.DataTemplate;
using Obsaro.Class.SCL.SclGenerator.SCL_Header;

namespace Obsaro.Class.SCL.SclGenerator.IEDDetails
{
    [XmlType(Namespace = "http://www.iec.ch/61850/2003/SCL")]
    public class ServerElem
    {
        #region Private Variables
        private string _desc;

        /// <summary>
        /// Has no public property, so it is not serialized; it is only read while the constructor
        /// builds the LDevice array.
        /// </summary>
        private IED _actIED;

        private AuthenticationElem _Authentication;
        private LDeviceElem[] _LDevice;


        #endregion

        #region Constructor
        public ServerElem()
        {

        }
        public ServerElem(string descr, IED actIED, DataTypeTemplate datatypeTemplate,GlobalVariables _GlobalVar)
        {
            _actIED = actIED;
            _desc = descr;

            CreateAuthenticationElem();
            // Must run after _actIED is assigned, because CreateLDeviceElem sizes and fills the
            // array from it.
            CreateLDeviceElem(datatypeTemplate,_GlobalVar);
        }

        #endregion

        #region Properties

        [XmlAttribute(DataType = "normalizedString")]
        public string desc
        {
            get { return _desc; }
            set { _desc = value; }
        }


        [XmlElement(IsNullable = false)]
        public AuthenticationElem Authentication
        {
            get { return _Authentication; }
            set { _Authentication = value; }
        }

        [XmlElement(IsNullable = false)]
        public LDeviceElem[] LDevice
        {
            get { return _LDevice; }
            set { _LDevice = value; }
        }
        #endregion

        #region Methods

        private void CreateAuthenticationElem()
        {
            _Authentication = new AuthenticationElem();
        }

        private void CreateLDeviceElem(DataTypeTemplate  datatypeTemplate,GlobalVariables _GlobalVar)
        {
            // The array length comes from Count, so the IED's enumeration is expected to yield
            // that many logical devices, each filling the next slot in order.
            _LDevice = new LDeviceElem[_actIED.Count];
            int index = 0;
            foreach (LogicalDevice device in _actIED)
            {
                _LDevice[index++] = new LDeviceElem(device, _actIED, datatypeTemplate, _GlobalVar);
            }
        }
        #endregion
    }
}
