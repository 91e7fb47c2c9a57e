// Stand-in for SerialNET.License of the commercial SerialNET component: holds the key the caller
// sets. The component's own licensing is the vendor's, not this product's, and is not stood in.
namespace SerialNET
{
    public class License
    {
        public string LicenseKey { get; set; }
    }
}
