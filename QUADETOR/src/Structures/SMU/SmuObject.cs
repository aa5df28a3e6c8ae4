/*
 * Holds two strings in a fixed 64-byte structure, objekt in bytes 0-31 and measName in bytes
 * 32-63, converted with ByteArray.bytesToString and stringToBytes.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;

namespace QUADETOR.Structures.SMU
{
    public class SmuObject : QuadetorStructure
    {
        private string _objekt;

        public string objekt
        {
            get { return _objekt; }
            set { SetPropertyValue<string>("objekt", ref _objekt, value); }
        }

        private string _measName;

        public string measName
        {
            get { return _measName; }
            set { SetPropertyValue<string>("measName", ref _measName, value); }
        }
        
        public SmuObject(ByteArray structure)
        {
            this.fromByteArray(structure);
        }

        public override void fromByteArray(ByteArray structure)
        {
            // Requires all 64 bytes, then reads from offset 0 regardless of where the counter
            // stood.
            structure.checkNullAndLength(structure, "SmuObject", 64);
            structure.counter = 0;
            objekt = ByteArray.bytesToString(structure.read_ByteArray(32).bytes);
            measName = ByteArray.bytesToString(structure.read_ByteArray(32).bytes);
        }

        public override ByteArray toByteArray()
        {
            ByteArray ret = new ByteArray(64);
            ret.counter = 0;
            ret.append_ByteArray(ByteArray.stringToBytes(objekt));
            // Jumping to 32 makes measName start at its fixed slot even when objekt's bytes are
            // fewer than 32.
            ret.counter = 32;
            ret.append_ByteArray(ByteArray.stringToBytes(measName));
            return ret;
        }
    }
}
