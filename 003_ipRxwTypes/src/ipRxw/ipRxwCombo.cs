/*
 * Fills a WinForms ComboBox with the names of one kind of drawing-database entry, chosen by
 * ComboType, and lets callers read or set the selected name. The constructor stores the database
 * and type, then runs Initialize once. Each initializer opens a transaction, reads every record
 * name or dictionary key into Items, and commits. If filling throws, the constructor disposes the
 * control before the exception propagates.
 */
using System;
using System.Linq;
using Teigha.DatabaseServices;
using System.Windows.Forms;
using Icad;

namespace rensato.rxw
{
    public partial class ipRxwCombo : ComboBox
    {
        /// <summary>
        /// MAX matches no initializer, so a combo of that type is left empty.
        /// </summary>
        public enum ComboType
        {
            LAYER,
            LINE_TYPE,
            TEXT_STYLE,
            DIM_STYLE,
            MLEADER_STYLE,
            MAX
        };

        /// <summary>
        /// Set after the first Initialize so that a later call does not add the names a second
        /// time.
        /// </summary>
        protected bool m_bInitialized;
        protected ComboType m_eType;
        protected Database m_pDb;

        public ipRxwCombo(Database pDb, ComboType eType)
        {
            unsafe
            {
                m_bInitialized = false;
                m_eType = eType;
                m_pDb = pDb;

                bool bIsCompleted = false;
                try
                {
                    Initialize();
                    
                    bIsCompleted = true;
                }
                finally
                {
                    // Runs only when Initialize threw, disposing the partly built control; the
                    // exception still leaves the constructor.
                    if (!bIsCompleted)
                        base.Dispose(true);
                }
            }
        }


        /// <summary>
        /// Always returns true; strName becomes null when nothing is selected, because a null
        /// SelectedItem casts to a null string.
        /// </summary>
        public bool GetSelected(ref string strName)
        {
            strName = (string)this.SelectedItem;
            return true;
        }

        /// <summary>
        /// Linear scan using the culture-sensitive string.CompareTo: with Items ["0", "Walls"],
        /// SetSelected("Walls") sets SelectedIndex to 1. An empty name or no match leaves the
        /// selection unchanged; a null name is not filtered out and throws in CompareTo when Items
        /// is non-empty.
        /// </summary>
        public void SetSelected(string strName)
        {
            if (strName != "")
            {
                int i = 0;
                if (i < this.Items.Count)
                {
                    do
                    {
                        object obj = this.Items[i];
                        if (0 == strName.CompareTo((string)obj))
                        {
                            this.SelectedIndex = i;
                            break;
                        }
                        i++;
                    } while (i < this.Items.Count);
                }
            }
        }

        protected void Initialize()
        {
            if (!m_bInitialized)
            {
                switch (m_eType)
                {
                    case ComboType.LAYER:

                        Initialize_Layer();
                        break;
                    case ComboType.LINE_TYPE:

                        Initialize_LType();
                        break;
                    case ComboType.TEXT_STYLE:

                        Initialize_TStyle();
                        break;
                    case ComboType.DIM_STYLE:

                        Initialize_DStyle();
                        break;
                    case ComboType.MLEADER_STYLE:

                        Initialize_MLeaderStyle();
                        break;
                    default:
                        break;


                }


                m_bInitialized = true;
            }
        }

        protected void Initialize_Layer()
        {
            AddTableNames(m_pDb.LayerTableId);
        }

        protected void Initialize_LType()
        {
            AddTableNames(m_pDb.LinetypeTableId);
        }

        protected void Initialize_TStyle()
        {
            AddTableNames(m_pDb.TextStyleTableId);
        }

        protected void Initialize_DStyle()
        {
            AddTableNames(m_pDb.DimStyleTableId);
        }

        /// <summary>
        /// Multileader styles are read from a DBDictionary rather than a symbol table, so its keys
        /// are added instead of record names.
        /// </summary>
        protected void Initialize_MLeaderStyle()
        {
            using (Transaction tr = m_pDb.TransactionManager.StartTransaction())
            {
                DBDictionary styles = (DBDictionary)tr.GetObject(m_pDb.MLeaderStyleDictionaryId, OpenMode.ForRead);
                foreach (DBDictionaryEntry entry in styles)
                    this.Items.Add(entry.Key);
                tr.Commit();
            }
        }

        /// <summary>
        /// Opens the table and each record for read in one transaction and adds names in the
        /// table's enumeration order; the commit only ends the read, since nothing is modified.
        /// </summary>
        private void AddTableNames(ObjectId tableId)
        {
            using (Transaction tr = m_pDb.TransactionManager.StartTransaction())
            {
                SymbolTable table = (SymbolTable)tr.GetObject(tableId, OpenMode.ForRead);
                foreach (ObjectId id in table)
                    this.Items.Add(((SymbolTableRecord)tr.GetObject(id, OpenMode.ForRead)).Name);
                tr.Commit();
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                base.Dispose(true);
            }
            else
            {
                base.Dispose(false);
            }
        }

    }
}
