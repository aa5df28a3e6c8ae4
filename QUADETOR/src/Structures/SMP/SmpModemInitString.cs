/*
 * Holds a 32-byte modem init string. fromByteArray copies the first 32 bytes of the input into a
 * new QuadetorString, toByteArray returns that same object, and the quadetorString property reads
 * or replaces its text.
 */
using log4net;
using QUADETOR.Types;
using DevExpress.Xpo;

namespace QUADETOR.Structures.SMP
{
    public class SmpModemInitString : QuadetorStructure
    {
        public SmpModemInitString(ByteArray structure) {
            fromByteArray(structure);
        }

        public SmpModemInitString(ByteArray structure, Session session)
            : base(session)
        {
            fromByteArray(structure);
        }

        private static readonly ushort SmpModemInitStringSize = 32;
        protected static readonly ILog log = LogManager.GetLogger(typeof(SmpModemInitString));

        private QuadetorString _quadetorString;

        public override void fromByteArray(ByteArray structure)
        {
            _quadetorString = new QuadetorString(SmpModemInitStringSize);
            // Only the first 32 bytes are copied, and the input object itself is not kept.
            structure.read_ByteArray(0, SmpModemInitStringSize).bytes.CopyTo(_quadetorString.bytes, 0);
        }

        public override ByteArray toByteArray()
        {
            return _quadetorString;
        }

        /// <summary>
        /// The getter needs fromByteArray to have run first, because _quadetorString is only
        /// created there.
        /// </summary>
        public string quadetorString {
            get { return _quadetorString.Value; }
            set {
                // A new value is accepted only when a string exists and its LengthMaximal is 31,
                // one less than the 32-byte size. Otherwise the only effect is the fatal log
                // entry.
                if (_quadetorString == null || (_quadetorString.LengthMaximal + 1 != SmpModemInitStringSize)) {
                    log.Fatal("Incorrect size of modem InitString");
                    return;
                }
                _quadetorString.Value = value;
            }
        }

        public string ToString()
        {
            return quadetorString.ToString();
        }
    }
}
