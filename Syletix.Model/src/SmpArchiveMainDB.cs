/*
 * Converts one archived measurement record between XPO-persisted properties and a big-endian
 * binary layout, in both directions. ReadProperties and PropertiesToByteArray handle a fixed
 * header of time, overflow and underflow status, flags and IO. setU unpacks voltage values
 * starting at offset 15, and setI unpacks current values right after them. Bit masks in
 * conf.arcConfig decide whether each block is present and how long it is. UtoBA and ItoBA write
 * the same blocks in the same order. The …c properties turn raw 16-bit counts into scaled values
 * using factors from conf.installConfig, returning NaN for channels the mask leaves out, so conf
 * must be set first.
 */
using System;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;
using log4net;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.Metadata;
using QUADETOR.Structures;
using QUADETOR.Types;
using QUADETOR.Structures.SMP;

namespace Syletix.Model
{
    /// <summary>
    /// Persistent Class SmpArchiveMainDB.
    /// </summary>
    public partial class SmpArchiveMainDB : SmpArchiveBase
    {
        /// <summary>
        /// Configuration holder that supplies arcConfig (which channels are archived and whether
        /// min/max are included) and installConfig (scale factors). Every unpack, pack and
        /// conversion member below dereferences it.
        /// </summary>
        private SmpConfigsDB _conf;
        /// <summary>
        /// Marked NonPersistent, so XPO does not store this field with the record.
        /// </summary>
        [NonPersistent]
        public SmpArcConfigDB oldArcConfig;

        /// <summary>
        /// A plain pass-through to _conf with no change notification, unlike key, which goes
        /// through SetPropertyValue.
        /// </summary>
        public SmpConfigsDB conf
        {
            get
            {
                return _conf;
            }
            set
            {
                _conf = value;
            }
        }

        #region MapedProperties
        /// <summary>
        /// Backing field for key. ReadProperties writes its Time member directly rather than
        /// through the key setter.
        /// </summary>
        private SmpArchiveDBKey _key;
        private SmpArchiveMainPDB _max_D;
        private SmpArchiveMainPDB _avg_S;
        /// <summary>
        /// Delayed XPO properties are fetched from the database on first access, not when the
        /// record is loaded. The name string passed to Get/SetDelayedPropertyValue must match the
        /// property name exactly, or the value is stored under a different member.
        /// </summary>
        [DelayedAttribute()]
        public byte OverflowStatus
        {
            get
            {
                return GetDelayedPropertyValue<byte>("OverflowStatus");
            }
            set
            {
                SetDelayedPropertyValue<byte>("OverflowStatus", value);
            }
        }
        [DelayedAttribute()]
        public byte UnderflowStatus
        {
            get
            {
                return GetDelayedPropertyValue<byte>("UnderflowStatus");
            }
            set
            {
                SetDelayedPropertyValue<byte>("UnderflowStatus", value);
            }
        }
        /// <summary>
        /// Raw 16-bit flag word as read from the header; flagsc presents it as text.
        /// </summary>
        [DelayedAttribute()]
        public UInt16 flags
        {
            get
            {
                return GetDelayedPropertyValue<UInt16>("flags");
            }
            set
            {
                SetDelayedPropertyValue<UInt16>("flags", value);
            }
        }
        /// <summary>
        /// Raw 16-bit IO word from the header; IOc presents it as text.
        /// </summary>
        [DelayedAttribute()]
        public UInt16 IO
        {
            get
            {
                return GetDelayedPropertyValue<UInt16>("IO");
            }
            set
            {
                SetDelayedPropertyValue<UInt16>("IO", value);
            }
        }
        #endregion

        /// <summary>
        /// Reads the header in this order: an 8-byte big-endian millisecond timestamp, the overflow
        /// byte, the underflow byte, 16-bit flags and 16-bit IO, 14 bytes in all. It reads from
        /// wherever data.counter currently points, so the caller positions the buffer.
        /// PropertiesToByteArray writes the same order, so any change to the layout must be made in
        /// both.
        /// </summary>
        public void ReadProperties(ref ByteArray data)
        {
            // Assigns Time on the backing field, which bypasses the key setter and the change
            // notification that SetPropertyValue would raise.
            _key.Time = QUADETORTime.milisecondsToTime(data.read_u64_BE());
            OverflowStatus = data.read_u8();
            UnderflowStatus = data.read_u8();
            flags = data.read_u16_BE();
            IO = data.read_u16_BE();
        }

        #region For Binary Exchange
        #region To Byte Array
        /// <summary>
        /// Inverse of ReadProperties. It appends the same five values with the same widths (8 + 1 +
        /// 1 + 2 + 2 = 14 bytes), converting key.Time back to milliseconds.
        /// </summary>
        public void PropertiesToByteArray(ref ByteArray data)
        {
            data.append_u64_BE(QUADETORTime.timeToMiliseconds(key.Time));
            data.append_u8(OverflowStatus);
            data.append_u8(UnderflowStatus);
            data.append_u16_BE(flags);
            data.append_u16_BE(IO);
        }
        #endregion
        #endregion
        /// <summary>
        /// The record's persistent key. SetPropertyValue stores the value and raises XPO's change
        /// notification.
        /// </summary>
        [KeyAttribute, PersistentAttribute]
        [QuantityDescript(null, null)]
        public SmpArchiveDBKey key
        {
            get
            {
                return _key;
            }
            set
            {

                SetPropertyValue<SmpArchiveDBKey>("key", ref _key, value);
            }
        }
        /// <summary>
        /// Text view of flags for display or editing, converted by FlagsConverter. It is not stored
        /// itself; it reads and writes flags.
        /// </summary>
        [NonPersistentAttribute]
        [QuantityDescript("flags", "®", "atd")]
        public String flagsc
        {
            get
            {
                return new FlagsConverter().ConvertToString(this.flags);
            }
            set
            {
                this.flags = (ushort)new FlagsConverter().ConvertFromString(value);
            }
        }
        [NonPersistentAttribute]
        [QuantityDescript("OverflowStatus", "", "atd")]
        public String OverflowStatusc
        {
            get
            {
                // Widens the byte to ushort for SampleStatusConverter, the same converter
                // UnderflowStatusc uses.
                return new SampleStatusConverter().ConvertToString((ushort)this.OverflowStatus);
            }
            set
            {
                // The converted value is cast to ushort and then narrowed to byte. In an unchecked
                // context a value above 255 keeps only its low eight bits, so 0x0102 becomes 0x02.
                this.OverflowStatus = (byte)(ushort)new SampleStatusConverter().ConvertFromString(value);
            }
        }
        [NonPersistentAttribute]
        [QuantityDescript("UnderflowStatus", "", "atd")]
        public String UnderflowStatusc
        {
            get
            {
                return new SampleStatusConverter().ConvertToString((ushort)this.UnderflowStatus);
            }
            set
            {
                this.UnderflowStatus = (byte)(ushort)new SampleStatusConverter().ConvertFromString(value);
            }
        }
        [NonPersistentAttribute]
        [QuantityDescript("IO", "", "atd")]
        public String IOc
        {
            get
            {
                return new InputOutputConverter().ConvertToString(this.IO);
            }
            set
            {
                this.IO = (ushort)new InputOutputConverter().ConvertFromString(value);
            }
        }

        #region Functions for Property iL
        /// <summary>
        /// Functon to read iL value from data in Byte Array
        /// </summary>
        /// <param name="data">Byte array, containing I_effective-s, I_RMSmax and I_RMSmin (parameterically defined by conf.avgSConfig.I)</param>
        private void setI(ref ByteArray data, Session session)
        {
            // Decodes the current block. Bits 0 to 3 of arcConfig.iL select which of four channels
            // are present, and bit 4 (0x10) adds a max set and a min set after the averages. For
            // example, iL = 0x13 selects channels 1 and 2 with min/max, so the method reads avg
            // i1, i2, then max i1, i2, then min i1, i2: six values, twelve bytes.
            SmpArcConfigDB arcConfig = conf.arcConfig;
            // Current data starts after the voltage block, which setU reads from offset 15. This
            // offset is only correct if getULength() returns exactly the number of bytes setU
            // consumes; otherwise the two blocks overlap or leave a gap.
            data.counter = ((UInt16)(15 + arcConfig.getULength()));


            // With no channel bits set, no average object is created and avg_iL is cleared to
            // null. The …c getters then return NaN because they test the same bits first.
            if ((arcConfig.iL & 0x0F) == 0)
            {
                avg_iL = null;
            }
            else
            {
                avg_iL = new SmpArchiveMainIDB(session);
                // Each selected channel consumes one big-endian u16, and unselected channels are
                // skipped. The layout therefore has no gaps, and later values shift forward when a
                // channel is left out.
                if ((arcConfig.iL & 1) != 0)
                    avg_iL.i1 = data.read_u16_BE();
                if ((arcConfig.iL & 2) != 0)
                    avg_iL.i2 = data.read_u16_BE();
                if ((arcConfig.iL & 4) != 0)
                    avg_iL.i3 = data.read_u16_BE();
                if ((arcConfig.iL & 8) != 0)
                    avg_iL.i4 = data.read_u16_BE();
            }

            // Min/max need both bit 4 and at least one channel bit. With iL = 0x10 alone, both are
            // set to null and no bytes are read.
            if ((arcConfig.iL & 0x10) == 0 || (arcConfig.iL & 0x0F) == 0)
            {
                max_iL = null;
                min_iL = null;
            }
            else
            {
                // Both objects are created before any reads, and maxima are read before minima.
                // ItoBA must write them in this same order.
                min_iL = new SmpArchiveMainIDB(session);
                max_iL = new SmpArchiveMainIDB(session);
                if ((arcConfig.iL & 1) != 0)
                    max_iL.i1 = data.read_u16_BE();
                if ((arcConfig.iL & 2) != 0)
                    max_iL.i2 = data.read_u16_BE();
                if ((arcConfig.iL & 4) != 0)
                    max_iL.i3 = data.read_u16_BE();
                if ((arcConfig.iL & 8) != 0)
                    max_iL.i4 = data.read_u16_BE();
                if ((arcConfig.iL & 1) != 0)
                    min_iL.i1 = data.read_u16_BE();
                if ((arcConfig.iL & 2) != 0)
                    min_iL.i2 = data.read_u16_BE();
                if ((arcConfig.iL & 4) != 0)
                    min_iL.i3 = data.read_u16_BE();
                if ((arcConfig.iL & 8) != 0)
                    min_iL.i4 = data.read_u16_BE();
            }
        }


        /// <summary>
        /// Encodes the current block using the same bit tests and the same avg, max, min order that
        /// setI reads, starting at the same offset of 15 + getULength(). Every set whose channel
        /// bit is set is dereferenced, so avg_iL, max_iL and min_iL must hold objects in those
        /// cases, as setI ensures after decoding.
        /// </summary>
        private void ItoBA(ref ByteArray data)
        {
            SmpArcConfigDB arcConfig = conf.arcConfig;
            data.counter = ((UInt16)(15 + conf.arcConfig.getULength()));
            if ((arcConfig.iL & 1) != 0)
                data.append_u16_BE(avg_iL.i1);
            if ((arcConfig.iL & 2) != 0)
                data.append_u16_BE(avg_iL.i2);
            if ((arcConfig.iL & 4) != 0)
                data.append_u16_BE(avg_iL.i3);
            if ((arcConfig.iL & 8) != 0)
                data.append_u16_BE(avg_iL.i4);
            // Only bit 4 is tested here. If no channel bit is set, every inner test fails and
            // nothing is appended, which matches setI reading nothing in that case.
            if ((arcConfig.iL & 0x10) != 0)
            {
                if ((arcConfig.iL & 1) != 0)
                    data.append_u16_BE(max_iL.i1);
                if ((arcConfig.iL & 2) != 0)
                    data.append_u16_BE(max_iL.i2);
                if ((arcConfig.iL & 4) != 0)
                    data.append_u16_BE(max_iL.i3);
                if ((arcConfig.iL & 8) != 0)
                    data.append_u16_BE(max_iL.i4);
                if ((arcConfig.iL & 1) != 0)
                    data.append_u16_BE(min_iL.i1);
                if ((arcConfig.iL & 2) != 0)
                    data.append_u16_BE(min_iL.i2);
                if ((arcConfig.iL & 4) != 0)
                    data.append_u16_BE(min_iL.i3);
                if ((arcConfig.iL & 8) != 0)
                    data.append_u16_BE(min_iL.i4);
            }
        }


        /// <summary>
        /// Average current values for up to four channels, or null when iL selects none. Loaded
        /// lazily because the property is delayed.
        /// </summary>
        [DelayedAttribute()]
        public SmpArchiveMainIDB avg_iL
        {
            get
            {
                return GetDelayedPropertyValue<SmpArchiveMainIDB>("avg_iL");
            }
            set
            {
                SetDelayedPropertyValue<SmpArchiveMainIDB>("avg_iL", value);
            }
        }

        /// <summary>
        /// Maxima, filled only when iL has bit 4 and at least one channel bit; null otherwise.
        /// min_iL follows the same condition.
        /// </summary>
        [DelayedAttribute()]
        public SmpArchiveMainIDB max_iL
        {
            get
            {
                return GetDelayedPropertyValue<SmpArchiveMainIDB>("max_iL");
            }
            set
            {
                SetDelayedPropertyValue<SmpArchiveMainIDB>("max_iL", value);
            }
        }
        [DelayedAttribute()]
        public SmpArchiveMainIDB min_iL
        {
            get
            {
                return GetDelayedPropertyValue<SmpArchiveMainIDB>("min_iL");
            }
            set
            {
                SetDelayedPropertyValue<SmpArchiveMainIDB>("min_iL", value);
            }
        }
        /// <summary>
        /// Average current of channel 1, scaled as the raw count times conf.installConfig.MTPc
        /// divided by 5000, or NaN when bit 0 of iL is clear. For example, raw 2500 with MTPc 400
        /// gives 2500 * 400 / 5000 = 200. The ArcConfigAtr value 1 is the same bit the getter
        /// tests.
        /// </summary>
        [NonPersistentAttribute]
        [ArcConfigAtr("iL", 1)]
        [QuantityDescript("iL1", "A", "I", "avg")]
        public Single avg_iL1c
        {
            get
            {
                if ((conf.arcConfig.iL & 1) == 0)
                    return Single.NaN;
                else
                    return (avg_iL.i1 * conf.installConfig.MTPc) / 5000;
            }
            // Inverse scaling, which does not check the bit: value / MTPc * 5000, then cast to
            // UInt16, dropping any fraction. With MTPc 400, setting 200 stores 200 / 400 * 5000 =
            // 2500.
            set
            {
                avg_iL.i1 = (UInt16)(value / conf.installConfig.MTPc * 5000);
            }
        }
        [NonPersistentAttribute()]
        [ArcConfigAtr("iL", 2)]
        [QuantityDescript("iL2", "A", "I", "avg")]
        public Single avg_iL2c
        {
            get
            {
                if ((conf.arcConfig.iL & 2) == 0)
                    return Single.NaN;
                else
                    return (avg_iL.i2 * conf.installConfig.MTPc) / 5000;
            }
            set
            {
                avg_iL.i2 = (UInt16)(value / conf.installConfig.MTPc * 5000);
            }
        }
        [NonPersistentAttribute()]
        [ArcConfigAtr("iL", 4)]
        [QuantityDescript("iL3", "A", "I", "avg")]
        public Single avg_iL3c
        {
            get
            {
                if ((conf.arcConfig.iL & 4) == 0)
                    return Single.NaN;
                else
                    return (avg_iL.i3 * conf.installConfig.MTPc) / 5000;
            }
            set
            {
                avg_iL.i3 = (UInt16)(value / conf.installConfig.MTPc * 5000);
            }
        }
        /// <summary>
        /// The fourth channel scales with MTPNc instead of MTPc; channels 1 to 3 share MTPc.
        /// </summary>
        [NonPersistentAttribute()]
        [ArcConfigAtr("iL", 8)]
        [QuantityDescript("iL4", "A", "I", "avg")]
        public Single avg_iL4c
        {
            get
            {
                if ((conf.arcConfig.iL & 8) == 0)
                    return Single.NaN;
                else
                    return (avg_iL.i4 * conf.installConfig.MTPNc) / 5000;
            }
            set
            {
                avg_iL.i4 = (UInt16)(value / conf.installConfig.MTPNc * 5000);
            }
        }
        /// <summary>
        /// Minimum getters need both the channel bit and bit 4, hence masks such as 1 + 16 = 17,
        /// and the ArcConfigAtr value carries the same combined mask. With iL = 0x01 this getter
        /// returns NaN even though avg_iL1c has a value.
        /// </summary>
        [NonPersistentAttribute]
        [ArcConfigAtr("iL", 17)]
        [QuantityDescript("iL1", "A", "I", "min")]
        public Single min_iL1c
        {
            get
            {
                if ((conf.arcConfig.iL & (1 + 16)) != (1 + 16))
                    return Single.NaN;
                else
                    return (min_iL.i1 * conf.installConfig.MTPc) / 5000;
            }
            set
            {
                min_iL.i1 = (UInt16)(value / conf.installConfig.MTPc * 5000);
            }
        }
        [NonPersistentAttribute()]
        [ArcConfigAtr("iL", 18)]
        [QuantityDescript("iL2", "A", "I", "min")]
        public Single min_iL2c
        {
            get
            {
                if ((conf.arcConfig.iL & (2 + 16)) != (2 + 16))
                    return Single.NaN;
                else
                    return (min_iL.i2 * conf.installConfig.MTPc) / 5000;
            }
            set
            {
                min_iL.i2 = (UInt16)(value / conf.installConfig.MTPc * 5000);
            }
        }
        [NonPersistentAttribute()]
        [ArcConfigAtr("iL", 20)]
        [QuantityDescript("iL3", "A", "I", "min")]
        public Single min_iL3c
        {
            get
            {
                if ((conf.arcConfig.iL & (4 + 16)) != (4 + 16))
                    return Single.NaN;
                else
                    return (min_iL.i3 * conf.installConfig.MTPc) / 5000;
            }
            set
            {
                min_iL.i3 = (UInt16)(value / conf.installConfig.MTPc * 5000);
            }
        }
        /// <summary>
        /// As with its average, channel 4's minimum uses MTPNc.
        /// </summary>
        [NonPersistentAttribute()]
        [ArcConfigAtr("iL", 24)]
        [QuantityDescript("iL4", "A", "I", "min")]
        public Single min_iL4c
        {
            get
            {
                if ((conf.arcConfig.iL & (8 + 16)) != (8 + 16))
                    return Single.NaN;
                else
                    return (min_iL.i4 * conf.installConfig.MTPNc) / 5000;
            }
            set
            {
                min_iL.i4 = (UInt16)(value / conf.installConfig.MTPNc * 5000);
            }
        }
        /// <summary>
        /// Maximum getters use the same combined masks and the same scaling as the minima, but read
        /// from max_iL.
        /// </summary>
        [NonPersistentAttribute()]
        [ArcConfigAtr("iL", 17)]
        [QuantityDescript("iL1", "A", "I", "max")]
        public Single max_iL1c
        {
            get
            {
                if ((conf.arcConfig.iL & (1 + 16)) != (1 + 16))
                    return Single.NaN;
                else
                    return (max_iL.i1 * conf.installConfig.MTPc) / 5000;
            }
            set
            {
                max_iL.i1 = (UInt16)(value / conf.installConfig.MTPc * 5000);
            }
        }
        [NonPersistentAttribute()]
        [ArcConfigAtr("iL", 18)]
        [QuantityDescript("iL2", "A", "I", "max")]
        public Single max_iL2c
        {
            get
            {
                if ((conf.arcConfig.iL & (2 + 16)) != (2 + 16))
                    return Single.NaN;
                else
                    return (max_iL.i2 * conf.installConfig.MTPc) / 5000;
            }
            set
            {
                max_iL.i2 = (UInt16)(value / conf.installConfig.MTPc * 5000);
            }
        }
        [NonPersistentAttribute()]
        [ArcConfigAtr("iL", 20)]
        [QuantityDescript("iL3", "A", "I", "max")]
        public Single max_iL3c
        {
            get
            {
                if ((conf.arcConfig.iL & (4 + 16)) != (4 + 16))
                    return Single.NaN;
                else
                    return (max_iL.i3 * conf.installConfig.MTPc) / 5000;
            }
            set
            {
                max_iL.i3 = (UInt16)(value / conf.installConfig.MTPc * 5000);
            }
        }
        /// <summary>
        /// Channel 4 maximum, scaled with MTPNc like the other channel 4 values.
        /// </summary>
        [NonPersistentAttribute()]
        [ArcConfigAtr("iL", 24)]
        [QuantityDescript("iL4", "A", "I", "max")]
        public Single max_iL4c
        {
            get
            {
                if ((conf.arcConfig.iL & (8 + 16)) != (8 + 16))
                    return Single.NaN;
                else
                    return (max_iL.i4 * conf.installConfig.MTPNc) / 5000;
            }
            set
            {
                max_iL.i4 = (UInt16)(value / conf.installConfig.MTPNc * 5000);
            }
        }
        #endregion

        #region Functions for Property uLN
        private void setU(ref ByteArray data, Session session)
        {
            // The voltage block starts at fixed offset 15. It holds two groups in sequence: one
            // chosen by bits 0 to 3 of uLN, then one chosen by bits 0 to 2 of uLL. In each group,
            // bit 4 adds maxima and then minima after the averages. For example, uLN = 0x1F and
            // uLL = 0x07 read 4 + 4 + 4 + 3 = 15 values (30 bytes), so the current block would
            // begin at offset 45.
            data.counter = 15;

            if ((conf.arcConfig.uLN & 0x0F) == 0)
            {
                avg_uLN = null;
            }
            else
            {
                avg_uLN = new SmpArchiveMainUDB(session);
                if ((conf.arcConfig.uLN & 1) != 0)
                    avg_uLN.u1 = data.read_u16_BE();
                if ((conf.arcConfig.uLN & 2) != 0)
                    avg_uLN.u2 = data.read_u16_BE();
                if ((conf.arcConfig.uLN & 4) != 0)
                    avg_uLN.u3 = data.read_u16_BE();
                if ((conf.arcConfig.uLN & 8) != 0)
                    avg_uLN.u4 = data.read_u16_BE();
            }

            if ((conf.arcConfig.uLN & 0x10) == 0 || (conf.arcConfig.uLN & 0x0F) == 0)
            {
                max_uLN = null;
                min_uLN = null;
            }
            else
            {
                // Maxima are read before minima, which is the order UtoBA writes them.
                max_uLN = new SmpArchiveMainUDB(session);
                min_uLN = new SmpArchiveMainUDB(session);
                if ((conf.arcConfig.uLN & 1) != 0)
                    max_uLN.u1 = data.read_u16_BE();
                if ((conf.arcConfig.uLN & 2) != 0)
                    max_uLN.u2 = data.read_u16_BE();
                if ((conf.arcConfig.uLN & 4) != 0)
                    max_uLN.u3 = data.read_u16_BE();
                if ((conf.arcConfig.uLN & 8) != 0)
                    max_uLN.u4 = data.read_u16_BE();
                if ((conf.arcConfig.uLN & 1) != 0)
                    min_uLN.u1 = data.read_u16_BE();
                if ((conf.arcConfig.uLN & 2) != 0)
                    min_uLN.u2 = data.read_u16_BE();
                if ((conf.arcConfig.uLN & 4) != 0)
                    min_uLN.u3 = data.read_u16_BE();
                if ((conf.arcConfig.uLN & 8) != 0)
                    min_uLN.u4 = data.read_u16_BE();
            }

            // The uLL group has at most three channels, so only bits 0 to 2 count. Bit 3 of uLL is
            // not tested by setU, UtoBA or the uLL getters.
            if ((conf.arcConfig.uLL & 0x07) == 0)
            {
                avg_uLL = null;
            }
            else
            {
                avg_uLL = new SmpArchiveMainUDB(session);
                if ((conf.arcConfig.uLL & 1) != 0)
                    avg_uLL.u1 = data.read_u16_BE();
                if ((conf.arcConfig.uLL & 2) != 0)
                    avg_uLL.u2 = data.read_u16_BE();
                if ((conf.arcConfig.uLL & 4) != 0)
                    avg_uLL.u3 = data.read_u16_BE();
            }


            // As for uLN, the uLL min/max sets need bit 4 plus at least one of bits 0 to 2;
            // otherwise both are null and nothing is read.
            if ((conf.arcConfig.uLL & 0x10) == 0 || (conf.arcConfig.uLL & 0x07) == 0)
            {
                max_uLL = null;
                min_uLL = null;
            }
            else
            {
                max_uLL = new SmpArchiveMainUDB(session);
                min_uLL = new SmpArchiveMainUDB(session);
                if ((conf.arcConfig.uLL & 1) != 0)
                    max_uLL.u1 = data.read_u16_BE();
                if ((conf.arcConfig.uLL & 2) != 0)
                    max_uLL.u2 = data.read_u16_BE();
                if ((conf.arcConfig.uLL & 4) != 0)
                    max_uLL.u3 = data.read_u16_BE();
                if ((conf.arcConfig.uLL & 1) != 0)
                    min_uLL.u1 = data.read_u16_BE();
                if ((conf.arcConfig.uLL & 2) != 0)
                    min_uLL.u2 = data.read_u16_BE();
                if ((conf.arcConfig.uLL & 4) != 0)
                    min_uLL.u3 = data.read_u16_BE();
            }
        }

        /// <summary>
        /// Encodes the voltage block from offset 15 in exactly the order setU reads: uLN averages,
        /// uLN maxima, uLN minima, then the same three sets for uLL. Every set whose channel bit is
        /// set is dereferenced, so it must be non-null here, as setU ensures after decoding.
        /// </summary>
        private void UtoBA(ref ByteArray data)
        {
            data.counter = 15;
            if ((conf.arcConfig.uLN & 1) != 0)
                data.append_u16_BE(avg_uLN.u1);
            if ((conf.arcConfig.uLN & 2) != 0)
                data.append_u16_BE(avg_uLN.u2);
            if ((conf.arcConfig.uLN & 4) != 0)
                data.append_u16_BE(avg_uLN.u3);
            if ((conf.arcConfig.uLN & 8) != 0)
                data.append_u16_BE(avg_uLN.u4);
            if ((conf.arcConfig.uLN & 0x10) != 0)
            {
                if ((conf.arcConfig.uLN & 1) != 0)
                    data.append_u16_BE(max_uLN.u1);
                if ((conf.arcConfig.uLN & 2) != 0)
                    data.append_u16_BE(max_uLN.u2);
                if ((conf.arcConfig.uLN & 4) != 0)
                    data.append_u16_BE(max_uLN.u3);
                if ((conf.arcConfig.uLN & 8) != 0)
                    data.append_u16_BE(max_uLN.u4);
                if ((conf.arcConfig.uLN & 1) != 0)
                    data.append_u16_BE(min_uLN.u1);
                if ((conf.arcConfig.uLN & 2) != 0)
                    data.append_u16_BE(min_uLN.u2);
                if ((conf.arcConfig.uLN & 4) != 0)
                    data.append_u16_BE(min_uLN.u3);
                if ((conf.arcConfig.uLN & 8) != 0)
                    data.append_u16_BE(min_uLN.u4);
            }

            if ((conf.arcConfig.uLL & 1) != 0)
                data.append_u16_BE(avg_uLL.u1);
            if ((conf.arcConfig.uLL & 2) != 0)
                data.append_u16_BE(avg_uLL.u2);
            if ((conf.arcConfig.uLL & 4) != 0)
                data.append_u16_BE(avg_uLL.u3);

            // Only bit 4 is tested at this level. With no uLL channel bit set, every inner test
            // fails and no bytes are written, which matches setU.
            if ((conf.arcConfig.uLL & 0x10) != 0)
            {
                if ((conf.arcConfig.uLL & 1) != 0)
                    data.append_u16_BE(max_uLL.u1);
                if ((conf.arcConfig.uLL & 2) != 0)
                    data.append_u16_BE(max_uLL.u2);
                if ((conf.arcConfig.uLL & 4) != 0)
                    data.append_u16_BE(max_uLL.u3);
                if ((conf.arcConfig.uLL & 1) != 0)
                    data.append_u16_BE(min_uLL.u1);
                if ((conf.arcConfig.uLL & 2) != 0)
                    data.append_u16_BE(min_uLL.u2);
                if ((conf.arcConfig.uLL & 4) != 0)
                    data.append_u16_BE(min_uLL.u3);
            }
        }

        /// <summary>
        /// Decoded uLN voltage sets (avg, max and min), each null when its condition in setU is not
        /// met.
        /// </summary>
        [DelayedAttribute()]
        public SmpArchiveMainUDB avg_uLN
        {
            get
            {
                return GetDelayedPropertyValue<SmpArchiveMainUDB>("avg_uLN");
            }
            set
            {
                SetDelayedPropertyValue<SmpArchiveMainUDB>("avg_uLN", value);
            }
        }

        [DelayedAttribute()]
        public SmpArchiveMainUDB max_uLN
        {
            get
            {
                return GetDelayedPropertyValue<SmpArchiveMainUDB>("max_uLN");
            }
            set
            {
                SetDelayedPropertyValue<SmpArchiveMainUDB>("max_uLN", value);
            }
        }
        [DelayedAttribute()]
        public SmpArchiveMainUDB min_uLN
        {
            get
            {
                return GetDelayedPropertyValue<SmpArchiveMainUDB>("min_uLN");
            }
            set
            {
                SetDelayedPropertyValue<SmpArchiveMainUDB>("min_uLN", value);
            }
        }
        /// <summary>
        /// The same three sets for the uLL group, filled only for channels 1 to 3.
        /// </summary>
        [DelayedAttribute()]
        public SmpArchiveMainUDB avg_uLL
        {
            get
            {
                return GetDelayedPropertyValue<SmpArchiveMainUDB>("avg_uLL");
            }
            set
            {
                SetDelayedPropertyValue<SmpArchiveMainUDB>("avg_uLL", value);
            }
        }

        [DelayedAttribute()]
        public SmpArchiveMainUDB max_uLL
        {
            get
            {
                return GetDelayedPropertyValue<SmpArchiveMainUDB>("max_uLL");
            }
            set
            {
                SetDelayedPropertyValue<SmpArchiveMainUDB>("max_uLL", value);
            }
        }
        [DelayedAttribute()]
        public SmpArchiveMainUDB min_uLL
        {
            get
            {
                return GetDelayedPropertyValue<SmpArchiveMainUDB>("min_uLL");
            }
            set
            {
                SetDelayedPropertyValue<SmpArchiveMainUDB>("min_uLL", value);
            }
        }
        /// <summary>
        /// Average uLN channel 1, scaled as raw * MTNc / 40, or NaN when bit 0 of uLN is clear. For
        /// example, raw 9200 with MTNc 1 gives 9200 / 40 = 230.
        /// </summary>
        [NonPersistentAttribute()]
        [ArcConfigAtr("uLN", 1)]
        [QuantityDescript("uLN1", "V", "U", "avg")]
        public Single avg_uLN1c
        {
            get
            {
                if ((conf.arcConfig.uLN & 1) == 0)
                    return Single.NaN;
                else
                    return (avg_uLN.u1 * conf.installConfig.MTNc) / 40;
            }
            // Inverse scaling: value / MTNc * 40, truncated by the UInt16 cast. With MTNc 1,
            // 230.01 gives about 9200.4, and 9200 is stored.
            set
            {
                avg_uLN.u1 = (UInt16)(value / conf.installConfig.MTNc * 40);
            }
        }
        [NonPersistentAttribute()]
        [ArcConfigAtr("uLN", 2)]
        [QuantityDescript("uLN2", "V", "U", "avg")]
        public Single avg_uLN2c
        {
            get
            {
                if ((conf.arcConfig.uLN & 2) == 0)
                    return Single.NaN;
                else
                    return (avg_uLN.u2 * conf.installConfig.MTNc) / 40;
            }
            set
            {
                avg_uLN.u2 = (UInt16)(value / conf.installConfig.MTNc * 40);
            }
        }
        [NonPersistentAttribute()]
        [ArcConfigAtr("uLN", 4)]
        [QuantityDescript("uLN3", "V", "U", "avg")]
        public Single avg_uLN3c
        {
            get
            {
                if ((conf.arcConfig.uLN & 4) == 0)
                    return Single.NaN;
                else
                    return (avg_uLN.u3 * conf.installConfig.MTNc) / 40;
            }
            set
            {
                avg_uLN.u3 = (UInt16)(value / conf.installConfig.MTNc * 40);
            }
        }
        /// <summary>
        /// Channel 4 of uLN scales with MTNNc; channels 1 to 3 use MTNc.
        /// </summary>
        [NonPersistentAttribute()]
        [ArcConfigAtr("uLN", 8)]
        [QuantityDescript("uLN4", "V", "U", "avg")]
        public Single avg_uLN4c
        {
            get
            {
                if ((conf.arcConfig.uLN & 8) == 0)
                    return Single.NaN;
                else
                    return (avg_uLN.u4 * conf.installConfig.MTNNc) / 40;
            }
            set
            {
                avg_uLN.u4 = (UInt16)(value / conf.installConfig.MTNNc * 40);
            }
        }
        /// <summary>
        /// uLL averages use the same MTNc factor and divisor 40 as uLN, but test the bits of uLL.
        /// </summary>
        [NonPersistentAttribute()]
        [ArcConfigAtr("uLL", 1)]
        [QuantityDescript("uLL1", "V", "U", "avg")]
        public Single avg_uLL1c
        {
            get
            {
                if ((conf.arcConfig.uLL & 1) == 0)
                    return Single.NaN;
                else
                    return (avg_uLL.u1 * conf.installConfig.MTNc) / 40;
            }
            set
            {
                avg_uLL.u1 = (UInt16)(value / conf.installConfig.MTNc * 40);
            }
        }
        [NonPersistentAttribute()]
        [ArcConfigAtr("uLL", 2)]
        [QuantityDescript("uLL2", "V", "U", "avg")]
        public Single avg_uLL2c
        {
            get
            {
                if ((conf.arcConfig.uLL & 2) == 0)
                    return Single.NaN;
                else
                    return (avg_uLL.u2 * conf.installConfig.MTNc) / 40;
            }
            set
            {
                avg_uLL.u2 = (UInt16)(value / conf.installConfig.MTNc * 40);
            }
        }
        [NonPersistentAttribute()]
        [ArcConfigAtr("uLL", 4)]
        [QuantityDescript("uLL3", "V", "U", "avg")]
        public Single avg_uLL3c
        {
            get
            {
                if ((conf.arcConfig.uLL & 4) == 0)
                    return Single.NaN;
                else
                    return (avg_uLL.u3 * conf.installConfig.MTNc) / 40;
            }
            set
            {
                avg_uLL.u3 = (UInt16)(value / conf.installConfig.MTNc * 40);
            }
        }
        /// <summary>
        /// Minimum uLN values require the channel bit and bit 4 together (1 + 16 = 17). This is the
        /// same condition setU uses to decide whether min_uLN exists.
        /// </summary>
        [NonPersistentAttribute()]
        [ArcConfigAtr("uLN", 17)]
        [QuantityDescript("uLN1", "V", "U", "min")]
        public Single min_uLN1c
        {
            get
            {
                if ((conf.arcConfig.uLN & (1 + 16)) != (1 + 16))
                    return Single.NaN;
                else
                    return (min_uLN.u1 * conf.installConfig.MTNc) / 40;
            }
            set
            {
                min_uLN.u1 = (UInt16)(value / conf.installConfig.MTNc * 40);
            }
        }
        [NonPersistentAttribute()]
        [ArcConfigAtr("uLN", 18)]
        [QuantityDescript("uLN2", "V", "U", "min")]
        public Single min_uLN2c
        {
            get
            {
                if ((conf.arcConfig.uLN & (2 + 16)) != (2 + 16))
                    return Single.NaN;
                else
                    return (min_uLN.u2 * conf.installConfig.MTNc) / 40;
            }
            set
            {
                min_uLN.u2 = (UInt16)(value / conf.installConfig.MTNc * 40);
            }
        }
        [NonPersistentAttribute()]
        [ArcConfigAtr("uLN", 20)]
        [QuantityDescript("uLN3", "V", "U", "min")]
        public Single min_uLN3c
        {
            get
            {
                if ((conf.arcConfig.uLN & (4 + 16)) != (4 + 16))
                    return Single.NaN;
                else
                    return (min_uLN.u3 * conf.installConfig.MTNc) / 40;
            }
            set
            {
                min_uLN.u3 = (UInt16)(value / conf.installConfig.MTNc * 40);
            }
        }
        /// <summary>
        /// Channel 4 minimum scales with MTNNc, like its average.
        /// </summary>
        [NonPersistentAttribute()]
        [QuantityDescript("uLN4", "V", "U", "min")]
        [ArcConfigAtr("uLN", 24)]
        public Single min_uLN4c
        {
            get
            {
                if ((conf.arcConfig.uLN & (8 + 16)) != (8 + 16))
                    return Single.NaN;
                else
                    return (min_uLN.u4 * conf.installConfig.MTNNc) / 40;
            }
            set
            {
                min_uLN.u4 = (UInt16)(value / conf.installConfig.MTNNc * 40);
            }
        }
        /// <summary>
        /// uLL minima test the combined mask against uLL and scale with MTNc and divisor 40.
        /// </summary>
        [NonPersistentAttribute()]
        [QuantityDescript("uLL1", "V", "U", "min")]
        [ArcConfigAtr("uLL", 17)]
        public Single min_uLL1c
        {
            get
            {
                if ((conf.arcConfig.uLL & (1 + 16)) != (1 + 16))
                    return Single.NaN;
                else
                    return (min_uLL.u1 * conf.installConfig.MTNc) / 40;
            }
            set
            {
                min_uLL.u1 = (UInt16)(value / conf.installConfig.MTNc * 40);
            }
        }
        [NonPersistentAttribute()]
        [ArcConfigAtr("uLL", 18)]
        [QuantityDescript("uLL2", "V", "U", "min")]
        public Single min_uLL2c
        {
            get
            {
                if ((conf.arcConfig.uLL & (2 + 16)) != (2 + 16))
                    return Single.NaN;
                else
                    return (min_uLL.u2 * conf.installConfig.MTNc) / 40;
            }
            set
            {
                min_uLL.u2 = (UInt16)(value / conf.installConfig.MTNc * 40);
            }
        }
        #endregion

        #region Functions for Property iH
        /// <summary>
        /// Jagged float arrays for harmonic values of voltage and current, a raw byte buffer, and a
        /// further voltage table.
        /// </summary>
        private float[][] _HarmU;
        private float[][] _HarmI;
        private byte[] _HarmBA;
        private float[][] _HarmUhel;

        /// <summary>
        /// Set to true for every new instance.
        /// </summary>
        private bool harmchanged = true;
        #endregion

        #region Interharmonics
        /// <summary>
        /// Jagged float arrays for interharmonic voltage and current values.
        /// </summary>
        private float[][] _InterHarmU;
        private float[][] _InterHarmI;
        #endregion
    }
}
