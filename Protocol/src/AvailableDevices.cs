/*
 * Describes one device for XML: its identifying number, identify data, and TCP and COM settings.
 * The XmlElement attributes give the short-named fields their longer element names.
 */
using System.Xml.Serialization;
using QUADETOR.Structures.SMP;

namespace Protocol
{
     public class AvailableDevices
    {
        [XmlElement("DevIdentNumber")]
        public int DevIdentNmbr;
        [XmlElement("Identify")]
        public SmpIdentify Identify;
        [XmlElement("TCPSetting")]
        public TCPSetting TCPSett;
        [XmlElement("COMSetting")]
        public COMSetting COMSett;

        public AvailableDevices(){}
        /// <summary>
        /// Stores the given references as they are, with no checks, so any of them can be null.
        /// </summary>
        public AvailableDevices(int DevIdentNumber, SmpIdentify SmpIdentify, TCPSetting TCPSetting, COMSetting COMSetting)
        {
        DevIdentNmbr = DevIdentNumber;
        Identify = SmpIdentify;
        TCPSett = TCPSetting;
        COMSett = COMSetting;
            
        }      
     }
}
