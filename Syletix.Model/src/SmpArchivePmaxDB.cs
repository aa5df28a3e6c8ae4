/*
 * Stores a Pmax archive record through XPO, extending SmpArchivePmax with a key made of the
 * record's time and a measurement name; only the constructor taking a structure fills that key.
 */
using DevExpress.Xpo;
using QUADETOR.Structures;
using QUADETOR.Structures.SMP;
namespace Syletix.Model
{
    public class SmpArchivePmaxDB : SmpArchivePmax
    {
        private SmpArchiveDBKey _key;
        [PersistentAttribute]
        [QuantityDescript(null, null)]
        [KeyAttribute()]
        public SmpArchiveDBKey key
        {
            get { return 	_key;}
            set { SetPropertyValue<SmpArchiveDBKey>("key", ref _key, value); }
        }
        public SmpArchivePmaxDB(ByteArray structure, Session session,SmpMeasNameDB measName)
            : base(null, structure, session)
        {
            // Reads Time after the base constructor has run on structure, so the key carries the
            // record's own time.
            _key.Time = base.Time;
            _key.measName = measName; 
        }
        public SmpArchivePmaxDB(Session session)
            : base(session)
        {

        }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }
}
