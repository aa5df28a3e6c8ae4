/*
 * Header values mapped to XML element names. ProtVer is a public field preset to "1.0", while
 * msgID and Device default to zero.
 */
using System.Xml.Serialization;

namespace Protocol
{
    public class MsgHead
    {
        [XmlElement("ClientAddress")]
		public string ClAddr { get; set; }
		[XmlElement("ClientQName")]
		public string Qname { get; set; }
		[XmlElement("ServiceAddress")]
		public string SvAddr { get; set; }
        [XmlElement("MsgID")]
		public int msgID { get; set; }
        [XmlElement("Request")]
        public string Req { get; set; }
        [XmlElement("Device")]
        public int  Device { get; set; }
        [XmlElement("ProtocolVersion")]
		public string ProtVer="1.0";
    }
}
