/*
 * Decodes and encodes a five-byte regulation parameter record, with the fields in the same order
 * both ways: ReqCos in one byte, SwitchDelay as two raw bytes, then ReqCosBandWidth and
 * ReqBandLinLimit in one byte each. Every field is stored through its SetPropertyValue-backed
 * property.
 */
using System;

namespace QUADETOR.Structures.Novar
{
    /// <summary>
    /// Parametry procesu regulace pro jeden stav 
    /// RegPar.ReqCoS, RegPar.SwitchDelay, RegPar.ReqCoSbandWidth, RegPar.ReqBandLinLimit.
    /// </summary>
    public class NovRegParType : QuadetorStructure
    {
        private Char _ReqCos;
        private Byte[] _SwitchDelay;
        private Byte _ReqCosBandWidth;
        private Char _ReqBandLinLimit;
        
        public NovRegParType(Structures.ByteArray structure)
        {
            fromByteArray(structure);
        }

        public override void fromByteArray(Structures.ByteArray structure)
        {
            structure.checkNullAndLength(structure, "NovregParType", 5);
            // Resetting the counter makes reading start at byte 0 wherever the buffer was left, so
            // the fields always come from offsets 0, 1–2, 3 and 4.
            structure.counter = 0;
            // The byte becomes a char with a code from 0 to 255; toByteArray casts it back to a
            // byte, so a char set above 255 keeps only its low 8 bits on write.
            ReqCos = (char)structure.read_u8();
            SwitchDelay = new byte[2];
            SwitchDelay = structure.read_ByteArray(2).bytes;
            ReqCosBandWidth = structure.read_u8();
            ReqBandLinLimit = (char)structure.read_u8();
        }

        public Char ReqCos
        {
            get { return _ReqCos; }
            set { SetPropertyValue("ReqCos", ref _ReqCos, value); }
        }
        public Byte[] SwitchDelay
        {
            get { return _SwitchDelay; }
            set { SetPropertyValue("SwitchDelay", ref _SwitchDelay, value); }
        }
        public Byte ReqCosBandWidth
        {
            get { return _ReqCosBandWidth; }
            set { SetPropertyValue("ReqCosBandWidth", ref _ReqCosBandWidth, value); }
        }
        public Char ReqBandLinLimit
        {
            get { return _ReqBandLinLimit; }
            set { SetPropertyValue("ReqBandLinLimit", ref _ReqBandLinLimit, value); }
        }

        public override Structures.ByteArray toByteArray()
        {
            Structures.ByteArray str = new Structures.ByteArray(5);
            str.counter = 0;
            str.append_u8((Byte)ReqCos);
            // SwitchDelay is appended as it is held; fromByteArray sets it to two bytes.
            str.append_ByteArray(SwitchDelay);
            str.append_u8(ReqCosBandWidth);
            str.append_u8((Byte)ReqBandLinLimit);
            return str;
        }
    }
}
