/*
 * Type converters that turn device words and bit masks into display text through the TypeConverter
 * API. Each ConvertTo handles the string case for its own type and passes everything else to
 * ExpandableObjectConverter. FlagsConverter maps bit i of a ushort to the i-th name in flagstr and
 * back. Its subclasses only swap the name list, and InputOutputConverter also replaces the text
 * format.
 */
using System;
using System.Data.SqlTypes;
using System.ComponentModel;

namespace QUADETOR.Types
{
    public class DeviceTypeConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Answers true for DeviceType itself; for string, the base reports the conversion as
            // supported.
            if (destinationType == typeof(DeviceType))
                return true;
            return base.CanConvertTo(context, destinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is DeviceType)
            {
                ushort val = ((DeviceType)value).deviceType;
                // The family nibble must match exactly, unlike DeviceType's mask tests, so 0x7000
                // adds no family name.
                string r = "";

                // general type
                if ((val & 0xF000) == 0x2000)
                    r += "SMU";
                else if ((val & 0xF000) == DeviceType.SMV)
                    r += "SMV";
                else if ((val & 0xF000) == DeviceType.SMP)
                    r += "SMP";
                else if ((val & 0xF000) == DeviceType.SMPQ)
                    r += "SMPQ";

                // 4 4 3 wire
                if ((val & 0x10) == 0x00)
                    r += "44 ";
                else
                    r += "33 ";

                // real, reactive
                switch (val & 0x3)
                {
                    case DeviceType.OUTPUT_NONE:
                        // This case adds nothing to r.
                        r = r ?? "";
                        break;
                    case DeviceType.OUTPUT_RR:
                        r += "RR ";
                        break;
                    case DeviceType.OUTPUT_II:
                        r += "II ";
                        break;
                    case DeviceType.OUTPUT_RI:
                        r += "RI ";
                        break;
                    default:
                        r += "Unrecognized ";
                        break;
                }

                // aux or traffic
                switch (val & 0xC)
                {
                    case DeviceType.NOINPUT:
                        r = r ?? "";
                        break;
                    case DeviceType.ANALOG:
                        r += "A ";
                        break;
                    case DeviceType.TEMPERATURE:
                        r += "T ";
                        break;
                    // An analog field of 0x4 has no constant and lands here.
                    default:
                        r += "Unrecognized ";
                        break;
                }
                switch (val & 0x0f00)
                {
                    case DeviceType.COMMNONE:
                        r = r ?? "";
                        break;
                    case DeviceType.RS485: r += "485"; break;
                    case 0x0200: r += "Profibus"; break;
                    case DeviceType.ETHERNET: r += "Ethernet"; break;
                    case DeviceType.WIFI: r += "WiFi"; break;
                    case 0x0500: r += "Bluetooth"; break;
                    case DeviceType.RS232: r += "232"; break;
                    case DeviceType.CAN: r += "CAN"; break;
                    // An unknown communication field returns just "Unrecognized" and drops the
                    // text built so far.
                    default:
                        return "Unrecognized";
                }
                // Example: 0x4389 gives "SMP44 RR A Ethernet SDCard".
                if ((val & 0x80) != 0)
                    r += " SDCard";
                return r;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    };

    public class PropsTypeConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(PropsType))
                return true;
            return base.CanConvertTo(context, destinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is PropsType)
            {
                ushort val = ((PropsType)value).propsType;
                // Only exact whole-word matches get a name, so a word with any extra bit set, such
                // as 0x0048, gives "Unrecognized".
                switch (val)
                {
                    case 0x0008: return "Pegas";
                    case 0x0010: return "PQT";
                    case 0x0020: return "Sydam";
                    case 0x0030: return "SM";
                    case 0x0040: return "Novar";
                    case 0x0050: return "M3/Spectra";
                    case 0x000c: return "Peggy";
                    case 0x0018: return "Simon";
                    case 0x0038: return "Hades";
                    default:
                        return "Unrecognized";
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

    }

    public class SmpArcConfigConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(QUADETOR.Structures.SMP.SmpArcConfig))
                return true;
            return base.CanConvertTo(context, destinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is QUADETOR.Structures.SMP.SmpArcConfig)
                return "SMP Arc Config";
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    public class SmuMaxValueArrayConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(SmuMaxValue))
                return true;
            return base.CanConvertTo(context, destinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is SmuMaxValue)
            {
                SmuMaxValue smv = (SmuMaxValue)value;
                // ToShortDateString and ToShortTimeString use the current thread culture, not the
                // culture argument.
                return smv.Time.ToShortDateString() + "/" + smv.Time.ToShortTimeString() + " " + smv.value;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    public class FlagsConverter : ExpandableObjectConverter
    {
        protected string[] flagstr;

        /// <summary>
        /// flagstr index i names bit i; subclasses replace the array in their own constructors,
        /// which run after this one.
        /// </summary>
        public FlagsConverter()
        {
            flagstr = new string[] { "power failure", "voltage skew(PQ event)", "frequence change", "time adjustment", "frequence error", "synchronisation error" };
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(ushort))
                return true;
            return base.CanConvertTo(context, destinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is ushort)
            {
                string r = "";
                // rest starts with all bits and loses each named bit as the loop runs, so
                // afterwards only the bits without a name remain.
                uint rest = (ushort)value;
                for (int i = 0; i < flagstr.Length; i++)
                {
                    if ((rest & (1 << i)) > 0)
                        r = r + (r.Length == 0 ? "" : ",") + flagstr[i];
                    rest &= 0xFFFFu - (1u << i);
                }
                if (r.Length == 0)
                    r = "OK";
                // If unnamed bits remain, the full original value follows a semicolon: 0x0041
                // gives "power failure;65", and 0x0040 gives "OK;64".
                return r + (rest != 0 ? ";" + ((ushort)value).ToString() : "");
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                ushort flags = 0;
                string s = (string)value;
                // Names are found by substring search, so unknown bits and the numeric suffix from
                // ConvertTo are lost on the way back, and "OK" yields 0.
                for (int i = 0; i < flagstr.Length; i++)
                {
                    if (s.Contains(flagstr[i]))
                        flags |= (ushort)(1 << i);
                }
                return flags;
            }
            return base.ConvertFrom(context, culture, value);
        }
    }

    public class SampleStatusConverter : FlagsConverter
    {
        public SampleStatusConverter()
        {
            // Bits 0–7 stand for U1–U4 and I1–I4; the conversion logic is inherited.
            flagstr = new string[] { "U1", "U2", "U3", "U4", "I1", "I2", "I3", "I4" };
        }
    }

    public class InputOutputConverter : FlagsConverter
    {
        public InputOutputConverter()
        {
            // All 16 bits have a name, with bits 4 to 14 shown as "?".
            flagstr = new string[] { "LED1", "LED2", "Výstup1", "Výstup2", "?", "?", "?", "?", "?", "?", "?", "?", "?", "?", "?", "Vstup" };
        }

        /// <summary>
        /// Every bit has a name, so there is no numeric suffix; for example, 0x8001 gives "ON:
        /// LED1,Vstup" and 0 gives "OFF".
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is ushort)
            {
                string r = "";
                int flags = (ushort)value;
                for (int i = 0; i < flagstr.Length; i++)
                {
                    if ((flags & (1 << i)) > 0)
                        r = r + (r.Length == 0 ? "" : ",") + flagstr[i];
                }
                if (r.Length > 0)
                    r = "ON: " + r;
                else
                    r = "OFF";
                return r;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    public class UConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(byte))
                return true;
            return base.CanConvertTo(context, destinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is byte)
            {
                // The byte holds three 2-bit fields for U1, U2 and U3, lowest bits first; a field
                // value of 2 is skipped, and 0, 1 and 3 use the labels at those indexes.
                string[] levels = new string[] { "pod", "95%", "", "nad" };
                string r = "";
                byte u = (byte)value;
                // Example: 0x2A has all three fields at 2 and gives "OK", while 0x29 gives
                // "U1:95%"; the top two bits are never read.
                for (int i = 0; i < 3; i++)
                {
                    if ((u & 3) != 2)
                        r = r + (r.Length == 0 ? "" : ",") + "U" + (i + 1).ToString() + ":" + levels[u & 3];
                    u >>= 2;
                }
                if (r.Length == 0)
                    r = "OK";
                return r;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
