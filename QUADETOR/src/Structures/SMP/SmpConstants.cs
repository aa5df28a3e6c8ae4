/*
 * Maps the 512-byte SMP calibration table to properties. fromByteArray jumps to fixed offsets and
 * reads big-endian values: the device number, voltage and current calibration values, two 64-entry
 * harmonic tables, the device type, the hardware version and a 32-bit code. toByteArray writes the
 * same values to the same offsets in a buffer pre-filled with 255, then calls genCrc. Both methods
 * set the counter to each block's offset before reading or writing it, so the order between blocks
 * does not matter, but the order inside each block does.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using DevExpress.Xpo;
using QUADETOR.Communication;
using QUADETOR.Types;

namespace QUADETOR.Structures.SMP
{
    /// <summary>
    /// Obsah zpracovani tabulky smp pro smp plus
    /// </summary>
    [Serializable]
    [NonPersistent]
    public class SmpConstants : QuadetorStructure
    {
        public ushort deviceNo
        {
            get { return _deviceNo; }
            set { _deviceNo = value; }
        }

        public ushort calU1
        {
            get { return _calU1; }
            set { _calU1 = value; }
        }

        public ushort calU2
        {
            get { return _calU2; }
            set { _calU2 = value; }
        }

        public ushort calU3
        {
            get { return _calU3; }
            set { _calU3 = value; }
        }

        public ushort calUn
        {
            get { return _calUn; }
            set { _calUn = value; }
        }

        public ushort calI1
        {
            get { return _calI1; }
            set { _calI1 = value; }
        }

        public ushort calI2
        {
            get { return _calI2; }
            set { _calI2 = value; }
        }

        public ushort calI3
        {
            get { return _calI3; }
            set { _calI3 = value; }
        }

        public ushort calIn
        {
            get { return _calIn; }
            set { _calIn = value; }
        }

        public ushort kAnal
        {
            get { return _kAnal; }
            set { _kAnal = value; }
        }

        public ushort qAnal
        {
            get { return _qAnal; }
            set { _qAnal = value; }
        }

        /// <summary>
        /// On first use the getter creates 64 zeros, so fromByteArray and toByteArray can index
        /// entries 0 to 63 straight away. A list assigned through the setter must also hold at
        /// least 64 entries for those loops.
        /// </summary>
        public List<ushort> calHarmU
        {
            get
            {
                //vytvorime nove pole odpovidajici danemu systemu
                if (_calHarmU == null)
                {
                    this._calHarmU = new List<ushort>(64);
                    for (int i = 0; i < 64; i++)
                    {
                        this._calHarmU.Add(0);
                    }
                }
                return _calHarmU;
            }
            set { _calHarmU = value; }
        }

        /// <summary>
        /// This uses the same lazy 64-entry creation as calHarmU, for the current harmonics.
        /// </summary>
        public List<ushort> calHarmI
        {
            get
            {
                //vytvorime nove pole odpovidajici danemu systemu
                if (_calHarmI == null)
                {
                    this._calHarmI = new List<ushort>(64);
                    for (int i = 0; i < 64; i++)
                    {
                        this._calHarmI.Add(0);
                    }
                }
                return _calHarmI;
            }
            set { _calHarmI = value; }
        }

        public DeviceType deviceType
        {
            get { return _deviceType; }
            set { _deviceType = value; }
        }

        public ushort hardwareVersion
        {
            get { return _hardwareVersion; }
            set { _hardwareVersion = value; }
        }

        public uint smpPlusCode
        {
            get { return _smpPlusCode; }
            set { _smpPlusCode = value; }
        }

        private ushort _deviceNo;
        private ushort _calU1;
        private ushort _calU2;
        private ushort _calU3;
        private ushort _calUn;

        private ushort _calI1;
        private ushort _calI2;
        private ushort _calI3;
        private ushort _calIn;

        private ushort _kAnal;
        private ushort _qAnal;

        private List<ushort> _calHarmU;
        private List<ushort> _calHarmI;

        private DeviceType _deviceType;
        private ushort _hardwareVersion;

        private uint _smpPlusCode;

        public SmpConstants()
        {
        }

        public SmpConstants(ByteArray ba, Session session) : base(session)
        {
            fromByteArray(ba);
        }

        public SmpConstants(ByteArray ba) 
        {
            fromByteArray(ba);
        }

        public override void fromByteArray(ByteArray ba)
        {
            // No length check is made here, and the buffer must reach at least offset 509, where
            // the current harmonic table ends.
            ba.counter = DEVICE_NR_ADR;
            deviceNo = ba.read_u16_BE();

            // Ten 16-bit values follow from offset 32: four voltage values, four current values,
            // kAnal and qAnal. They end at offset 51, right before SMP_PLUS_CODE at 52.
            ba.counter = CAL_UI_ADR;
            calU1 = ba.read_u16_BE();
            calU2 = ba.read_u16_BE();
            calU3 = ba.read_u16_BE();
            calUn = ba.read_u16_BE();

            calI1 = ba.read_u16_BE();
            calI2 = ba.read_u16_BE();
            calI3 = ba.read_u16_BE();
            calIn = ba.read_u16_BE();

            kAnal = ba.read_u16_BE();
            qAnal = ba.read_u16_BE();

            // The two harmonic tables sit back to back, and 128 values of 2 bytes each from offset
            // 254 fill bytes 254 to 509.
            ba.counter = CAL_HARM_ADR;
            for (int i = 0; i < 64; i++)
            {
                calHarmU[i] = ba.read_u16_BE();
            }

            for (int i = 0; i < 64; i++)
            {
                calHarmI[i] = ba.read_u16_BE();
            }

            ba.counter = DEVICE_TYPE_ADR;
            // The raw 16-bit value is wrapped in DeviceType, and toByteArray writes back its
            // deviceType member.
            deviceType = new DeviceType(ba.read_u16_BE());

            ba.counter = DEVICE_HW_VERSION;
            hardwareVersion = ba.read_u16_BE();

            ba.counter = SMP_PLUS_CODE;
            smpPlusCode = ba.read_u32_BE();
        }

        public override ByteArray toByteArray()
        {
            ByteArray ba = new ByteArray(CALIBR_TABLE_SIZE);

            ba.counter = 0;
            // Every byte is first set to 255, so spans no field covers, such as 26 to 31 and 56 to
            // 253, keep that value in the output.
            for (ushort i = 0; i < ba.bytes.Length; i++)
            {
                ba.append_u8(i, 255);
            }

            ba.counter = DEVICE_NR_ADR;
            ba.append_u16_BE(deviceNo);
            ba.counter = CAL_UI_ADR;
            ba.append_u16_BE(calU1);
            ba.append_u16_BE(calU2);
            ba.append_u16_BE(calU3);
            ba.append_u16_BE(calUn);
            ba.append_u16_BE(calI1);
            ba.append_u16_BE(calI2);
            ba.append_u16_BE(calI3);
            ba.append_u16_BE(calIn);

            ba.append_u16_BE(kAnal);
            ba.append_u16_BE(qAnal);

            ba.counter = CAL_HARM_ADR;
            for (int i = 0; i < 64; i++)
            {
                ba.append_u16_BE(calHarmU[i]);
            }
            for (int i = 0; i < 64; i++)
            {
                ba.append_u16_BE(calHarmI[i]);
            }

            ba.counter = DEVICE_TYPE_ADR;
            ba.append_u16_BE(deviceType.deviceType);
            ba.counter = DEVICE_HW_VERSION;
            ba.append_u16_BE(hardwareVersion);

            ba.counter = SMP_PLUS_CODE;
            ba.append_u32_BE(smpPlusCode);

            // genCrc runs last, after every field is in place.
            ba.genCrc();

            return ba;
        }

        /// <summary>
        /// These are byte offsets inside the 512-byte table: device type 20, hardware version 22,
        /// device number 24, calibration values from 32, code at 52 and harmonic tables from 254.
        /// Offset 510 leaves the last two bytes of the table.
        /// </summary>
        private const int DEVICE_TYPE_ADR = 20;
        private const int DEVICE_HW_VERSION = 22;
        private const int DEVICE_NR_ADR = 24;
        private const int CAL_UI_ADR = 32;
        private const int CAL_HARM_ADR = 254;
        private const int TABLE_CRC_ADR = 510;

        private const int CALIBR_TABLE_SIZE = 512;
        private const int SMP_PLUS_CODE = 52;
    }
}
