/*
 * Interprets a 16-bit device type word as bit fields: bits 0–1 are the output option, bits 2–3 the
 * analog input, bit 4 the three-channel flag, bit 7 the card option, bits 8–11 the communication
 * type, and the top four bits the device family. Each string method decodes one field and logs
 * through the class's log4net logger when it finds an unknown code. ToString goes through
 * DeviceTypeConverter instead, which formats the whole word.
 */
using System;
using System.ComponentModel;
using log4net;

namespace QUADETOR.Types
{
    [Description("Expand to see the property types.")]
    [TypeConverter(typeof(DeviceTypeConverter))]
    public class DeviceType
    {
        protected static readonly ILog log = LogManager.GetLogger(typeof(DeviceType));

        public const UInt16 SMP = 0x4000;
        public const UInt16 SMPQ = 0x6000;
        public const UInt16 SMV = 0x3000;

        public const UInt16 COMMNONE = 0x0000;
        public const UInt16 RS485 = 0x0100;
        public const UInt16 ETHERNET = 0x0300;	/* Ethernet interface */
	    public const UInt16 WIFI = 0x0400;	/* external WiFi module over RS232 */
	    public const UInt16 RS232 = 0x0600;	/* external Modem module over RS232 */
	    public const UInt16 CAN = 0x0700;		/* CAN interface */

        public const UInt16 OUTPUT_NONE = 0x0; /* none S0,S1 (U - ), without output modules */        
        public const UInt16 OUTPUT_RR = 0x1; /* RR (RS485+RS232) */
        public const UInt16 OUTPUT_II = 0x2; /* II (CAN) */
        public const UInt16 OUTPUT_RI = 0x3; /* RI (RS232+CAN) */

        public const UInt16 NOINPUT = 0x00;	/* none S0 (U - ), [tags PA_TYPE_SMV, PA_TYPE_SMP], analog input modules */
        public const UInt16 ANALOG = 0x08;	/* A */
        public const UInt16 TEMPERATURE = 0x0C;	/* T */

        private UInt16 _deviceType;
        public DeviceType()
        {
        }
        public UInt16 deviceType
        {
            get { return _deviceType; }
            set { _deviceType = value; }
        }

        public DeviceType(UInt16 type)
        {
            _deviceType = type;
        }

        /// <summary>
        /// Masking with 0x3 yields 0 to 3, which matches the four OUTPUT_ constants.
        /// </summary>
        public UInt16 OutputOption
        {
            get
            {
                return (UInt16)(deviceType & 0x3);
            }
        }

        /// <summary>
        /// Returns true unless the three channel bit (0x0010) is set.
        /// </summary>
        public bool is4f
        {
            get { return (_deviceType & 0x0010) == 0; }
        }


        public bool isSMPQ
        {
            // This is a mask test, so any word with both 0x4000 and 0x2000 set counts as SMPQ;
            // 0x7000 is one example.
            get { return ((deviceType & SMPQ) == SMPQ); }
        }

        /// <returns> String of communication type or "" if none.</returns>
        public string CommTypeString()
        {
            // Values in the 0x0F00 field that have no constant here, such as 0x0200 or 0x0500, are
            // logged and give "".
            switch (commType)
            {
                case COMMNONE:
                    return "";
                case RS485:
                    return "485";
                case ETHERNET:
                    return "Ethernet";
                case WIFI:
                    return "WiFi";
                case RS232:
                    return "232";
                case CAN:
                    return "CAN";
            }
           log.Error("Unknown device type (comm option):" + _deviceType);
            return "";
        }
        public UInt16 commType
        {
            get
            {
                return (UInt16)(_deviceType & 0x0F00);
            }
        }
        public string DeviceDescription()
        {
            // Joins name, channels, output and communication; for example, 0x4101 gives "SMP44 RR
            // 485". The analog input and card option are not included.
            return DeviceNameString() + DeviceChannelsString() + " " + OutputTypeString() + " " + CommTypeString();
        }
        public string DeviceChannelsString()
        {
            if( (_deviceType & 0x0010) > 0)
            {
                return "33";
            }
            return "44";

        }
        public string DeviceNameString()
        {
            // SMPQ is tested first because 0x6000 also contains the SMP bit; in the other order,
            // 0x6000 would give "SMP".
            if ((_deviceType & SMPQ) == SMPQ)
            {
                return "SMPQ";
            }
            else if ((_deviceType & SMP) == SMP)
            {
                return "SMP";
            }
            else if ((_deviceType & SMV) == SMV)
            {
                return "SMPV";
            }
            else
            {
                log.Error("Unknown Type: Name: " + _deviceType);
                return "";
            }
        }
        public string CardOptionString()
        {

            if ((_deviceType & 0x0080) == 0x0080)
            {
                return "SD";
            }
            return "";
        }
        /// <summary>
        /// Returns A, T or "" if no analog input
        /// </summary>
        public string AnalogInputString()
        {
            // A field value of 0x04 has no constant, so it is logged and gives "".
            switch(_deviceType & 0x000C)
            {
                case NOINPUT:
                    return "";
                case ANALOG:
                    return "A";
                case TEMPERATURE:
                    return "T";
            }
            log.Error("Unsupported device type: Analog: " + _deviceType);
            return "";
        }
        public string OutputTypeString()
        {
            switch (OutputOption)
            {
                case OUTPUT_NONE:
                    return "";
                case OUTPUT_RR:
                    return "RR";
                case OUTPUT_II:
                    return "II";
                case OUTPUT_RI:
                    return "RI";
            }
            log.Error("Unknown device type: Out: " + _deviceType);
            return "";
        }

        public override string ToString()
        {
            // The text comes from DeviceTypeConverter and can differ from DeviceDescription; for
            // example, it adds the analog input and an SDCard suffix.
            DeviceTypeConverter dtc = new QUADETOR.Types.DeviceTypeConverter();
            return dtc.ConvertToString(this);            
        }

    }
}
