namespace Protocol
{	public class COMSetting
	{
        #region  Property
            public string Port {get;set;}
            public int BaudRate { get; set; }
            public byte DeviceAddress { get; set; }

        #endregion
    }
}
