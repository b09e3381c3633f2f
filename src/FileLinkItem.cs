/*
 * Holds a src and value string pair that XML serialization writes as attributes.
 */
using System;
using System.Xml.Serialization;

namespace OutlookAddinFromAPI
{
    public class FileLinkItem
    {
        [XmlAttribute()]
        public String src;
        [XmlAttribute()]
        public String value;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances.
        /// </summary>
        public FileLinkItem()
        {

        }
    }
}
