using QUADETOR.Types;

namespace QUADETOR.GUILib
{
    /// <summary>
    /// Names of the output option codes (DeviceType.OutputOption, the two low bits of the device
    /// type) as the output panel shows them.
    /// </summary>
    public static class SmpDeviceType
    {
        public static class E_OUTPUT_OPTION
        {
            public const ushort NONE = DeviceType.OUTPUT_NONE;
            public const ushort RELAY_RELAY = DeviceType.OUTPUT_RR;
            /// <summary>Two impulse outputs (II).</summary>
            public const ushort RELAY_IMP = DeviceType.OUTPUT_II;
            /// <summary>One relay and one impulse output (RI).</summary>
            public const ushort REL_OUT_IMP_OUT = DeviceType.OUTPUT_RI;
        }
    }
}
