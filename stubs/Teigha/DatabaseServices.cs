// Stand-in for Teigha.DatabaseServices of the Teigha .NET SDK (ODA), which can't be had here:
// a drawing is a Database holding its objects by handle, and the layers they lie on.
using System;
using System.Collections.Generic;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
    public enum OpenMode { ForRead = 0, ForWrite = 1, ForNotify = 2 }

    public struct ObjectId
    {
        public ObjectId(Database database, long handle) { Database = database; Handle = handle; }

        public Database Database { get; }
        public long Handle { get; }
        public bool IsNull { get { return Database == null; } }

        public static ObjectId Null { get { return new ObjectId(); } }

        public DBObject GetObject(OpenMode mode)
        {
            return Database == null ? null : Database.GetObject(this);
        }

        public override string ToString() { return "(" + Handle + ")"; }
    }

    public class DBObject : RXObject
    {
        public ObjectId ObjectId { get; internal set; }
        public Database Database { get { return ObjectId.Database; } }
    }

    public class Entity : DBObject
    {
        public string Layer { get; set; } = "0";
    }

    public class Table : DBObject
    {
    }

    public class Database : RXObject
    {
        readonly Dictionary<long, DBObject> m_objects = new Dictionary<long, DBObject>();
        readonly Dictionary<string, bool> m_layers = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase) { { "0", false } };
        long m_nextHandle = 1;

        /// <summary>Adds an object to the drawing and gives it its id.</summary>
        public ObjectId AddDBObject(DBObject obj)
        {
            obj.ObjectId = new ObjectId(this, m_nextHandle++);
            m_objects[obj.ObjectId.Handle] = obj;
            return obj.ObjectId;
        }

        public DBObject GetObject(ObjectId id)
        {
            DBObject obj;
            return m_objects.TryGetValue(id.Handle, out obj) ? obj : null;
        }

        public bool TryGetObjectId(long handle, out ObjectId id)
        {
            id = m_objects.ContainsKey(handle) ? new ObjectId(this, handle) : ObjectId.Null;
            return !id.IsNull;
        }

        /// <summary>Adds a layer, or changes whether it is locked.</summary>
        public void SetLayer(string name, bool isLocked) { m_layers[name] = isLocked; }

        public IEnumerable<string> LayerNames { get { return m_layers.Keys; } }

        public bool IsLayerLocked(string name)
        {
            bool locked;
            return m_layers.TryGetValue(name, out locked) && locked;
        }
    }
}
