// Stand-in for DevExpress XPO (DevExpress.Xpo, DevExpress.Xpo.DB, DevExpress.Data.Filtering), which no
// package registry serves. Only the members that this project calls; written from its callers.
using System;

namespace DevExpress.Xpo
{
    /// <summary>Unit of work that persistent objects belong to.</summary>
    public class Session
    {
    }

    /// <summary>Base of the persistent classes. Adds no public read/write property or field, because the
    /// structures travel as XML inside Protocol.Msg.</summary>
    [NonPersistent]
    public abstract class XPLiteObject
    {
        private Session session;

        protected XPLiteObject() { }

        protected XPLiteObject(Session session)
        {
            this.session = session;
        }

        public Session Session
        {
            get { return session; }
        }

        public XPClassInfo ClassInfo
        {
            get { return new XPClassInfo(GetType()); }
        }

        /// <summary>Stores the value in the field; returns whether it changed.</summary>
        protected bool SetPropertyValue<T>(string propertyName, ref T propertyValueHolder, T newValue)
        {
            if (Equals(propertyValueHolder, newValue))
                return false;
            propertyValueHolder = newValue;
            return true;
        }

        public virtual void Save()
        {
        }
    }

    /// <summary>Describes a persistent class.</summary>
    public class XPClassInfo
    {
        private readonly Type type;

        public XPClassInfo(Type type)
        {
            this.type = type;
        }

        public string FullName
        {
            get { return type.FullName; }
        }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field, Inherited = false)]
    public sealed class NonPersistentAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class DbTypeAttribute : Attribute
    {
        public DbTypeAttribute(string dbColumnTypeName)
        {
            DbColumnTypeName = dbColumnTypeName;
        }

        public string DbColumnTypeName { get; private set; }
    }
}

namespace DevExpress.Xpo.DB
{
    /// <summary>Whether a data layer may create the database and its tables.</summary>
    public enum AutoCreateOption
    {
        DatabaseAndSchema,
        SchemaOnly,
        None,
        SchemaAlreadyExists
    }
}

namespace DevExpress.Data.Filtering
{
    /// <summary>Base of the query criteria.</summary>
    public abstract class CriteriaOperator
    {
    }
}
