/*
 * Converts an analog input configuration to and from 16 big-endian bytes: two floats, k and q,
 * then two 32-bit unsigned values, quantity and unit. SmpOutputConfig reads one of these from the
 * last 16 bytes of its block.
 */
using QUADETOR;
using QUADETOR.Structures;

using log4net;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;

namespace QUADETOR.Structures.SMP
{
    /// <summary>
    /// konfigurace analogového vstupu
    /// </summary>
    [NonPersistent]
    public class SmpInputConfig :
            QuadetorStructure
    {
        public SmpInputConfig(Session session) : base(session) { }

        public SmpInputConfig() { }

        public SmpInputConfig(ByteArray structure)
        {
            fromByteArray(structure);
        }

        public SmpInputConfig(ByteArray structure, Session session) : base(session)
        {
            fromByteArray(structure);
        }

        public override void fromByteArray(ByteArray structure)
        {
            // The buffer must hold 16 bytes (4 + 4 + 4 + 4); a label string is passed along with
            // the length.
            structure.checkNullAndLength(structure,"SmpInputOutputConfig", 16);

            structure.counter = 0;
            k = structure.read_float_be(); // Nevyuziva se
            q = structure.read_float_be(); //  "analogPower"
            quantity = structure.read_u32_BE();
            unit     = structure.read_u32_BE();
        }

        private float _k;
        public float k
        {
            get { return _k; }
            set { SetPropertyValue("k", ref _k, value); }
        }

        private float _q;
        public float q
        {
            get { return _q; }
            set { SetPropertyValue("q", ref _q, value); }
        }

        private uint _quantity;
        public uint quantity
        {
            get { return _quantity; }
            set { SetPropertyValue("quantity", ref _quantity, value); }
        }

        private uint _unit;
        public uint unit
        {
            get { return _unit; }
            set { SetPropertyValue("Jednotka", ref _unit, value); }
        }

        public override ByteArray toByteArray()
        {
            // Appends in the same order that fromByteArray reads, so a parsed config writes back
            // to the same 16-byte layout.
            ByteArray data = new ByteArray(16);
            data.append_float_be(k);
            data.append_float_be(q);
            data.append_u32_BE(quantity);
            data.append_u32_BE(unit);
            return data;
        }
    }
}
