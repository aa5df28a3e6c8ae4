/*
 * Holds serial-port connection parameters as plain settable properties, using the System.IO.Ports
 * Parity and StopBits enums.
 */
using System.IO.Ports;

namespace Protocol
{	public class COMSetting
	{
        #region  Property
            public string Port {get;set;}
            public int BaudRate { get; set; }
            /// <summary>
            /// Being a byte, the address is limited to 0–255.
            /// </summary>
            public byte DeviceAddress { get; set; }
            public Parity Parity { get; set; }
            public int DataBits { get; set; }
            public StopBits StopBits { get; set; }

        #endregion
    }
}
