/*
 * Holds product name, major and minor version, country and highest supported QBXML version, all as
 * strings.
 */
namespace SOLRENEX.PELTALIN.Client.Business.BL
{
    public class QbProductInfo
    {
        public string ProductName { get; set; }

        public string MajorVersion { get; set; }

        public string MinorVersion { get; set; }

        public string Country { get; set; }

        public string MaxSupportedQBXMLVersion { get; set; }
    }
}
