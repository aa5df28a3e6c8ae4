//@D2	Time data
//.W	Time of the A/D transducer
//.W	Time of the use functions
//.W	Time of the Power supply draw
//.W	Time of the Displaying
//.W	Time of the Setting
//.W	Time of the Erase
//.W	Time of the Communication
using System;
using QUADETOR.Communication;
using QUADETOR.Types;
using DevExpress.Xpo;


namespace QUADETOR.Structures.SMP
{
    /// <summary>
    /// Holds seven 16-bit time values decoded from an 18-byte buffer. Encoding is not supported.
    /// </summary>
    [NonPersistent]
    public class SmpInfoTimes : QuadetorStructure
    {
        public SmpInfoTimes(ByteArray structure) {
            fromByteArray(structure);
        }

        /// <summary>
        /// Leaves all seven times at zero.
        /// </summary>
        public SmpInfoTimes() { }

        public SmpInfoTimes(ByteArray structure, Session session)
            : base(session) {
            fromByteArray(structure);
        }

        #region Variables

        private UInt16 _TimeAD;
        private UInt16 _TimeCalculation;
        private UInt16 _TimePowerS;
        private UInt16 _TimeDisplay;
        private UInt16 _TimeUserSet;
        private UInt16 _TimeErase;
        private UInt16 _TimeComm;

        #endregion

        #region Properties

        /// <summary>
        /// Plain field assignments, without the SetPropertyValue change notification used by
        /// SmpElmerActData and SmuStatus.
        /// </summary>
        public UInt16 TimeAD { get { return this._TimeAD; } set { this._TimeAD = value; } }
        public UInt16 TimeCalculation { get { return this._TimeCalculation; } set { this._TimeCalculation = value; } }
        public UInt16 TimePowerS { get { return this._TimePowerS; } set { this._TimePowerS = value; } }
        public UInt16 TimeDisplay { get { return this._TimeDisplay; } set { this._TimeDisplay = value; } }
        public UInt16 TimeUserSet { get { return this._TimeUserSet; } set { this._TimeUserSet = value; } }
        public UInt16 TimeErase { get { return this._TimeErase; } set { this._TimeErase = value; } }
        public UInt16 TimeComm { get { return this._TimeComm; } set { this._TimeComm = value; } }

        #endregion

        #region Methods

        public override void fromByteArray(ByteArray structure)
        {
            // 18 bytes is a 4-byte marker plus seven 2-byte times.
            structure.checkNullAndLength(
                structure,
                this.ClassInfo.FullName,
                18
             );

            // The first 32-bit value must equal 2, or the buffer is rejected. No counter reset
            // comes first, so reading starts wherever the buffer's counter stands.
            if (structure.read_u32_BE() != 2) {
                throw new InvalidStructureException(this.ClassInfo.FullName, structure);
            }
            // The times are read big-endian in the order of the header list. The use-functions
            // time lands in TimeCalculation and the setting time in TimeUserSet.
            this.TimeAD = structure.read_u16_BE();
            this.TimeCalculation = structure.read_u16_BE();
            this.TimePowerS = structure.read_u16_BE();
            this.TimeDisplay = structure.read_u16_BE();
            this.TimeUserSet = structure.read_u16_BE();
            this.TimeErase = structure.read_u16_BE();
            this.TimeComm = structure.read_u16_BE();
        }

        /// <summary>
        /// Always throws, so instances come only from parsing or from the empty constructor.
        /// </summary>
        public override ByteArray toByteArray()
        {
            throw new NotSupportedException("");
        }

        #endregion

    }
}
