/*
 * Holds an IP and a port, both as text, plus a device address byte.
 */
namespace Protocol
{
	public class TCPSetting
	{        
        #region  Property
            public string IP { get; set; }
            public string Port { get; set; }
            public byte DeviceAdress { get; set; }
        #endregion
        
        public TCPSetting()
		{
		}
	}
}
