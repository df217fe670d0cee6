using System.Xml.Serialization;

namespace LansaTra.Helpers
{
    /// <summary>
    /// The licence file, kept as XML in the program's common application data folder.
    /// </summary>
    [XmlRoot(ElementName = "LICENSE")]
    public class LicenseFile
    {
        [XmlElement("LICENSEE")]
        public string Licensee { get; set; }

        [XmlElement("CLIENTID")]
        public string ClientID { get; set; }

        [XmlElement("LICENSEKEY")]
        public string LicenseKey { get; set; }
    }
}
