using System;
using System.Xml.Serialization;

namespace GalviDex.Platform.Portals.XMLNodes
{
    //helper class for LocalImport.Portal.xml, which defines portal instance.
    //Has only constructor and accessors
    [System.Serializable()] 
    public class Header
    {
        [XmlElement("id")]
        public int Id { get; set; }
        [XmlElement("name")]
        public string Name { get; set; }
        [XmlElement("version")]
        public decimal Version { get; set; }
        [XmlElement("date")]
        public DateTime Date { get; set; }
        [XmlElement("type")]//uses System.Enum Type 'Specific, CompleteData, Local' as a TypeString
        public string TypeString { get; set; }
        [XmlElement("file")]
        public string FileName { get; set; }
        [XmlElement("pic")]
        public string PicName { get; set; }
        [XmlElement("local")]
        public bool LocalOption { get; set; }
    }

    [System.Serializable()]
    [XmlRoot("root")]
    public class Root
    {
        [XmlElement("header")]
        public Header HeaderXml { get; set; }
        [XmlElement("local")]
        public Local LocalXml { get; set; }

        public Root() { }
    }
}
