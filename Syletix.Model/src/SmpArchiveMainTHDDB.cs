using System;
using DevExpress.Xpo;
using QUADETOR.Structures.SMP;
using QUADETOR.Types;

namespace Syletix.Model
{
    /// <summary>
    /// SmpArchiveMainTHDDB
    /// 
    /// Класс описывает коэффициенты нелинейных искажения напряжений на узле в архиве, сохраненные в базе данных.
    /// Не добавлены дополнительные поля и вычисляемые величины, так как t1-t4 это "сырые" данные.
    /// </summary>
    public class SmpArchiveMainTHDDB : XPLiteObject
    {
        private int _Id;
        [Key(true)]
        public int Id
        {
            get { return _Id; }
            set { SetPropertyValue<int>("Id", ref _Id, value); }
        }

        /// <summary>
        /// The t1 to t4 distortion values are kept as raw 16-bit device values, unscaled, just like
        /// the currents in SmpArchiveMainIDB.
        /// </summary>
        private UInt16 _t1;

        public UInt16 t1
        {
            get { return _t1; }
            set { _t1 = value; }
        }

        private UInt16 _t2;

        public UInt16 t2
        {
            get { return _t2; }
            set { _t2 = value; }
        }
        private UInt16 _t3;

        public UInt16 t3
        {
            get { return _t3; }
            set { _t3 = value; }
        }

        private UInt16 _t4;

        public UInt16 t4
        {
            get { return _t4; }
            set { _t4 = value; }
        }

        /// <summary>
        /// XPO uses this constructor when it loads records; the parameterless one falls back to
        /// Session.DefaultSession.
        /// </summary>
        public SmpArchiveMainTHDDB(Session session) : base(session) { }

        public SmpArchiveMainTHDDB() : base(Session.DefaultSession) { }

        public override void AfterConstruction() { base.AfterConstruction(); }
    }
}
