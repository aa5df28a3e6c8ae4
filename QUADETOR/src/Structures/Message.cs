/*
 * Holds the one-byte command codes used by the device message frames, and the abstract base that
 * every frame type derives from. MessageQuadetorShort puts one of these codes at byte 2 of each
 * request it builds, either by name or as a raw value.
 */
namespace QUADETOR.Structures
{
    /// <summary>
    /// Base for a frame that lives in a window of a byte array; the array and the start and stop
    /// bounds are passed on unchanged to ByteArray. Derived types add access to the fields and say
    /// whether a frame is a reply.
    /// </summary>
    public abstract class Message : ByteArray
    {
        /// <summary>
        /// Command codes written into the type byte of a frame. They are static readonly fields
        /// rather than const, so they are read at run time and cannot be used as case labels in a
        /// switch.
        /// </summary>
        public static readonly byte SmpMessageCmReset = 0x00;
        public static readonly byte SmpMessageCmIdentify = 0x01;
        public static readonly byte SmpMessageCmSetRTC = 0x10;
        public static readonly byte SmpMessageCmGetRTC = 0x11;
        public static readonly byte SmpMessageCmAdjustTime = 0x12;
        public static readonly byte SmpMessageCmGetStatus = 0x14;
        public static readonly byte SmpMessageCmGetRecord = 0x16;
        public static readonly byte SmpMessageCmClrStatus = 0x18;
        public static readonly byte SmpMessageCmSetConstants = 0x1A;
        public static readonly byte SmpMessageCmGetConstants = 0x1B;
        public static readonly byte SmpMessageCmSetNotebook = 0x20;
        public static readonly byte SmpMessageCmGetNotebook = 0x1F;
        public static readonly byte SmpMessageCmSetArcConfig = 0x23;
        public static readonly byte SmpMessageCmGetInstallConfig = 0x26;
        public static readonly byte SmpMessageCmSetInstallConfig = 0x27;
        public static readonly byte SmpMessageCmGetModemInitString = 0x28;
        public static readonly byte SmpMessageCmSetModemInitString = 0x29;
        public static readonly byte SmpMessageCmGetOutputDeviceConfig = 0x30;
        public static readonly byte SmpMessageCmSetOutputDeviceConfig = 0x31;
        public static readonly byte SmpMessageCmGetElmerTarif = 0x32;
        public static readonly byte SmpMessageCmSetElmerTarif = 0x33;
        public static readonly byte SmpMessageCmGetElmer = 0x34;
        public static readonly byte SmpMessageCmClrElmer = 0x35;
        public static readonly byte SmpMessageCmGetProfileStatus = 0x36;
        public static readonly byte SmpMessageCmSetSProfileTime = 0x37;
        public static readonly byte SmpMessageCmClrMProfile = 0x38;
        public static readonly byte SmpMessageCmGetAllActData = 0x3A;
        public static readonly byte SmpMessageCmGetGPRSServerURL = 0x3C;
        public static readonly byte SmpMessageCmSetGPRSServerURL = 0x3D;
        public static readonly byte SmpMessageCmInfo = 0x46;
        public static readonly byte SmpMessageCmGetConfig = 0x4E;
        public static readonly byte SmpMessageCmSetConfig = 0x4F;
        public static readonly byte SmpMessageCmGetPQSettings = 0x52;
        public static readonly byte SmpMessageCmSetPQSettings = 0x53;
        public static readonly byte SmpMessageCmGetDisplay = 0x47;
        public Message(byte[] bytes, ushort start, ushort stop) : base(bytes, start, stop) { }
        /// <summary>
        /// Lets a caller tell a reply from a request. MessageQuadetorShort throws
        /// NotSupportedException here, so call this only on types that override it with a real
        /// answer.
        /// </summary>
        public abstract bool isAnswer();
    }
}
