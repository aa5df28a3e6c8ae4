// Stand-in for DevExpress XPO (DevExpress.Xpo, DevExpress.Xpo.DB, DevExpress.Xpo.Metadata,
// DevExpress.Xpo.Exceptions, DevExpress.Data.Filtering), which no package registry serves. Only the
// members that this project calls; written from its callers. There is no database server here: each
// connection string gets one object store kept in memory for the life of the process, which takes the
// database's place. Saved objects are kept in it as they are, so every session on the same connection
// string (a reconnect included) finds the same objects.
using System;
using System.Collections.Generic;
using System.Reflection;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.DB.Exceptions;
using DevExpress.Xpo.Exceptions;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    /// <summary>Connection to a store; the stand-in's data layer is the in-memory store of one connection
    /// string.</summary>
    public interface IDataLayer
    {
    }

    /// <summary>Application-wide data layer and session.</summary>
    public static class XpoDefault
    {
        private static Session session;

        public static IDataLayer DataLayer { get; set; }

        /// <summary>The default session; a new one (on the current DataLayer) is made when none is set.</summary>
        public static Session Session
        {
            get
            {
                if (session == null)
                    session = new Session();
                return session;
            }
            set { session = value; }
        }

        /// <summary>Returns the data layer of the store for this connection string, creating the store the
        /// first time (the project always passes DatabaseAndSchema).</summary>
        public static IDataLayer GetDataLayer(string connectionString, AutoCreateOption autoCreateOption)
        {
            return ObjectStore.Get(connectionString ?? "");
        }
    }

    /// <summary>The objects saved under one connection string, by their class, with the key counters.</summary>
    internal class ObjectStore : IDataLayer
    {
        private static readonly Dictionary<string, ObjectStore> stores = new Dictionary<string, ObjectStore>();

        internal readonly List<XPLiteObject> Objects = new List<XPLiteObject>();
        private readonly Dictionary<Type, int> lastKeys = new Dictionary<Type, int>();

        internal static ObjectStore Get(string connectionString)
        {
            lock (stores)
            {
                ObjectStore store;
                if (!stores.TryGetValue(connectionString, out store))
                {
                    store = new ObjectStore();
                    stores.Add(connectionString, store);
                }
                return store;
            }
        }

        internal int NextKey(Type keyOwner)
        {
            int last;
            lastKeys.TryGetValue(keyOwner, out last);
            lastKeys[keyOwner] = ++last;
            return last;
        }
    }

    /// <summary>The [Key] property of a persistent class.</summary>
    internal static class KeyMember
    {
        internal static PropertyInfo Of(Type type)
        {
            foreach (PropertyInfo p in type.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
                if (p.IsDefined(typeof(KeyAttribute), true))
                    return p;
            return null;
        }

        /// <summary>Equal values (numbers and enums by value, arrays by their items), references by
        /// object.</summary>
        internal static bool Same(object a, object b)
        {
            if (Equals(a, b))
                return true;
            if (a == null || b == null)
                return false;
            if (IsNumber(a) && IsNumber(b))
                return Convert.ToDouble(a) == Convert.ToDouble(b);
            Type t = a.GetType();
            if (t.IsValueType && t == b.GetType() && t.Namespace != "System")
            {
                // a struct (composite key) compares by its persistent properties, not by its fields
                foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                    if (!p.IsDefined(typeof(NonPersistentAttribute), true) && !Same(p.GetValue(a, null), p.GetValue(b, null)))
                        return false;
                return true;
            }
            Array x = a as Array;
            Array y = b as Array;
            if (x == null || y == null || x.Length != y.Length)
                return false;
            for (int i = 0; i < x.Length; i++)
                if (!Same(x.GetValue(i), y.GetValue(i)))
                    return false;
            return true;
        }

        private static bool IsNumber(object o)
        {
            return o is Enum || (o.GetType().IsPrimitive && !(o is bool) && !(o is char)) || o is decimal;
        }
    }

    /// <summary>Unit of work that persistent objects belong to; reads and writes the store of its data
    /// layer.</summary>
    public class Session
    {
        private IDataLayer dataLayer;

        public Session()
        {
            dataLayer = XpoDefault.DataLayer;
        }

        public static Session DefaultSession
        {
            get { return XpoDefault.Session; }
        }

        private ObjectStore Store
        {
            get
            {
                ObjectStore store = (dataLayer ?? XpoDefault.DataLayer) as ObjectStore;
                if (store == null)
                    throw new InvalidOperationException("The session has no data layer");
                return store;
            }
        }

        public T FindObject<T>(CriteriaOperator criteria)
        {
            return (T)FindObject(typeof(T), criteria);
        }

        /// <summary>First stored object of the class (or a descendant) that fits the criteria; null when none
        /// does. Null criteria fit every object.</summary>
        public object FindObject(Type classType, CriteriaOperator criteria)
        {
            foreach (XPLiteObject o in Select(classType, criteria))
                return o;
            return null;
        }

        public T GetObjectByKey<T>(object id)
        {
            PropertyInfo key = KeyMember.Of(typeof(T));
            foreach (XPLiteObject o in Select(typeof(T), null))
                if (KeyMember.Same(key.GetValue(o, null), id))
                    return (T)(object)o;
            return default(T);
        }

        /// <summary>The store keeps objects, not tables, so there is no schema to create.</summary>
        public void UpdateSchema(params Type[] types)
        {
        }

        /// <summary>The session keeps no copies of stored objects (each query reads the store), so there is
        /// nothing cached to drop.</summary>
        public void DropIdentityMap()
        {
        }

        internal List<XPLiteObject> Select(Type classType, CriteriaOperator criteria)
        {
            List<XPLiteObject> found = new List<XPLiteObject>();
            lock (Store)
            {
                foreach (XPLiteObject o in Store.Objects)
                    if (classType.IsInstanceOfType(o) && (ReferenceEquals(criteria, null) || criteria.Fit(o)))
                        found.Add(o);
            }
            return found;
        }

        /// <summary>Stores the object: an auto-generated int key gets the next number, a key another stored
        /// object has is refused, and referenced objects not yet stored are stored with it.</summary>
        internal void Save(XPLiteObject obj)
        {
            ObjectStore store = Store;
            lock (store)
            {
                SaveObject(store, obj);
            }
        }

        private void SaveObject(ObjectStore store, XPLiteObject obj)
        {
            if (store.Objects.Contains(obj))
                return;
            Type type = obj.GetType();
            PropertyInfo key = KeyMember.Of(type);
            KeyAttribute keyAttr = (KeyAttribute)Attribute.GetCustomAttribute(key, typeof(KeyAttribute), true);
            if (keyAttr.AutoGenerate && key.PropertyType == typeof(int) && (int)key.GetValue(obj, null) == 0)
                key.SetValue(obj, store.NextKey(key.DeclaringType), null);
            object keyValue = key.GetValue(obj, null);
            foreach (XPLiteObject other in store.Objects)
            {
                if (key.DeclaringType.IsInstanceOfType(other) && KeyMember.Same(key.GetValue(other, null), keyValue))
                {
                    if (other.Session == obj.Session)
                        throw new DifferentObjectsWithSameKeyException();
                    throw new ConstraintViolationException("Violation of PRIMARY KEY constraint in " + type.Name + ": duplicate key " + keyValue);
                }
            }
            store.Objects.Add(obj);
            foreach (object referenced in obj.ReferencedValues())
            {
                XPLiteObject r = referenced as XPLiteObject;
                if (r != null && KeyMember.Of(r.GetType()) != null)
                    SaveObject(store, r);
            }
        }
    }

    /// <summary>Base of the persistent classes. Adds no public read/write property or field, because the
    /// structures travel as XML inside Protocol.Msg.</summary>
    [NonPersistent]
    public abstract class XPLiteObject
    {
        private Session session;
        private readonly Dictionary<string, object> delayedValues = new Dictionary<string, object>();

        protected XPLiteObject()
            : this(XpoDefault.Session)
        {
        }

        protected XPLiteObject(Session session)
        {
            this.session = session;
            AfterConstruction();
        }

        public Session Session
        {
            get { return session; }
        }

        public XPClassInfo ClassInfo
        {
            get { return new XPClassInfo(GetType()); }
        }

        /// <summary>Raised when a property gets a different value.</summary>
        public event ObjectChangeEventHandler Changed;

        /// <summary>Called once when a new object has been constructed (not when one is loaded).</summary>
        public virtual void AfterConstruction()
        {
        }

        /// <summary>Stores the value in the field; returns whether it changed.</summary>
        protected bool SetPropertyValue<T>(string propertyName, ref T propertyValueHolder, T newValue)
        {
            if (Equals(propertyValueHolder, newValue))
                return false;
            propertyValueHolder = newValue;
            OnChanged();
            return true;
        }

        /// <summary>Value of a [Delayed] property; default until set.</summary>
        protected T GetDelayedPropertyValue<T>(string propertyName)
        {
            object value;
            if (delayedValues.TryGetValue(propertyName, out value))
                return (T)value;
            return default(T);
        }

        protected bool SetDelayedPropertyValue<T>(string propertyName, T newValue)
        {
            if (Equals(GetDelayedPropertyValue<T>(propertyName), newValue))
                return false;
            delayedValues[propertyName] = newValue;
            OnChanged();
            return true;
        }

        private void OnChanged()
        {
            ObjectChangeEventHandler handler = Changed;
            if (handler != null)
                handler(this, new ObjectChangeEventArgs(ObjectChangeReason.PropertyChanged));
        }

        /// <summary>Stores the object in its session's store.</summary>
        public virtual void Save()
        {
            session.Save(this);
        }

        /// <summary>Values of the persistent reference members: public read/write or [Persistent] properties
        /// not marked [NonPersistent], the members of a struct key, and the [Delayed] values.</summary>
        internal IEnumerable<object> ReferencedValues()
        {
            foreach (PropertyInfo p in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (p.GetIndexParameters().Length > 0 || p.IsDefined(typeof(NonPersistentAttribute), true)
                    || !(p.CanWrite || p.IsDefined(typeof(PersistentAttribute), true)))
                    continue;
                if (typeof(XPLiteObject).IsAssignableFrom(p.PropertyType))
                    yield return p.GetValue(this, null);
                else if (p.IsDefined(typeof(KeyAttribute), true) && p.PropertyType.IsValueType && !p.PropertyType.IsPrimitive)
                {
                    object key = p.GetValue(this, null);
                    foreach (PropertyInfo k in p.PropertyType.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                        if (typeof(XPLiteObject).IsAssignableFrom(k.PropertyType))
                            yield return k.GetValue(key, null);
                }
            }
            foreach (object value in delayedValues.Values)
                yield return value;
        }
    }

    public delegate void ObjectChangeEventHandler(object sender, ObjectChangeEventArgs e);

    public enum ObjectChangeReason
    {
        PropertyChanged
    }

    public class ObjectChangeEventArgs : EventArgs
    {
        public ObjectChangeEventArgs(ObjectChangeReason reason)
        {
            Reason = reason;
        }

        public ObjectChangeReason Reason { get; private set; }
    }

    /// <summary>The stored objects of a class (and its descendants), read from the store when first
    /// used.</summary>
    public class XPCollection<T>
    {
        private readonly Session session;
        private List<XPLiteObject> objects;

        public XPCollection(Session session)
        {
            this.session = session;
        }

        private List<XPLiteObject> Objects
        {
            get
            {
                if (objects == null)
                    objects = session.Select(typeof(T), null);
                return objects;
            }
        }

        public int Count
        {
            get { return Objects.Count; }
        }

        public T this[int index]
        {
            get { return (T)(object)Objects[index]; }
        }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field, Inherited = false)]
    public sealed class NonPersistentAttribute : Attribute
    {
    }

    /// <summary>Marks a member stored although it is not public read/write.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class PersistentAttribute : Attribute
    {
    }

    /// <summary>Marks the key member; AutoGenerate gives an int key the next number when saved.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class KeyAttribute : Attribute
    {
        public KeyAttribute()
        {
        }

        public KeyAttribute(bool autoGenerate)
        {
            AutoGenerate = autoGenerate;
        }

        public bool AutoGenerate { get; private set; }
    }

    /// <summary>Marks a property kept through Get/SetDelayedPropertyValue.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class DelayedAttribute : Attribute
    {
    }

    /// <summary>Column size of a database; the store keeps values as they are and does not read it.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class SizeAttribute : Attribute
    {
        public SizeAttribute(int size)
        {
        }
    }

    /// <summary>Column type of a database; the store keeps values as they are and does not read it.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class DbTypeAttribute : Attribute
    {
        public DbTypeAttribute(string dbColumnTypeName)
        {
        }
    }
}

namespace DevExpress.Xpo.Metadata
{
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
}

namespace DevExpress.Xpo.Exceptions
{
    /// <summary>A second object of the same session saved with a key a stored object has.</summary>
    public class DifferentObjectsWithSameKeyException : Exception
    {
        public DifferentObjectsWithSameKeyException()
            : base("Different objects with the same key")
        {
        }
    }
}

namespace DevExpress.Xpo.DB
{
    /// <summary>Whether a data layer may create the database and its tables; the project asks for both.</summary>
    public enum AutoCreateOption
    {
        DatabaseAndSchema
    }
}

namespace DevExpress.Xpo.DB.Exceptions
{
    /// <summary>The store refused a row, as a database refuses a duplicate primary key.</summary>
    public class ConstraintViolationException : Exception
    {
        public ConstraintViolationException(string message)
            : base(message)
        {
        }
    }
}

namespace DevExpress.Data.Filtering
{
    /// <summary>Base of the query criteria, evaluated on the property values of a stored object.</summary>
    public abstract class CriteriaOperator
    {
        internal abstract bool Fit(object obj);

        /// <summary>Both criteria (the project combines only non-null ones).</summary>
        public static CriteriaOperator operator &(CriteriaOperator left, CriteriaOperator right)
        {
            return new GroupOperator(left, right);
        }

        internal static object PropertyValue(object obj, string propertyName)
        {
            for (Type t = obj.GetType(); t != null; t = t.BaseType)
            {
                PropertyInfo p = t.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (p != null)
                    return p.GetValue(obj, null);
            }
            throw new InvalidOperationException("Property " + propertyName + " not found in " + obj.GetType().FullName);
        }
    }

    /// <summary>All of the operands fit.</summary>
    public class GroupOperator : CriteriaOperator
    {
        private readonly CriteriaOperator[] operands;

        public GroupOperator(params CriteriaOperator[] operands)
        {
            this.operands = operands;
        }

        internal override bool Fit(object obj)
        {
            foreach (CriteriaOperator o in operands)
                if (!o.Fit(obj))
                    return false;
            return true;
        }
    }

    public enum BinaryOperatorType
    {
        Equal
    }

    /// <summary>Property compared with a value; a reference property compares by object.</summary>
    public class BinaryOperator : CriteriaOperator
    {
        private readonly string propertyName;
        private readonly object value;

        public BinaryOperator(string propertyName, object value, BinaryOperatorType type)
        {
            this.propertyName = propertyName;
            this.value = value;
        }

        internal override bool Fit(object obj)
        {
            return DevExpress.Xpo.KeyMember.Same(PropertyValue(obj, propertyName), value);
        }
    }

    public enum UnaryOperatorType
    {
        IsNull
    }

    public class UnaryOperator : CriteriaOperator
    {
        private readonly string propertyName;

        public UnaryOperator(UnaryOperatorType operatorType, string propertyName)
        {
            this.propertyName = propertyName;
        }

        internal override bool Fit(object obj)
        {
            return PropertyValue(obj, propertyName) == null;
        }
    }
}
