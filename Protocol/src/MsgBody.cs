/*
 * Message payload: one property per kind of content, from device data and settings to a device
 * list and a free-text service message. Without XmlElement attributes, XmlSerializer names each
 * element after its property. Shown reference types such as ArcSetting, TCPSetting, the list and
 * the string start null, and XmlSerializer writes them only once set.
 */
using System.Collections.Generic;
using QUADETOR.Structures.SMP;
using QUADETOR.Structures;

namespace Protocol
{
    public class MsgBody
    {
        public SmpIdentify SmpIdentify { get; set; }
        public SmpConfig SmpConfig { get; set; }
        public SmpNotebook SmpNotebook { get; set; }
        public SmpStatus SmpStatus { get; set; }
        public SmpArchiveBase SmpArchiveBase { get; set; }
        public SmpActData SmpActData { get; set; }
        public SmpMsgCfgInt SmpMsgCfgInt {get;set;}
        public ArcSetting ArcSetting {get;set;}
        public COMSetting COMSetting {get;set;}
        public TCPSetting TCPSetting { get; set; }
        public List<AvailableDevices> ListAvailableDevices { get; set; }
        public AvailableDevices AvailableDevices { get; set; }
        public string ServiceMessage { get; set; }
        public SmpInfoTimes SmpInfoTimes { get; set; }
        public SmpElectricityMeterConfig SmpElectricityMeterConfig { get; set; }
       
    }
}
