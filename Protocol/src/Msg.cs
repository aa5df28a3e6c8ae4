/*
 * Serializes as a Message element; head and body are created on construction, so neither starts
 * null.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Protocol
{
    [XmlRoot("Message")]
    public class Msg
    {
        [XmlElement("MessageHead")]
        public MsgHead hd = new MsgHead();
        [XmlElement("MessageBody")]
        public MsgBody bd = new MsgBody();
    }
}
