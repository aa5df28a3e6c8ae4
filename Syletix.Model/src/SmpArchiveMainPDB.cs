/*
 * An XPO record holding the four power channel values of an archive entry. The p1 to p4 properties
 * are persisted and the NonPersistent public fields keep the in-memory values. A missing value is
 * NaN in memory and is exchanged with the marker −1e+38 at the property boundary, so it survives a
 * save and load as NaN.
 */
using DevExpress.Xpo;
using QUADETOR.Structures.SMP;
using QUADETOR.Types;
using QUADETOR.Structures;

namespace Syletix.Model
{
    /// <summary>
    /// SmpArchiveMainPDB
    /// 
    /// Класс описывает основные каналы DES (мощности) на узле в архиве, сохраненные в базе данных.
    /// Включает в себя поля и свойства, сохраняемые в базе данных, а также дополнительные поля и 
    /// вычисляемые значения в формате float/
    /// </summary>
    public class SmpArchiveMainPDB : XPLiteObject
    {
        private int _Id;
        [Key(true)]
        public int Id
        {
            get { return _Id; }
            set { SetPropertyValue<int>("Id", ref _Id, value); }
        }

        /// <summary>
        /// These fields may hold NaN. Assigning them directly skips the conversion done by the
        /// properties.
        /// </summary>
        [NonPersistent]
        public float _p1 = 0f;
        [NonPersistent]
        public float _p2 = 0f;
        [NonPersistent]
        public float _p3 = 0f;
        [NonPersistent]
        public float _p4 = 0f;

        public float p1
        {
            get
            {
                // NaN is reported as −1e+38, so the stored column always gets a finite number.
                if (float.IsNaN(_p1)) { return -1e+38f; }
                return _p1;
            }
            // Anything not greater than −1e+37, including the −1e+38 marker, becomes NaN. A NaN
            // input also stays NaN, because any comparison with NaN is false.
            set { _p1 = (value > -1e+37f) ? _p1 = value : _p1 = float.NaN; }
        }

        public float p2
        {
            get { 
                if (float.IsNaN(_p2)) { return -1e+38f; }
                return _p2;
            }
            set { _p2 = (value > -1e+37f) ? _p2 = value : _p2 = float.NaN; }
        }
        public float p3
        {
            get { 
                if (float.IsNaN(_p3)) { return -1e+38f; }
                return _p3;
            }
            set { _p3 = (value > -1e+37f) ? _p3 = value : _p3 = float.NaN; }
        }

        public float p4
        {
            get { 
                if (float.IsNaN(_p4)) { return -1e+38f; }
                return _p4;
            }
            set { _p4 = (value > -1e+37f) ? _p4 = value : _p4 = float.NaN; }
        }
        #region constructors

        public SmpArchiveMainPDB(Session session) : base(session) { }
        public SmpArchiveMainPDB() : base(Session.DefaultSession) { }
        public override void AfterConstruction() { base.AfterConstruction(); }

        #endregion
    }
}
