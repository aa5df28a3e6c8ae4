/*
 * Stores a PQ event waveform record through XPO under a key struct that holds a measurement name
 * and a reference back to its record. The key's Time, TimeOfEvent and WaveIndex read and write the
 * record's StartTime, TimeOfEvent and WaveIndex rather than copies. Both constructors point the
 * key at this object, and the structure constructor also sets the measurement name and install
 * configuration.
 */
using System;
using DevExpress.Xpo;
using QUADETOR.Structures;
using QUADETOR.Structures.SMP;
namespace Syletix.Model
{
    public class SmpArchivePqEventWaveDB : SmpArchivePqEventWave
    {
        private SmpArchivePqEventWaveDBKey _key;
        private SmpInstallConfigDB _installConfig;
        
        [PersistentAttribute()]
        [KeyAttribute()]
        [QuantityDescript(null, null)]
        public SmpArchivePqEventWaveDBKey key
        {
            get { return _key; }
            set { SetPropertyValue<SmpArchivePqEventWaveDBKey>("key", ref _key, value); }
        }

        public SmpInstallConfigDB installConfig
        {
            get { return _installConfig; }
            set { _installConfig = value; }
        }
        public SmpArchivePqEventWaveDB(ByteArray structure, Session session, SmpMeasNameDB measName,SmpInstallConfigDB installConfig)
            : base(null, structure, session)
        {
            this.installConfig = installConfig;
            // The key is a struct held in a field, so setting owner on _key changes the stored key
            // in place; Time, TimeOfEvent and WaveIndex need owner set because each dereferences
            // it.
            _key.owner = this;
            _key.measName = measName;
        }
        public SmpArchivePqEventWaveDB(Session session)
            : base(session)
        {
            _key.owner = this;
        }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
        
    }
    public struct SmpArchivePqEventWaveDBKey
    {
        /// <summary>
        /// Kept out of persistence; a key assigned through the key setter brings its own owner,
        /// which replaces this one.
        /// </summary>
        [NonPersistent]
        public SmpArchivePqEventWave owner;
        
        private SmpMeasNameDB _measName;
        public SmpMeasNameDB measName 
        {
            get { return _measName; }
            set { _measName = value; }
        }
        [QuantityDescript("Start time","ms","Time")]
        public DateTime Time
        {
            get { return owner.StartTime; }
            set { owner.StartTime = value; }
        }
        [QuantityDescript("Time of event", "ms", "Time")]
        public DateTime TimeOfEvent
        {
            get { return owner.TimeOfEvent; }
            set { owner.TimeOfEvent = value; }
        }
        [QuantityDescript("WaveIndex", "", "")]
        public byte WaveIndex
        {
            get { return owner.WaveIndex; }
            set { owner.WaveIndex = value; }
        }

    }
}
