/*
 * Persists device properties through XPO and converts them to and from a 16-byte block. The block
 * holds six 16-bit words at offsets 0 to 11 (serFabric, serNo, deviceType, propsType, fwVersion,
 * chkVersion), followed by four reserved bytes at offsets 12 to 15.
 */
using DevExpress.Xpo;
using QUADETOR.Types;

namespace QUADETOR.Structures.Xpo
{
    /// <summary>
    /// Přístrojové vlastnosti
    /// </summary>
    [XpoPersistent("DevProps")]
    public partial class PersistentDevProps : XpoQuadetorStructure
    {

        #region Constructors
        public PersistentDevProps()
        {
        }

        public PersistentDevProps(Session session)
            : base(session)
        {
        }

        public PersistentDevProps(QUADETOR.Types.ByteArray structure)
        {
            fromByteArray(structure);
        }
        #endregion

        #region QuadetorStructure

        public override QUADETOR.Types.ByteArray toByteArray()
        {
            QUADETOR.Types.ByteArray str = new ByteArray(16);
            str.counter = 0;
            str.append_u16(serFabric.w);
            str.append_u16(serNo.w);
            str.append_u16(deviceType.deviceType);
            str.append_u16(propsType.propsType);
            str.append_u16(fwVersion.w);
            str.append_u16(chkVersion.w);
            // reserved must hold at least 4 bytes, or this throws.
            QUADETOR.Types.ByteArray bt = new QUADETOR.Types.ByteArray(4);
            // The four reserved bytes are gathered into their own ByteArray and then appended as
            // one block.
            for (int i = 0; i < 4; i++)
            {
                bt.append_u8(reserved[i]);
            }
            str.append_ByteArray(bt);
            return str;
        }

        public override void fromByteArray(QUADETOR.Types.ByteArray structure)
        {
            structure.checkNullAndLength(structure, "DevPropsType", 16);
            // The reset makes the six words and the reserved bytes come from fixed offsets
            // starting at 0.
            structure.counter = 0;
            serFabric = structure.read_u16();
            serNo = structure.read_u16();
            deviceType = structure.read_u16();
            propsType = structure.read_u16();
            fwVersion = structure.read_u16();
            chkVersion = structure.read_u16();
            // The array holds 14 entries but only the first four are read, so entries 4 to 13 stay
            // zero, and toByteArray writes back only the first four.
            reserved = new byte[14];
            for (int i = 0; i < 4; i++)
            {
                reserved[i] = structure.read_u8();
            }
        }
        #endregion
    }
}
