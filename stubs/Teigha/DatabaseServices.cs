// Stand-in for Teigha.DatabaseServices of the Teigha .NET SDK (ODA), which can't be had here:
// a drawing is a Database holding its objects by handle, and the layers they lie on.
using System;
using System.Collections.Generic;
using System.Linq;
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

        /// <summary>
        /// The mode is ignored and no transaction is needed: the object comes straight from its
        /// database's table. Teigha's ObjectId.GetObject instead opens the object in the given mode
        /// through the top transaction.
        /// </summary>
        public DBObject GetObject(OpenMode mode)
        {
            return Database == null ? null : Database.GetObject(this);
        }

        public override string ToString() { return "(" + Handle + ")"; }
    }

    public class DBObject : Teigha.GraphicsInterface.Drawable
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

    public partial class Database : RXObject
    {
        readonly Dictionary<long, DBObject> m_objects = new Dictionary<long, DBObject>();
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
        public void SetLayer(string name, bool isLocked)
        {
            LayerTable table = (LayerTable)GetObject(LayerTableId);
            LayerTableRecord layer = (LayerTableRecord)GetObject(table[name]);
            if (layer == null)
                table.Add(layer = new LayerTableRecord { Name = name });
            layer.IsLocked = isLocked;
        }

        public IEnumerable<string> LayerNames
        {
            get { return ((LayerTable)GetObject(LayerTableId)).Select(id => ((LayerTableRecord)GetObject(id)).Name); }
        }

        public bool IsLayerLocked(string name)
        {
            LayerTableRecord layer = (LayerTableRecord)GetObject(((LayerTable)GetObject(LayerTableId))[name]);
            return layer != null && layer.IsLocked;
        }
    }
}
