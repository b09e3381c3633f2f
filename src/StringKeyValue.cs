using System.Xml.Serialization;

namespace OutlookAddinFromAPI
{
    /// <summary>
    /// One entry of the saved-password store, serialized as an array under a "data" root.
    /// </summary>
    [XmlRoot(ElementName = "data")]
    public class StringKeyValue
    {
        public string id;
        public string value;
    }
}
