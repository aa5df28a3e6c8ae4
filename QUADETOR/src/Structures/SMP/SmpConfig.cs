/*
 * Holds the device configuration block as typed properties and converts it to and from a fixed
 * 44-byte ByteArray. fromByteArray checks the length and then reads every field in wire order,
 * with 16- and 32-bit values read big-endian, assigning each one through its property setter.
 * toByteArray allocates 44 bytes and appends the same fields in the same order. Each setter goes
 * through XPO's SetPropertyValue, and Category attributes group the properties in a property grid.
 * The wire order is set by the two conversion methods, not by the order the fields are declared
 * in.
 */
using QUADETOR.Communication;
using DevExpress.Xpo;
using System;
using System.ComponentModel;

namespace QUADETOR.Structures.SMP
{
    [NonPersistent]
    public class SmpConfig : QuadetorStructure
    {
        #region values

        /// <summary>
        /// Backing fields. Their declaration order differs from the wire order: DisplayManner comes
        /// before DisplayResolution on the wire, and PmaxWindowType follows PQS_WindowType.
        /// </summary>
        byte _DeviceAddr;
        byte _RemoteBaudRate;
        byte _Protocol;
        uint _IPAddress;
        uint _NETMask;
        uint _Gateway;
        ushort _QUADETOR_Port;
        ushort _ModBus_Port;
        ushort _Web_Port;
        byte _DisplayResolution;
        byte _DisplayManner;
        byte _Language;
        byte _Lock;
        ushort _AdminPassword;
        byte _Lcd_TimeZone;
        byte _Lcd_SummerTime;
        byte _Lcd_Synchronization;
        byte _UI_WidowType;
        byte _PQS_WindowType;
        byte _UI_WindowLength;
        byte _PQS_WindowLength;
        byte _UI_AutoErase;
        byte _PQS_AutoErase;
        byte _FlickerTshort;
        ushort _FlickerTlong;
        ushort _FlickerOffset;
        ushort _PmaxWindowLength;
        byte _PmaxWindowType;
        


        #endregion values


        /// <summary>
        /// The block size in bytes is 3 single bytes, 3 four-byte values (12), 3 ports (6), 4
        /// display bytes, AdminPassword (2), 3 time bytes, 3 window types, 2 window lengths,
        /// PmaxWindowLength (2), 3 bytes, and FlickerTlong plus FlickerOffset (4). That gives
        /// 3+12+6+4+2+3+3+2+2+3+4 = 44. This value must change together with both conversion
        /// methods.
        /// </summary>
        public static ushort GetLength()
        {
            return 44;
        }

        /// <summary>
        /// Protected, as is the parameterless constructor, so code outside subclasses must build an
        /// instance from a ByteArray.
        /// </summary>
        protected SmpConfig (Session session) : base(session)
        { }

        protected SmpConfig()
            : base()
        {
        }

        /// <summary>
        /// Parses at once and throws InvalidStructureException if the array is not exactly 44
        /// bytes.
        /// </summary>
        public SmpConfig(ByteArray structure)
        {
            fromByteArray(structure);
        }

        /// <summary>
        /// Same as the constructor above, but bound to an XPO session first.
        /// </summary>
        public SmpConfig(ByteArray structure, Session session)
            : base(session)
        {
            fromByteArray(structure);
        }

        /// <summary>
        /// Reads the whole block starting at offset 0. Values go through the setters, so each one
        /// passes SetPropertyValue.
        /// </summary>
        public override void fromByteArray(ByteArray structure)
        {
            // Rejects any length other than GetLength(), longer as well as shorter, after logging
            // the bytes as hex at Debug level.
            if (structure.bytes.Length != GetLength())
            {
                log.Debug("Invalid structure " + structure.toHexString());
                throw new InvalidStructureException("Not enough bytes in the provided structure");
            }

            // Resets the cursor so parsing does not depend on where an earlier reader left it.
            structure.counter = 0;
            this.DeviceAddr = structure.read_u8();
            this.RemoteBaudRate = structure.read_u8();
            this.Protocol = structure.read_u8();
            // Each 32-bit value is big-endian, so the first wire byte is the most significant;
            // bytes 0A 00 00 01 give 0x0A000001. The three values occupy offsets 3 to 14.
            this.IPAddress = structure.read_u32_BE();
            this.NETMask = structure.read_u32_BE();
            this.Gateway = structure.read_u32_BE();
            this.QUADETOR_Port = structure.read_u16_BE();
            this.ModBus_Port = structure.read_u16_BE();
            this.Web_Port = structure.read_u16_BE();
            // DisplayManner is at offset 21 and DisplayResolution at 22; toByteArray must keep
            // this same order.
            this.DisplayManner = structure.read_u8();
            this.DisplayResolution = structure.read_u8();
            this.Language = structure.read_u8();
            this.Lock = structure.read_u8();
            // AdminPassword sits between Lock and the time bytes, at offsets 25 and 26.
            this.AdminPassword = structure.read_u16_BE();
            this.TimeZone = structure.read_u8();
            this.SummerTime = structure.read_u8();
            this.Synchronization = structure.read_u8();
            this.UI_WidowType = structure.read_u8();
            this.PQS_WindowType = structure.read_u8();
            // PmaxWindowType is read with the other window types at offset 32. PmaxWindowLength is
            // 16-bit at offsets 35 and 36, after the one-byte UI and PQS lengths.
            this.PmaxWindowType = structure.read_u8();
            this.UI_WindowLength = structure.read_u8();
            this.PQS_WindowLength = structure.read_u8();
            this.PmaxWindowLength = structure.read_u16_BE();
            this.UI_AutoErase = structure.read_u8();
            this.PQS_AutoErase = structure.read_u8();
            this.FlickerTshort = structure.read_u8();
            // The last two values occupy offsets 40 to 43, ending exactly at byte 44.
            this.FlickerTlong = structure.read_u16_BE();
            this.FlickerOffset = structure.read_u16_BE();

            //for writing back
            structure.counter = 4;
            // On return the cursor is left at offset 1, not at the end of the block.
            structure.counter = 1;
        }

        /// <summary>
        /// Builds a fresh 44-byte array and appends each property in exactly the order
        /// fromByteArray reads them, so the two methods mirror each other field for field.
        /// </summary>
        public override ByteArray toByteArray()
        {
            ByteArray structure = new ByteArray(SmpConfig.GetLength());
            // Appending starts at offset 0.
            structure.counter = 0;

            structure.append_u8(this.DeviceAddr);
            structure.append_u8(this.RemoteBaudRate);
            structure.append_u8(this.Protocol);
            structure.append_u32_BE(this.IPAddress);
            structure.append_u32_BE(this.NETMask);
            structure.append_u32_BE(this.Gateway);
            structure.append_u16_BE(this.QUADETOR_Port);
            structure.append_u16_BE(this.ModBus_Port);
            structure.append_u16_BE(this.Web_Port);
            structure.append_u8(this.DisplayManner);
            structure.append_u8(this.DisplayResolution);
            structure.append_u8(this.Language);
            structure.append_u8(this.Lock);
            structure.append_u16_BE(this.AdminPassword);
            structure.append_u8(this.TimeZone);
            structure.append_u8(this.SummerTime);
            structure.append_u8(this.Synchronization);
            structure.append_u8(this.UI_WidowType);
            structure.append_u8(this.PQS_WindowType);
            structure.append_u8(this.PmaxWindowType);
            structure.append_u8(this.UI_WindowLength);
            structure.append_u8(this.PQS_WindowLength);
            structure.append_u16_BE(this.PmaxWindowLength);
            structure.append_u8(this.UI_AutoErase);
            structure.append_u8(this.PQS_AutoErase);
            structure.append_u8(this.FlickerTshort);
            structure.append_u16_BE(this.FlickerTlong);
            structure.append_u16_BE(this.FlickerOffset);

            //for displaying
            structure.counter = 4;
            // The returned array's cursor is left at offset 1, as fromByteArray leaves it.
            structure.counter = 1;

            return structure;
        }

        #region xmlserialization

        #region communication options

        #region devaddr
        /// <summary>
        /// Setters call XPO's SetPropertyValue, which stores the value and raises change
        /// notification under the name passed in.
        /// </summary>
        [Category("Communication Options")]
        public byte DeviceAddr
        {
            get { return _DeviceAddr; }
            set
            {
                SetPropertyValue("DeviceAddr", ref _DeviceAddr, value);
            }
        }
        #endregion
        #region baudrate

        [Category("Communication Options")]
        public byte RemoteBaudRate
        {
            get { return _RemoteBaudRate; }
            set { SetPropertyValue("RemoteBaudRate", ref _RemoteBaudRate, value); }
        }
        #endregion

        #region protocol

        [Category("Communication Options")]
        public byte Protocol
        {
            get { return _Protocol; }
            set { SetPropertyValue("Protocol", ref _Protocol, value); }
        }
        #endregion

        #region IPAddress

        /// <summary>
        /// Big-endian 32-bit value taken from offsets 3 to 6.
        /// </summary>
        [Category("Communication Options")]
        public uint IPAddress
        {
            get { return _IPAddress; }
            set { SetPropertyValue("IPAddress", ref _IPAddress, value); }
        }
        #endregion

        #region NetMASK

        [Category("Communication Options")]
        public uint NETMask
        {
            get { return _NETMask; }
            set { SetPropertyValue ("NETMask", ref _NETMask, value); }
        }
        #endregion

        #region Gateway

        [Category("Communication Options")]
        public uint Gateway
        {
            get { return _Gateway; }
            set { SetPropertyValue ("Gateway", ref _Gateway, value); }
        }
        #endregion

        #region Ports

        /// <summary>
        /// Three 16-bit ports at offsets 15 to 20, in the order QUADETOR_Port, ModBus_Port,
        /// Web_Port.
        /// </summary>
        [Category("Communication Options")]
        public ushort QUADETOR_Port
        {
            get { return _QUADETOR_Port; }
            set { SetPropertyValue ("QUADETOR_Port", ref _QUADETOR_Port, value); }
        }

        [Category("Communication Options")]
        public ushort ModBus_Port
        {
            get { return _ModBus_Port; }
            set { SetPropertyValue ("ModBusPort", ref _ModBus_Port, value); }
        }

        [Category("Communication Options")]
        public ushort Web_Port
        {
            get { return _Web_Port; }
            set { SetPropertyValue ("Web_Port", ref _Web_Port, value); }
        }
        #endregion


        #endregion communication options

        #region display options
        /// <summary>
        /// Display options occupy offsets 21 to 26. This property is the second byte on the wire,
        /// at 22.
        /// </summary>
        [Category("Display Options")]
        public byte DisplayResolution
        {
            get { return _DisplayResolution; }
            set
            {
                SetPropertyValue("DisplayResolution", ref _DisplayResolution, value);
            }
        }

        [Category("Display Options")]
        public byte DisplayManner
        {
            get { return _DisplayManner; }
            set { SetPropertyValue ("DisplayManner", ref _DisplayManner, value); }
        }

        [Category("Display Options")]
        public byte Language
        {
            get { return _Language; }
            set { SetPropertyValue("Language", ref _Language, value); }
        }

        [Category("Display Options")]
        public byte Lock
        {
            get { return this._Lock; }
            set { SetPropertyValue("Lock", ref _Lock, value); }
        }

        [Category("Display Options")]
        public ushort AdminPassword
        {
            get { return _AdminPassword; }
            set { SetPropertyValue("AdminPassword", ref _AdminPassword, value); }
        }
        #endregion display options

        #region local time options
        /// <summary>
        /// These three properties are backed by the _Lcd_ fields and sit at offsets 27, 28 and 29.
        /// </summary>
        [Category("Local Time Options")]
        public byte TimeZone
        {
            get { return _Lcd_TimeZone; }
            set { SetPropertyValue("TimeZone", ref _Lcd_TimeZone, value);  }
        }

        [Category("Local Time Options")]
        public byte SummerTime
        {
            get { return _Lcd_SummerTime; }
            set { SetPropertyValue("SummerTime", ref _Lcd_SummerTime, value);  }
        }

        [Category("Local Time Options")]
        public byte Synchronization
        {
            get { return _Lcd_Synchronization; }
            set { SetPropertyValue("Synchronization", ref _Lcd_Synchronization, value);  }
        }
        #endregion

        #region Averageing Options

        /// <summary>
        /// Window types are at offsets 30 and 31, with PmaxWindowType at 32; the UI and PQS lengths
        /// follow at 33 and 34.
        /// </summary>
        [Category("Averageing Options")]
        public byte UI_WidowType
        {
            get { return _UI_WidowType; }
            set { SetPropertyValue("UI_WindowType", ref _UI_WidowType, value);   }
        }

        [Category("Averageing Options")]
        public byte PQS_WindowType
        {
            get { return _PQS_WindowType; }
            set { SetPropertyValue("PQS_WindowType", ref _PQS_WindowType, value); }
        }

        [Category("Averageing Options")]
        public byte UI_WindowLength
        {
            get { return _UI_WindowLength; }
            set { SetPropertyValue("UI_WindowLength", ref _UI_WindowLength, value); }
        }

        [Category("Averageing Options")]
        public byte PQS_WindowLength
        {
            get { return _PQS_WindowLength; }
            set { SetPropertyValue("PQS_WindowLength", ref _PQS_WindowLength, value); }
        }

        [Category("Averageing Options")]
        public byte UI_AutoErase
        {
            get { return _UI_AutoErase; }
            set { SetPropertyValue("UI_AutoErase", ref _UI_AutoErase, value);  }
        }

        [Category("Averageing Options")]
        public byte PQS_AutoErase
        {
            get { return _PQS_AutoErase; }
            set { SetPropertyValue("PQS_AutoErase", ref _PQS_AutoErase, value);  }
        }

        /// <summary>
        /// FlickerTshort is one byte at offset 39; FlickerTlong and FlickerOffset are 16-bit at 40
        /// to 41 and 42 to 43.
        /// </summary>
        [Category("Averageing Options")]
        public byte FlickerTshort
        {
            get { return _FlickerTshort; }
            set { SetPropertyValue ("FlickerTshort", ref _FlickerTshort, value); }
        }

        [Category("Averageing Options")]
        public ushort FlickerTlong
        {
            get { return _FlickerTlong; }
            set { SetPropertyValue("FlickerTlong", ref _FlickerTlong, value);  }
        }

        [Category("Averageing Options")]
        public ushort FlickerOffset
        {
            get { return this._FlickerOffset; }
            set { SetPropertyValue("FlickerOffset", ref _FlickerOffset, value);  }
        }

        /// <summary>
        /// Declared near the end but stored mid-block, at offsets 35 and 36.
        /// </summary>
        [Category("Averageing Options")]
        public ushort PmaxWindowLength
        {
            get { return _PmaxWindowLength; }
            set { SetPropertyValue("PmaxWindowLength", ref _PmaxWindowLength, value);  }
        }

        /// <summary>
        /// Declared last but written third among the window types, at offset 32.
        /// </summary>
        [Category("Averageing Options")]
        public byte PmaxWindowType
        {
            get { return _PmaxWindowType; }
            set { SetPropertyValue("PmaxWindowType", ref _PmaxWindowType, value);  }
        }

        #endregion

        #endregion
    }
}
