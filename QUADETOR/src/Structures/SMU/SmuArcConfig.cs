/*
 * Converts a 20-byte recording configuration to and from its properties. fromByteArray reads the
 * fields in buffer order using the buffer's own counter, and toByteArray writes them back in the
 * same order, so the two must change together. The layout is a 16-bit interval, nine single-byte
 * settings, one skipped byte, four more settings and a 4-byte packed start time. Every property
 * setter passes its own name to SetPropertyValue.
 */
using System;
using QUADETOR.Types;

namespace QUADETOR.Structures.SMU
{
    public class SmuArcConfig: QuadetorStructure
    {
        private System.Byte _uLN;
        private System.Byte _uLL;
        private System.Byte _iL;
        private System.Byte _uTHD;
        private System.Byte _iTHD;
        private System.Byte _cos_FI;
        private System.Byte _pwr;
        private System.Byte _var;
        private System.Byte _VA;
        private System.Byte _Freq_Temp;
        private System.Byte _harm;
        private System.Byte _harm_degree;
        private System.Byte _RecordMode;
        private System.DateTime _StartRecTime;
        private System.Int32 _RecInterval;

        /// <summary>
        /// Parsing happens at construction, so a new instance needs a buffer that passes the
        /// 20-byte check in fromByteArray.
        /// </summary>
        public SmuArcConfig(ByteArray structure) { fromByteArray(structure); }

        public override void fromByteArray(ByteArray structure)
        {
            structure.checkNullAndLength(structure, "SmuArcConfig", 20);
            // The counter is reset after the length check, so the buffer's earlier position does
            // not matter. The reads that follow move the counter of the caller's buffer.
            structure.counter = 0;
            // Bytes 0 and 1, read big-endian, hold the interval; the nine settings that follow
            // take bytes 2 to 10.
            this.RecInterval = structure.read_u16_BE();
            this.uLN = structure.read_u8();
            this.uLL = structure.read_u8();
            this.iL = structure.read_u8();
            this.uTHD = structure.read_u8();
            this.iTHD = structure.read_u8();
            this.cos_FI = structure.read_u8();
            this.pwr = structure.read_u8();
            this.var = structure.read_u8();
            this.VA = structure.read_u8();
            // Byte 11 is skipped, so Freq_Temp comes from byte 12, followed by harm, harm_degree
            // and RecordMode in bytes 13 to 15.
            structure.counter += 1;
            this.Freq_Temp = structure.read_u8();
            this.harm = structure.read_u8();
            this.harm_degree = structure.read_u8();
            this.RecordMode = structure.read_u8();
            // The start time fills the last four bytes, 16 to 19, in the packed format that
            // QUADETORTime decodes.
            this.StartRecTime = QUADETORTime.packedTimeToDateTime(structure.read_ByteArray(4).bytes, 0);
        }

        public System.Byte uLN
        {
            get { return _uLN; }
            set { SetPropertyValue("uLN", ref _uLN, value); }
        }

        public System.Byte uLL
        {
            get { return _uLL; }
            set { SetPropertyValue("uLL", ref _uLL, value); }
        }

        public System.Byte iL
        {
            get { return _iL; }
            set { SetPropertyValue("iL", ref _iL, value); }
        }

        public System.Byte uTHD
        {
            get { return _uTHD; }
            set { SetPropertyValue("uTHD", ref _uTHD, value); }
        }

        public System.Byte iTHD
        {
            get { return _iTHD; }
            set { SetPropertyValue("iTHD", ref _iTHD, value); }
        }

        public System.Byte cos_FI
        {
            get { return _cos_FI; }
            set { SetPropertyValue("cos_FI", ref _cos_FI, value); }
        }

        public System.Byte pwr
        {
            get { return _pwr; }
            set { SetPropertyValue("pwr", ref _pwr, value); }
        }

        public System.Byte var
        {
            get { return _var; }
            set { SetPropertyValue("var", ref _var, value); }
        }

        public System.Byte VA
        {
            get { return _VA; }
            set { SetPropertyValue("VA", ref _VA, value); }
        }

        public System.Byte Freq_Temp
        {
            get { return _Freq_Temp; }
            set { SetPropertyValue("Freq_Temp", ref _Freq_Temp, value); }
        }

        public System.Byte harm
        {
            get { return _harm; }
            set { SetPropertyValue("harm", ref _harm, value); }
        }

        public System.Byte harm_degree
        {
            get { return _harm_degree; }
            set { SetPropertyValue("harm_degree", ref _harm_degree, value); }
        }

        public System.Byte RecordMode
        {
            get { return _RecordMode; }
            set { SetPropertyValue("RecordMode", ref _RecordMode, value); }
        }

        public System.DateTime StartRecTime
        {
            get { return _StartRecTime; }
            set { SetPropertyValue("StartRecTime", ref _StartRecTime, value); }
        }

        /// <summary>
        /// Held as an Int32 but stored in two bytes. toByteArray keeps only the low 16 bits, so
        /// 70000 is written as 4464.
        /// </summary>
        public System.Int32 RecInterval
        {
            get { return _RecInterval; }
            set { SetPropertyValue("RecInterval", ref _RecInterval, value); }
        }

        public override ByteArray toByteArray()
        {
            // Fields are appended at the same offsets that fromByteArray reads them from.
            ByteArray ba = new ByteArray(20);
            ba.counter = 0;
            ba.append_u16_BE((ushort)this.RecInterval);
            ba.append_u8(this.uLN);
            ba.append_u8(this.uLL);
            ba.append_u8(this.iL);
            ba.append_u8(this.uTHD);
            ba.append_u8(this.iTHD);
            ba.append_u8(this.cos_FI);
            ba.append_u8(this.pwr);
            ba.append_u8(this.var);
            ba.append_u8(this.VA);
            // Byte 11 is stepped over rather than written, so it keeps whatever the new buffer
            // holds there.
            ba.counter += 1;
            ba.append_u8(this.Freq_Temp);
            ba.append_u8(this.harm);
            ba.append_u8(this.harm_degree);
            ba.append_u8(this.RecordMode);
            // Fills bytes 16 to 19 with the packed start time.
            ba.append_ByteArray(QUADETORTime.dateTimeToPackedTime(this.StartRecTime, false));
            
            return ba;
        }   
    }
}
