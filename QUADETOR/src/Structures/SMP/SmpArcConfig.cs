/*
 * Holds a 33-byte big-endian archive configuration record as bindable properties, converts it to
 * and from a ByteArray, and works out from its bitmask fields how many bytes each archive record
 * takes. fromByteArray and toByteArray walk the fields in the same fixed order, so the two must
 * change together and GetLength must match their total. getArchiveLength adds a 17-byte fixed part
 * to the group sizes from the get*Length helpers, and each helper reads only this object's fields.
 * The | and & operators merge two configurations field by field into a new object in the first
 * operand's Session.
 */
using System;
using System.ComponentModel;
using DevExpress.Xpo;
using QUADETOR.Types;
using System.Xml.Serialization;
using QUADETOR.Communication;


namespace QUADETOR.Structures.SMP
{
    /// <summary>
    /// Every field except RecInterval, iL and MainStartRecTime is a one-byte bitmask. Setters go
    /// through SetPropertyValue, so XPO change notification fires, and the NonPersistent attribute
    /// keeps the object out of storage.
    /// </summary>
    [TypeConverter(typeof(SmpArcConfigConverter))]
    [NonPersistent]
    [Description("Expand to see the property types.")]
    public class SmpArcConfig : QuadetorStructure
    {
        /// <summary>
        /// Serialized as a signed 32-bit big-endian value at bytes 0–3, and both merge operations
        /// copy it from the first operand only.
        /// </summary>
        int _RecInterval;
        public int RecInterval
        {
            get { return this._RecInterval; }
            set { SetPropertyValue("RecInterval", ref this._RecInterval, value); }
        }

        /// <summary>
        /// Bits 0–3 each select a 2-byte value in getULength, and bit 0x10 triples that count.
        /// </summary>
        byte _uLN;
        public byte uLN
        {
            get { return this._uLN; }
            set { SetPropertyValue("uLN", ref this._uLN, value); }
        }

        /// <summary>
        /// Bits 0–2 each select a 2-byte value in getULength, tripled when bit 0x10 is set.
        /// </summary>
        byte _uLL;
        public byte uLL
        {
            get { return this._uLL; }
            set { SetPropertyValue("uLL", ref this._uLL, value); }
        }

        /// <summary>
        /// Stored as uint and serialized as 4 big-endian bytes at offset 6, but getILength reads
        /// only bits 0–4.
        /// </summary>
        uint _iL;
        public uint iL
        {
            get { return this._iL; }
            set { SetPropertyValue("iL", ref this._iL, value); }
        }

        /// <summary>
        /// uTHD and iTHD follow the uLN rule in getTHDLength: bits 0–3 at 2 bytes each, tripled by
        /// bit 0x10.
        /// </summary>
        byte _uTHD;
        public byte uTHD
        {
            get { return this._uTHD; }
            set { SetPropertyValue("uTHD", ref this._uTHD, value); }
        }

        byte _iTHD;
        public byte iTHD
        {
            get { return this._iTHD; }
            set { SetPropertyValue("iTHD", ref this._iTHD, value); }
        }


        /// <summary>
        /// Used with pwrfh, var and varfh in getPowersLength: bits 0–3 count 4 bytes each, bit 0x20
        /// doubles each value and bit 0x10 triples the count.
        /// </summary>
        byte _pwr;
        public byte pwr
        {
            get { return this._pwr; }
            set { SetPropertyValue("pwr", ref this._pwr, value); }
        }

        byte _pwrfh;
        public byte pwrfh
        {
            get { return this._pwrfh; }
            set { SetPropertyValue("pwrfh", ref this._pwrfh, value); }
        }

        byte _var;
        public byte var
        {
            get { return this._var; }
            set { SetPropertyValue("var", ref this._var, value); }
        }

        byte _varfh;
        public byte varfh
        {
            get { return this._varfh; }
            set { SetPropertyValue("varfh", ref this._varfh, value); }
        }

        /// <summary>
        /// VA and D use bits 0–3 at 4 bytes each, tripled by bit 0x10; bit 0x20 has no effect on
        /// them.
        /// </summary>
        byte _VA;
        public byte VA
        {
            get { return this._VA; }
            set { SetPropertyValue("VA", ref this._VA, value); }
        }

        byte _D;
        public byte D
        {
            get { return this._D; }
            set { SetPropertyValue("D", ref this._D, value); }
        }

        /// <summary>
        /// Bits 0–3 drive getfLength, and bits 1 and 3 count only when bits 0 and 2 are set.
        /// </summary>
        byte _FreqAnal;
        public byte FreqAnal
        {
            get { return this._FreqAnal; }
            set { SetPropertyValue("FreqAnal", ref this._FreqAnal, value); }
        }

        /// <summary>
        /// harm and interharm are eight-bit masks, and each set bit adds one block whose size comes
        /// from harm_degree.
        /// </summary>
        byte _harm;
        public byte harm
        {
            get { return this._harm; }
            set { SetPropertyValue("harm", ref this._harm, value); }
        }

        byte _interharm;
        public byte interharm
        {
            get { return this._interharm; }
            set { SetPropertyValue("interharm", ref this._interharm, value); }
        }

        /// <summary>
        /// Bit 0x80 selects the full low-six-bit degree instead of half of it, and bit 0x40 adds
        /// extra blocks for harm bits 4–7. The merge operations treat bits 0xC0 as flags and bits
        /// 0x3F as a number.
        /// </summary>
        byte _harm_degree;
        public byte harm_degree
        {
            get { return this._harm_degree; }
            set { SetPropertyValue("harm_degree", ref this._harm_degree, value); }
        }

        /// <summary>
        /// Bits 0–2 and 4–6 each add 2 bytes, and bits 3 and 7 are not counted.
        /// </summary>
        byte _flicker;
        public byte flicker
        {
            get { return this._flicker; }
            set { SetPropertyValue("flicker", ref this._flicker, value); }
        }

        /// <summary>
        /// Only bit 0 is read, and it adds a fixed 32 bytes.
        /// </summary>
        byte _unbalance;
        public byte unbalance
        {
            get { return this._unbalance; }
            set { SetPropertyValue("unbalance", ref this._unbalance, value); }
        }

        /// <summary>
        /// No length calculation uses this field, and merges copy it from the first operand.
        /// </summary>
        byte _RecordMode;
        public byte RecordMode
        {
            get { return this._RecordMode; }
            set { SetPropertyValue("RecordMode", ref this._RecordMode, value); }
        }

        /// <summary>
        /// Every assigned value passes through QUADETORTime.dateTimeToSQL before it is stored,
        /// including values set in fromByteArray.
        /// </summary>
        DateTime _MainStartRecTime;
        public DateTime MainStartRecTime
        {
            get { return this._MainStartRecTime; }
            set { SetPropertyValue("MainStartRecTime", ref this._MainStartRecTime, QUADETORTime.dateTimeToSQL(value)); }
        }

        /// <summary>
        /// The fixed serialized size is 4 + 1 + 1 + 4 + 15 one-byte fields + 8 = 33, and it must
        /// match the writes in toByteArray and the reads in fromByteArray.
        /// </summary>
        public static ushort GetLength()
        {
            return 33;
        }

        /// <summary>
        /// The ByteArray overloads parse at once, so the array must pass the same checks that
        /// fromByteArray applies.
        /// </summary>
        public SmpArcConfig(Session session) : base(session) { }
        public SmpArcConfig(ByteArray structure, Session session) : base(session) { fromByteArray(structure); }

        public SmpArcConfig(ByteArray structure) { fromByteArray(structure); }

        public SmpArcConfig() { }




        /// <summary>
        /// Fills novy with the union of two configurations: bitmask fields are OR'ed, RecInterval,
        /// RecordMode and MainStartRecTime come from a alone, and harm_degree is handled in two
        /// parts. novy must already exist, because only its properties are set.
        /// </summary>
        public static void OrArcConfig(ref SmpArcConfig novy, SmpArcConfig a, SmpArcConfig b)
        {
            novy.RecInterval = a.RecInterval;
            novy.uLN = (byte)(a.uLN | b.uLN);
            novy.uLL = (byte)(a.uLL | b.uLL);
            novy.iL = (byte)(a.iL | b.iL);
            novy.uTHD = (byte)(a.uTHD | b.uTHD);
            novy.iTHD = (byte)(a.iTHD | b.iTHD);
            novy.pwr = (byte)(a.pwr | b.pwr);
            novy.pwrfh = (byte)(a.pwrfh | b.pwrfh);
            novy.var = (byte)(a.var | b.var);
            novy.varfh = (byte)(a.varfh | b.varfh);
            novy.VA = (byte)(a.VA | b.VA);
            novy.D = (byte)(a.D | b.D);
            novy.FreqAnal = (byte)(a.FreqAnal | b.FreqAnal);
            novy.harm = (byte)(a.harm | b.harm);
            novy.interharm = (byte)(a.interharm | b.interharm);
            novy.flicker = (byte)(a.flicker | b.flicker);
            novy.unbalance = (byte)(a.unbalance | b.unbalance);
            novy.RecordMode = a.RecordMode;
            novy.MainStartRecTime = a.MainStartRecTime;
            // The flag bits 0xC0 are OR'ed while the degree in bits 0x3F takes the larger value.
            // For example a=0x85 and b=0x4A give 0xCF, which is masked to 0xC0 and then OR'ed with
            // max(5,10)=10 to give 0xCA.
            novy.harm_degree = (byte)(a.harm_degree | b.harm_degree);
            novy.harm_degree &= 0xC0;
            novy.harm_degree |= (byte)Math.Max(a.harm_degree & 0x3F, b.harm_degree & 0x3F);

        }

        /// <summary>
        /// The result is created in a's Session, and b's Session is not used.
        /// </summary>
        public static SmpArcConfig operator |(SmpArcConfig a, SmpArcConfig b)
        {
            SmpArcConfig novy = new SmpArcConfig(a.Session);
            OrArcConfig(ref novy, a, b);
            return novy;
        }

        /// <summary>
        /// Mirrors OrArcConfig for the intersection: bitmasks are AND'ed, and RecInterval,
        /// RecordMode and MainStartRecTime come from a.
        /// </summary>
        public static void AndArcConfig(ref SmpArcConfig novy, SmpArcConfig a, SmpArcConfig b)
        {
            novy.RecInterval = a.RecInterval;
            novy.uLN = (byte)(a.uLN & b.uLN);
            novy.uLL = (byte)(a.uLL & b.uLL);
            novy.iL = (byte)(a.iL & b.iL);
            novy.uTHD = (byte)(a.uTHD & b.uTHD);
            novy.iTHD = (byte)(a.iTHD & b.iTHD);
            novy.pwr = (byte)(a.pwr & b.pwr);
            novy.pwrfh = (byte)(a.pwrfh & b.pwrfh);
            novy.var = (byte)(a.var & b.var);
            novy.varfh = (byte)(a.varfh & b.varfh);
            novy.VA = (byte)(a.VA & b.VA);
            novy.D = (byte)(a.D & b.D);
            novy.FreqAnal = (byte)(a.FreqAnal & b.FreqAnal);
            novy.harm = (byte)(a.harm & b.harm);
            novy.interharm = (byte)(a.interharm & b.interharm);
            novy.flicker = (byte)(a.flicker & b.flicker);
            novy.unbalance = (byte)(a.unbalance & b.unbalance);
            novy.RecordMode = a.RecordMode;
            novy.MainStartRecTime = a.MainStartRecTime;
            // Flags keep only the bits set in both, and the degree takes the smaller value. For
            // example a=0xC5 and b=0x8A give flags 0x80 and min(5,10)=5, so the result is 0x85.
            novy.harm_degree = (byte)(a.harm_degree & b.harm_degree);
            novy.harm_degree &= 0xC0;
            novy.harm_degree |= (byte)Math.Min(a.harm_degree & 0x3F, b.harm_degree & 0x3F);
        }

        /// <summary>
        /// As with |, the result lives in a's Session.
        /// </summary>
        public static SmpArcConfig operator &(SmpArcConfig a, SmpArcConfig b)
        {
            SmpArcConfig novy = new SmpArcConfig(a.Session);
            AndArcConfig(ref novy, a, b);
            return novy;
        }



        //functions

        public ushort getHarmLength()
        {
            // Counts the bytes taken by harmonic and interharmonic blocks. Each set bit in harm or
            // interharm adds one block, and when bit 0x40 of harm_degree is set, each set bit 4–7
            // of harm adds a second block.
            int i;
            ushort size = 0;
            // Block size is 2 × (degree + 1), where degree is bits 0x3F halved unless bit 0x80 is
            // set. So 0x28 gives (40/2+1)×2 = 42 bytes and 0xA8 gives (40+1)×2 = 82.
            int arcDegree = (((harm_degree & 0x80) == 0) ? (harm_degree & 0x3F) / 2 : harm_degree & 0x3F) + 1;
            arcDegree *= 2;
            for (i = 0; i < 8; i++)
            {
                int tmp = 1 << i;
                if ((harm & tmp) != 0)
                    size += (ushort)arcDegree;
                if ((interharm & tmp) != 0)
                    size += (ushort)arcDegree;

            }
            // Example: harm=0x11, interharm=0 and harm_degree=0x28 give 2×42 = 84; with
            // harm_degree=0x68 the bit 4 block counts again, for 126.
            if ((harm_degree & 0x40) != 0)
            {
                for (i = 4; i < 8; i++)
                    if ((harm & (1 << i)) != 0)
                        size += (ushort)arcDegree;
            }
            return size;
        }

        /// <summary>
        /// Counts 2 bytes per selected value: uLN bits 0–3 and uLL bits 0–2, each group counted
        /// three times when its own bit 0x10 is set. For example uLN=0x1F gives 8+8+8 = 24, and
        /// uLL=0x07 adds 6.
        /// </summary>
        public ushort getULength()
        {
            int i;
            ushort size = 0;
            for (i = 0; i < 4; i++)
                if ((uLN & (1 << i)) != 0)
                    size += 2;
            if ((uLN & 0x10) != 0)
            {
                for (i = 0; i < 4; i++)
                    if ((uLN & (1 << i)) != 0)
                        size += 2;
                for (i = 0; i < 4; i++)
                    if ((uLN & (1 << i)) != 0)
                        size += 2;
            }
            for (i = 0; i < 3; i++)
                if ((uLL & (1 << i)) != 0)
                    size += 2;
            if ((uLL & 0x10) != 0)
            {
                for (i = 0; i < 3; i++)
                    if ((uLL & (1 << i)) != 0)
                        size += 2;
                for (i = 0; i < 3; i++)
                    if ((uLL & (1 << i)) != 0)
                        size += 2;
            }
            return size;
        }

        /// <summary>
        /// Uses the same rule as uLN, reading bits 0–3 and 0x10 of iL; the higher bits of iL are
        /// ignored.
        /// </summary>
        public ushort getILength()
        {
            int i;
            ushort size = 0;
            for (i = 0; i < 4; i++)
                if ((iL & (1 << i)) != 0)
                    size += 2;
            if ((iL & 0x10) != 0)
            {
                for (i = 0; i < 4; i++)
                    if ((iL & (1 << i)) != 0)
                        size += 2;
                for (i = 0; i < 4; i++)
                    if ((iL & (1 << i)) != 0)
                        size += 2;
            }
            return size;
        }

        /// <summary>
        /// Applies the uLN rule to uTHD, then to iTHD, and returns the sum of both.
        /// </summary>
        public ushort getTHDLength()
        {
            int i;
            ushort size = 0;
            for (i = 0; i < 4; i++)
                if ((uTHD & (1 << i)) != 0)
                    size += 2;
            if ((uTHD & 0x10) != 0)
            {
                for (i = 0; i < 4; i++)
                    if ((uTHD & (1 << i)) != 0)
                        size += 2;
                for (i = 0; i < 4; i++)
                    if ((uTHD & (1 << i)) != 0)
                        size += 2;
            }
            for (i = 0; i < 4; i++)
                if ((iTHD & (1 << i)) != 0)
                    size += 2;

            if ((iTHD & 0x10) != 0)
            {
                for (i = 0; i < 4; i++)
                    if ((iTHD & (1 << i)) != 0)
                        size += 2;
                for (i = 0; i < 4; i++)
                    if ((iTHD & (1 << i)) != 0)
                        size += 2;
            }
            return size;
        }

        /// <summary>
        /// Sums 4-byte values for pwr, pwrfh, var and varfh, where bit 0x20 doubles each value to 8
        /// bytes and bit 0x10 triples the count. VA and D are added last and use only bit 0x10. For
        /// example pwr=0x31 selects bit 0 and gives (4+4)×3 = 24.
        /// </summary>
        public ushort getPowersLength()
        {
            int i;
            ushort size = 0;
            for (i = 0; i < 4; i++)
                if ((pwr & (1 << i)) != 0)
                {
                    size += 4;
                    if ((pwr & 0x20) != 0)
                        size += 4;
                }
            if ((pwr & 0x10) != 0)
            {
                for (i = 0; i < 4; i++)
                    if ((pwr & (1 << i)) != 0)
                    {
                        size += 4;
                        if ((pwr & 0x20) != 0)
                            size += 4;
                    }
                for (i = 0; i < 4; i++)
                    if ((pwr & (1 << i)) != 0)
                    {
                        size += 4;
                        if ((pwr & 0x20) != 0)
                            size += 4;
                    }
            }

            for (i = 0; i < 4; i++)
                if ((pwrfh & (1 << i)) != 0)
                {
                    size += 4;
                    if ((pwrfh & 0x20) != 0)
                        size += 4;
                }
            if ((pwrfh & 0x10) != 0)
            {
                for (i = 0; i < 4; i++)
                    if ((pwrfh & (1 << i)) != 0)
                    {
                        size += 4;
                        if ((pwrfh & 0x20) != 0)
                            size += 4;
                    }
                for (i = 0; i < 4; i++)
                    if ((pwrfh & (1 << i)) != 0)
                    {
                        size += 4;
                        if ((pwrfh & 0x20) != 0)
                            size += 4;
                    }
            }

            for (i = 0; i < 4; i++)
                if ((var & (1 << i)) != 0)
                {
                    size += 4;
                    if ((var & 0x20) != 0)
                        size += 4;
                }
            if ((var & 0x10) != 0)
            {
                for (i = 0; i < 4; i++)
                    if ((var & (1 << i)) != 0)
                    {
                        size += 4;
                        if ((var & 0x20) != 0)
                            size += 4;
                    }
                for (i = 0; i < 4; i++)
                    if ((var & (1 << i)) != 0)
                    {
                        size += 4;
                        if ((var & 0x20) != 0)
                            size += 4;
                    }
            }

            for (i = 0; i < 4; i++)
                if ((varfh & (1 << i)) != 0)
                {
                    size += 4;
                    if ((varfh & 0x20) != 0)
                        size += 4;
                }
            if ((varfh & 0x10) != 0)
            {
                for (i = 0; i < 4; i++)
                    if ((varfh & (1 << i)) != 0)
                    {
                        size += 4;
                        if ((varfh & 0x20) != 0)
                            size += 4;
                    }
                for (i = 0; i < 4; i++)
                    if ((varfh & (1 << i)) != 0)
                    {
                        size += 4;
                        if ((varfh & 0x20) != 0)
                            size += 4;
                    }
            }






            // VA and D never check bit 0x20, so each selected bit is 4 bytes, or 12 bytes with bit
            // 0x10.
            for (i = 0; i < 4; i++)
                if ((VA & (1 << i)) != 0)
                    size += 4;
            if ((VA & 0x10) != 0)
            {
                for (i = 0; i < 4; i++)
                    if ((VA & (1 << i)) != 0)
                        size += 4;
                for (i = 0; i < 4; i++)
                    if ((VA & (1 << i)) != 0)
                        size += 4;
            }
            for (i = 0; i < 4; i++)
                if ((D & (1 << i)) != 0)
                    size += 4;
            if ((D & 0x10) != 0)
            {
                for (i = 0; i < 4; i++)
                    if ((D & (1 << i)) != 0)
                        size += 4;
                for (i = 0; i < 4; i++)
                    if ((D & (1 << i)) != 0)
                        size += 4;
            }
            return size;
        }

        /// <summary>
        /// Bit 0 adds 6 bytes and bit 2 adds 2. Bits 1 and 3 add 4 each only when their partner bit
        /// is set, so FreqAnal=0x0A contributes 0 and 0x0F gives the maximum of 16.
        /// </summary>
        public ushort getfLength()
        {
            ushort size = 0;
            if ((FreqAnal & 0x01) != 0)
            {
                size += 6;
                if ((FreqAnal & 0x02) != 0)
                    size += 4;
            }
            if ((FreqAnal & 0x04) != 0)
            {
                size += 2;
                if ((FreqAnal & 0x08) != 0)
                    size += 4;
            }
            return size;
        }

        /// <summary>
        /// Flicker bits 0–2 and 4–6 count 2 bytes each, so flicker=0x77 gives 12, and unbalance bit
        /// 0 adds 32.
        /// </summary>
        public ushort getFlicker_and_UnbalanceLength()
        {
            int i;
            ushort size = 0;
            for (i = 0; i < 3; i++)
                if ((flicker & (1 << i)) != 0)
                    size += 2;
            for (i = 0; i < 3; i++)
                if ((flicker & (1 << (i + 4))) != 0)
                    size += 2;

            if ((unbalance & 1) != 0)
                size += 32;
            return size;
        }

        /// <summary>
        /// Gives the total archive record size: 17 fixed bytes plus every group. With all masks
        /// zero the result is 17.
        /// </summary>
        public ushort getArchiveLength()
        {
            ushort size = (ushort)17;

            size += getULength();
            size += getILength();
            size += getTHDLength();
            size += getPowersLength();
            size += getfLength();
            size += getHarmLength();
            size += getFlicker_and_UnbalanceLength();
            return size;
        }

        public override void fromByteArray(ByteArray structure)
        {
            // Validation goes to checkNullAndLength with the 33-byte expected length before any
            // field is read.
            structure.checkNullAndLength(structure, "SmpArcConfig", SmpArcConfig.GetLength());
            // Resetting counter makes reading start at byte 0 whatever the array was used for
            // before, and the reads that follow take the fields in layout order.
            structure.counter = 0;
            RecInterval = structure.read_s32_BE();
            uLN = structure.read_u8();
            uLL = structure.read_u8();
            iL = structure.read_u32_BE();
            uTHD = structure.read_u8();
            iTHD = structure.read_u8();

            pwr = structure.read_u8();
            pwrfh = structure.read_u8();
            var = structure.read_u8();
            varfh = structure.read_u8();

            VA = structure.read_u8();
            D = structure.read_u8();
            FreqAnal = structure.read_u8();
            harm = structure.read_u8();
            interharm = structure.read_u8();
            harm_degree = structure.read_u8();
            flicker = structure.read_u8();
            unbalance = structure.read_u8();
            RecordMode = structure.read_u8();
            // An all-ones timestamp marks a missing start time and maps to
            // QUADETORTime.invalidTime. Any other value is milliseconds and is converted by
            // milisecondsToTime.
            ulong MSTempTime = structure.read_u64_BE();
            if (MSTempTime == UInt64.MaxValue)
                MainStartRecTime = QUADETORTime.invalidTime;
            else
                MainStartRecTime = QUADETORTime.milisecondsToTime(MSTempTime);
        }

        public override ByteArray toByteArray()
        {
            // Writes the fields in exactly the order fromByteArray reads them, filling 33 bytes.
            ByteArray ba = new ByteArray(SmpArcConfig.GetLength());
            ba.counter = 0;
            ba.append_s32_BE(RecInterval);
            ba.append_u8(uLN);
            ba.append_u8(uLL);
            ba.append_u32_BE(iL);
            ba.append_u8(uTHD);
            ba.append_u8(iTHD);
            ba.append_u8(pwr);
            ba.append_u8(pwrfh);
            ba.append_u8(var);
            ba.append_u8(varfh);
            ba.append_u8(VA);
            ba.append_u8(D);
            ba.append_u8(FreqAnal);
            ba.append_u8(harm);
            ba.append_u8(interharm);
            ba.append_u8(harm_degree);
            ba.append_u8(flicker);
            ba.append_u8(unbalance);
            ba.append_u8(RecordMode);
            // Times at or before invalidTime are written as UInt64.MaxValue, so fromByteArray maps
            // them back to invalidTime. Every byte of that value is 0xFF, so the non-BE append
            // gives the same bytes.
            if (MainStartRecTime <= QUADETORTime.invalidTime)
                ba.append_u64(UInt64.MaxValue);
            else
                ba.append_u64_BE(QUADETORTime.timeToMiliseconds(MainStartRecTime));
            return ba;
        }
    }

}
