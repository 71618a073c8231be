// Stand-in for the symbol tables, dictionaries and transactions of Teigha.DatabaseServices (Teigha .NET SDK, ODA):
// a drawing's layers, linetypes, text styles, dimension styles and multileader styles, read under the SDK's names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Teigha.DatabaseServices
{
    public class SymbolTableRecord : DBObject
    {
        public string Name { get; set; }
    }

    public class LayerTableRecord : SymbolTableRecord
    {
        public bool IsLocked { get; set; }
    }

    public class LinetypeTableRecord : SymbolTableRecord { }
    public class TextStyleTableRecord : SymbolTableRecord { }
    public class DimStyleTableRecord : SymbolTableRecord { }

    public class MLeaderStyle : DBObject
    {
        public string Name { get; set; }
    }

    public class SymbolTable : DBObject, IEnumerable<ObjectId>
    {
        readonly List<ObjectId> m_ids = new List<ObjectId>();

        public ObjectId Add(SymbolTableRecord record)
        {
            ObjectId id = Database.AddDBObject(record);
            m_ids.Add(id);
            return id;
        }

        public bool Has(string name) { return !this[name].IsNull; }

        public ObjectId this[string name]
        {
            // A name no record has gives the null id here, whereas the SDK's indexer throws for a
            // missing name.
            get { return m_ids.FirstOrDefault(id => string.Equals(((SymbolTableRecord)Database.GetObject(id)).Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public IEnumerator<ObjectId> GetEnumerator() { return m_ids.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class LayerTable : SymbolTable { }
    public class LinetypeTable : SymbolTable { }
    public class TextStyleTable : SymbolTable { }
    public class DimStyleTable : SymbolTable { }

    public struct DBDictionaryEntry
    {
        public DBDictionaryEntry(string key, ObjectId value) { Key = key; Value = value; }

        public string Key { get; }
        public ObjectId Value { get; }
    }

    public class DBDictionary : DBObject, IEnumerable<DBDictionaryEntry>
    {
        readonly List<DBDictionaryEntry> m_entries = new List<DBDictionaryEntry>();

        public ObjectId SetAt(string key, DBObject value)
        {
            // Keys are compared case-sensitively in this stub, whereas the SDK's dictionary
            // ignores case, so "Standard" and "standard" stay two entries here.
            m_entries.RemoveAll(e => e.Key == key);
            m_entries.Add(new DBDictionaryEntry(key, Database.AddDBObject(value)));
            return value.ObjectId;
        }

        public IEnumerator<DBDictionaryEntry> GetEnumerator() { return m_entries.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class Transaction : IDisposable
    {
        public DBObject GetObject(ObjectId id, OpenMode mode) { return id.GetObject(mode); }
        /// <summary>
        /// Both bodies are empty: changes stay whether or not Commit is called, whereas the SDK
        /// aborts them when an uncommitted transaction is disposed.
        /// </summary>
        public void Commit() { }
        public void Dispose() { }
    }

    public class TransactionManager
    {
        public Transaction StartTransaction() { return new Transaction(); }
    }

    public partial class Database
    {
        ObjectId m_layerTableId, m_linetypeTableId, m_textStyleTableId, m_dimStyleTableId, m_mleaderStyleDictionaryId;

        public TransactionManager TransactionManager { get; } = new TransactionManager();

        public ObjectId LayerTableId { get { return Table<LayerTable, LayerTableRecord>(ref m_layerTableId, "0"); } }
        public ObjectId LinetypeTableId { get { return Table<LinetypeTable, LinetypeTableRecord>(ref m_linetypeTableId, "ByBlock", "ByLayer", "Continuous"); } }
        public ObjectId TextStyleTableId { get { return Table<TextStyleTable, TextStyleTableRecord>(ref m_textStyleTableId, "Standard"); } }
        public ObjectId DimStyleTableId { get { return Table<DimStyleTable, DimStyleTableRecord>(ref m_dimStyleTableId, "Standard"); } }

        public ObjectId MLeaderStyleDictionaryId
        {
            get
            {
                if (m_mleaderStyleDictionaryId.IsNull)
                {
                    DBDictionary dict = new DBDictionary();
                    m_mleaderStyleDictionaryId = AddDBObject(dict);
                    dict.SetAt("Standard", new MLeaderStyle { Name = "Standard" });
                }
                return m_mleaderStyleDictionaryId;
            }
        }

        /// <summary>The id of a table of the drawing, made with the default records of a new drawing when first asked.</summary>
        ObjectId Table<T, R>(ref ObjectId id, params string[] defaults) where T : SymbolTable, new() where R : SymbolTableRecord, new()
        {
            if (id.IsNull)
            {
                T table = new T();
                id = AddDBObject(table);
                foreach (string name in defaults)
                    table.Add(new R { Name = name });
            }
            return id;
        }
    }
}
