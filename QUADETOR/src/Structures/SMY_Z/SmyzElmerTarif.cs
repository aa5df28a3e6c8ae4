/*
 * Wraps a 6-byte block that is not interpreted: fromByteArray checks the length and copies the six
 * bytes into ElmerTarif, and toByteArray writes them back unchanged.
 */
using QUADETOR.Communication;

namespace QUADETOR.Structures.SMY_Z
{
    public class SmyzElmerTarif : QuadetorStructure
    {
        private byte[] _ElmerTarif;

        public SmyzElmerTarif(ByteArray structure)
        {
            fromByteArray(structure);
        }

        public override void fromByteArray(ByteArray structure)
        {
            structure.checkNullAndLength(structure, "SmyzElmerTarif", 6);
            structure.counter = 0;


            this.ElmerTarif = new byte[6];
            this.ElmerTarif = structure.read_ByteArray(6).bytes;
        }

        public byte[] ElmerTarif
        {
            get { return _ElmerTarif; }
            set
            {
                SetPropertyValue("ElmerTarif", ref _ElmerTarif, value);
            }
        }


        public override ByteArray toByteArray()
        {
            ByteArray retval = new ByteArray(6);
            retval.counter = 0;

            // ElmerTarif is written as it stands, so it must still hold six bytes for the output
            // to match the 6-byte size given to the ByteArray and the length fromByteArray checks.
            retval.append_ByteArray(this.ElmerTarif);

            return retval;
        }

    }
}
