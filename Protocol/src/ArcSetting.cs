/*
 * Holds five settable values with no logic: a type byte, start and stop addresses, a count and a
 * reply count.
 */
namespace Protocol
{
	public class ArcSetting
	{
        #region  Property
            public byte ArcType { get; set; }
            public uint ArcStartAddress { get; set; }
            public uint ArcStopAddress { get; set; }
            public ushort ArcCount { get; set; }
            public byte ReplyCount { get; set; }
        #endregion

		public ArcSetting()
		{
		}
	}
}
