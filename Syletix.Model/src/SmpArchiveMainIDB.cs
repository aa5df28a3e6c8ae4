using System;

using DevExpress.Xpo;
using QUADETOR.Structures.SMP;
using QUADETOR.Types;

namespace Syletix.Model
{
    /// <summary>
    /// SmpArchiveMainIDB
    /// 
    /// Класс описывает основные каналы DES (токи) на узле в архиве, сохраненные в базе данных.
    /// Не добавлены дополнительные поля и вычисляемые величины, так как I1-I4 это "сырые" данные.
    /// </summary>
    public class SmpArchiveMainIDB : XPLiteObject
    {
        private int _Id;
        [Key(true)]
        public int Id
        {
            get { return _Id; }
            set { SetPropertyValue<int>("Id", ref _Id, value); }
        }

        /// <summary>
        /// The four currents are kept as raw 16-bit device values with no scaling, so whoever
        /// displays them must apply the conversion. Unlike Id, the setters write the field directly
        /// and do not go through SetPropertyValue.
        /// </summary>
        private UInt16 _i1;

        public UInt16 i1
        {
            get { return _i1; }
            set { _i1 = value; }
        }

        private UInt16 _i2;

        public UInt16 i2
        {
            get { return _i2; }
            set { _i2 = value; }
        }
        private UInt16 _i3;

        public UInt16 i3
        {
            get { return _i3; }
            set { _i3 = value; }
        }

        private UInt16 _i4;

        public UInt16 i4
        {
            get { return _i4; }
            set { _i4 = value; }
        }

        /// <summary>
        /// XPO needs this constructor to load records within a given session. The parameterless one
        /// attaches the object to Session.DefaultSession.
        /// </summary>
        public SmpArchiveMainIDB(Session session) : base(session) { }

        public SmpArchiveMainIDB() : base(Session.DefaultSession) { }

        public override void AfterConstruction() { base.AfterConstruction(); }
    }
}
