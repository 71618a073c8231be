/*
 * Provides managed wrappers over entities and UI of a CAD host. RxwEntity holds a boxed object id,
 * and its openData opens that id through CadHost.Host in a given mode, handing back the unmanaged
 * pointer. Each accessor of ipRxwInternalReference builds on that open, passes the pointer to a
 * Module1 native function, and returns a fixed fallback when the open fails. ipRxwColorCombo lists
 * ByLayer, ByBlock, seven standard colors and a final "Select Color..." entry that opens the host
 * color dialog; custom colors are inserted just before that entry. SelectionSet wraps a raw
 * pointer, and its base Count and indexer return 0 and null.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using rensato;
using rensato.rxw;
using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.LayerManager;
using Teigha.Runtime;
using Lis;

namespace rensato.rxw
{
    /// <summary>
    /// Holds a pair of 64-bit name parts; the copy constructor copies both values from the source
    /// object.
    /// </summary>
    public class AdsName
    {
        public System.Int64 name1;
        public System.Int64 name2;

        public AdsName()
        {
            name1 = 0;
            name2 = 0;
        }

        public AdsName(AdsName objAdsName)
        {
            name1 = objAdsName.name1;
            name2 = objAdsName.name2;
        }
    }

    /// <summary>
    /// Key and value entry with an extra name and a visibility flag; the parameterless constructor
    /// leaves the strings null and sets visibility to rxON.
    /// </summary>
    public class tagParam
    {
        public string key;
        public string value;
        public string exName;

        public tagVisibleEunm visible;

        public tagParam(string key, string value, string exName, tagVisibleEunm visible)
        {
            this.key = key;
            this.value = value;
            this.exName = exName;
            this.visible = visible;
        }

        public tagParam()
        {
            visible = tagVisibleEunm.rxON;
        }
    }

    /// <summary>
    /// Plain data holder; the four-argument constructor keeps references to the passed id array and
    /// ids without copying them.
    /// </summary>
    public class ipSubEntityData
    {
        public ValueType subentId;
        public ValueType [] idsList;
        public ValueType selectedViaOwnerId;
        public Matrix3d  EcsToWcsMatrix;

        public ipSubEntityData()
        {
        }

        public ipSubEntityData(ValueType id, ValueType[] idList, Matrix3d xMatrix, ValueType in_selectedOwnerViaId)
        {
            subentId = id;
            idsList = idList;
            selectedViaOwnerId = in_selectedOwnerViaId;
            EcsToWcsMatrix = xMatrix;
		}

    }

    public partial class ipRxwColorCombo : ComboBox
    {
        /// <summary>
        /// Guards Initialize, so the fixed items are added only once.
        /// </summary>
        protected bool m_bInitialized;
        protected Color m_SelectedColor;
        /// <summary>
        /// Last index the user kept; HandleSelectedColor restores it when the color dialog is
        /// cancelled.
        /// </summary>
        protected int m_nSelectedIndex;
        protected string m_ByLayerStr;
        protected string m_ByBlockStr;

        /// <summary>
        /// If Initialize throws, the finally block disposes the control before the exception leaves
        /// the constructor.
        /// </summary>
        public ipRxwColorCombo()
        {
            m_bInitialized = false;
            m_nSelectedIndex = 0;
            bool bGcSuppressionByException = false;
            try
            {
                this.Initialize();
                bGcSuppressionByException = true;
            }
            finally
            {
                if (!bGcSuppressionByException)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// The order matters: GetColorName maps ACI index i to entry i - 1, so index 3 gives
        /// "Green".
        /// </summary>
        private static readonly string[] s_StandardColors = { "Red", "Yellow", "Green", "Cyan", "Blue", "Magenta", "White" };

        /// <summary>
        /// Leaves the items in this order: 0 ByLayer, 1 ByBlock, 2 to 8 the standard colors, and 9
        /// "Select Color...". The selection starts on ByLayer.
        /// </summary>
        protected void Initialize()
        {
            if (!m_bInitialized)
            {
                m_ByLayerStr = "ByLayer";
                m_ByBlockStr = "ByBlock";
                base.Items.Add(m_ByLayerStr);
                base.Items.Add(m_ByBlockStr);
                base.Items.AddRange(s_StandardColors);
                base.Items.Add("Select Color...");
                base.SelectedIndex = 0;
                m_SelectedColor = Color.FromNames(m_ByLayerStr, "");
                m_bInitialized = true;
            }
        }

        /// <summary>
        /// ACI indices up to 7 use the standard names, and higher ones become "Color N", so index
        /// 30 gives "Color 30". Colors using any other method fall back to their own ColorName.
        /// </summary>
        protected string GetColorName(Color color, bool b)
        {
            switch (color.ColorMethod)
            {
                case ColorMethod.ByLayer:
                    return m_ByLayerStr;
                case ColorMethod.ByBlock:
                    return m_ByBlockStr;
                case ColorMethod.ByAci:
                    return color.ColorIndex <= s_StandardColors.Length ? s_StandardColors[color.ColorIndex - 1] : "Color " + color.ColorIndex;
                default:
                    return color.ColorName;
            }
        }

        private void UnmanagedDispose()
        {
        }

        /// <summary>
        /// Re-reads the current combo selection before returning, so reading the color can open the
        /// color dialog when the last entry is selected.
        /// </summary>
        public Color GetSelectedColor()
        {
            HandleSelectedColor();
            return m_SelectedColor;
        }

        /// <summary>
        /// Normalizes the stored color's name through SetColorName, then selects the matching entry
        /// for aColor, inserting one if none exists.
        /// </summary>
        public void SetSelectedColor(Color aColor)
        {
            m_SelectedColor = aColor;
            SetColorName(ref m_SelectedColor);
            AddColor(aColor);
        }

        /// <summary>
        /// Opens the host color dialog seeded with the current color; the chosen color is written
        /// into aCol, and IP_NORM means the user accepted it.
        /// </summary>
        protected retcode ColorBoxDialog(ref Color aCol)
        {
            ipRxwApi rxwApi = new ipRxwApi();
            IntPtr zero = new IntPtr(0);
            return rxwApi.colorDialog(0, m_SelectedColor, ref aCol, zero);
        }

        /// <summary>
        /// The last item is the "Select Color..." prompt. If the dialog is accepted, the new color
        /// is added and becomes current; if it is cancelled, the previous index comes back so the
        /// prompt entry does not stay selected. Any other item is turned back into a color from its
        /// display text.
        /// </summary>
        protected void HandleSelectedColor()
        {
            Color color = new Color();
            if (base.SelectedIndex == base.Items.Count - 1)
            {
                if (ColorBoxDialog(ref color) == retcode.IP_NORM)
                {
                    this.AddColor(color);
                    this.m_nSelectedIndex = base.SelectedIndex;
                    this.m_SelectedColor = color;
                }
                else
                {
                    base.SelectedIndex = m_nSelectedIndex;
                }
            }
            else
            {
                m_nSelectedIndex = base.SelectedIndex;
                string itemText;
                itemText = this.GetItemText(base.SelectedItem);
                // The book name here comes from a default-constructed Color, not from the
                // previously selected color.
                m_SelectedColor = Color.FromNames(itemText, color.BookName);
            }
        }

        /// <summary>
        /// A color whose method is None clears the selection. Any other color has its name
        /// normalized, then is matched exactly against the existing items.
        /// </summary>
        protected void AddColor(Color aCol)
        {
            string strColorname = aCol.ColorName;
            if (aCol.ColorMethod == ColorMethod.None)
            {
                base.SelectedIndex = -1;
                return;
            }

            if (string.Empty != null || strColorname == "")
            {
                this.SetColorName(ref aCol);
                strColorname = aCol.ColorName;
            }

            int nIndex = base.FindStringExact(strColorname, 0);
            if (nIndex == -1)
            {
                // With 10 items the new name goes in at index 9, and "Select Color..." moves to
                // 10, so the prompt stays last.
                base.Items.Insert(base.Items.Count - 1, strColorname);
                base.SelectedIndex = base.Items.IndexOf(strColorname);
            }
            else
            {
                base.SelectedIndex = nIndex;
            }
        }

        /// <summary>
        /// Replaces aColor with Color.FromNames built from its display name, such as "Red" for ACI
        /// 1, and its original book name.
        /// </summary>
        protected void SetColorName(ref Color aColor)
        {
            string strBook;
            string strColorname;
            strBook = aColor.BookName;
            strColorname = GetColorName(aColor, false);
            aColor = Color.FromNames(strColorname, strBook);
        }

        /// <summary>
        /// WinForms raises this only for selections the user commits, not when SelectedIndex is set
        /// in code.
        /// </summary>
        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            this.HandleSelectedColor();
        }

        /// <summary>
        /// When disposing, base.Dispose runs in the finally block, so it still happens if the
        /// cleanup step throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool bDisposing)
        {
            if (bDisposing)
            {
                try
                {
                    UnmanagedDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }

            base.Dispose(false);
        }
    }
}

namespace rensato
{
    /// <summary>
    /// Base class for wrappers built on an id. Id is boxed, so it can hold a value other than an
    /// ObjectId, in which case openData fails.
    /// </summary>
    public class RxwEntity : IDisposable
    {
        protected ValueType Id;

        private void UnmanagedDispose()
        {
        }

        protected virtual void Dispose(bool bDisposing)
        {
            if (!bDisposing)
            {
                return;
            }

            UnmanagedDispose();
        }

        public RxwEntity()
        {
        }

        /// <summary>
        /// Opens Id through CadHost.Host in the given mode and returns the object's unmanaged
        /// pointer. It returns false with IntPtr.Zero when Id is not an ObjectId or the host
        /// returns null.
        /// </summary>
        protected bool openData(OpenMode mode, ref IntPtr handle)
        {
            DBObject obj = Id is ObjectId ? CadHost.Host.Open((ObjectId)Id, mode) : null;
            handle = obj == null ? IntPtr.Zero : obj.UnmanagedObject;
            return obj != null;
        }

        /// <summary>
        /// Casts the OdDb mode to OpenMode by its underlying value, so the two enums must share
        /// values.
        /// </summary>
        protected bool openData(OdDb.OpenMode mode, ref IntPtr handle)
        {
            return openData((OpenMode)mode, ref handle);
        }

        /// <summary>
        /// Standard dispose pattern: runs the disposing path, then suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(bDisposing: true);
            GC.SuppressFinalize(this);
        }
    }
}

namespace rensato.rxw
{
    public class ipRxwTag : RxwEntity
    {
        /// <summary>
        /// Stores the id; if the assignment throws, the finally block disposes the base object
        /// first.
        /// </summary>
        public ipRxwTag(ValueType id)
        {
            bool bGcSuppressionByException = false;
            try
            {
                this.Id = id;
                bGcSuppressionByException = true;
            }
            finally
            {
                if (!bGcSuppressionByException)
                {
                    base.Dispose(true);
                }
            }
        }

        public ipRxwTag()
        {
        }

        private void UnmanagedDispose()
        {
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool bDisposing)
        {
            if (bDisposing)
            {
                try
                {
                    UnmanagedDispose();
                }
                finally
                {
                    base.Dispose(bDisposing: true);
                }
                return;
            }

            base.Dispose(bDisposing: false);
        }
    }

    public class ipRxwTagReference : RxwEntity
    {
        /// <summary>
        /// Same guarded id assignment as ipRxwTag.
        /// </summary>
        public ipRxwTagReference(ValueType id)
        {
            bool bGcSuppressionByException = false;
            try
            {
                this.Id = id;
                bGcSuppressionByException = true;
            }
            finally
            {
                if (!bGcSuppressionByException)
                {
                    base.Dispose(true);
                }
            }
        }

        private void UnmanagedDispose()
        {
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool bDisposing)
        {
            if (bDisposing)
            {
                try
                {
                    UnmanagedDispose();
                }
                finally
                {
                    base.Dispose(bDisposing: true);
                }
                return;
            }

            base.Dispose(bDisposing: false);
        }
    }

    public partial class ipRxwInternalReference : RxwEntity
    {
        /// <summary>
        /// Same guarded id assignment as ipRxwTag.
        /// </summary>
        public ipRxwInternalReference(ValueType id)
        {
            bool bGcSuppressionByException = false;
            try
            {
                this.Id = id;
                bGcSuppressionByException = true;
            }
            finally
            {
                if (!bGcSuppressionByException)
                {
                    base.Dispose(true);
                }
            }
        }

        private void UnmanagedDispose()
        {
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool bDisposing)
        {
            if (bDisposing)
            {
                try
                {
                    UnmanagedDispose();
                }
                finally
                {
                    base.Dispose(bDisposing: true);
                }
                return;
            }

            base.Dispose(bDisposing: false);
        }

        /// <summary>
        /// Opens for read and passes the pointer to the native rotation getter; a failed open
        /// returns 0, which looks the same as a real zero rotation.
        /// </summary>
        public unsafe double rotate()
        {
            IntPtr objId = new IntPtr(0);

            if (!openData(OdDb.OpenMode.kForRead, ref objId))
            {
                return 0;
            }

            return Module1.IRefRotate((ipRxInternalReference*)objId);
        }

        /// <summary>
        /// Opens for write and returns eWrongObjectType for any failed open, including an id that
        /// is not an ObjectId.
        /// </summary>
        public unsafe OdResult setRotate(double val)
        {
            IntPtr objId = new IntPtr(0);

            if (!openData(OdDb.OpenMode.kForWrite, ref objId))
            {
                return OdResult.eWrongObjectType;
            }

            return Module1.IRefSetRotate((ipRxInternalReference*)objId, val);
        }

        public unsafe bool IsdrawAnno()
        {
            IntPtr objId = new IntPtr(0);

            if (!openData(OdDb.OpenMode.kForRead, ref objId))
            {
                return false;
            }

            return Module1.IRefIsDrawAnno((ipRxInternalReference*)objId);
        }

        /// <summary>
        /// Does nothing at all if the write open fails.
        /// </summary>
        public unsafe void setIsDrawAnno(bool isDraw)
        {
            IntPtr objId = new IntPtr(0);

            if (openData(OdDb.OpenMode.kForWrite, ref objId))
            {
                Module1.IRefSetIsDrawAnno((ipRxInternalReference*)objId, isDraw);
            }
        }

        public unsafe bool IsUseRefColor()
        {
            IntPtr objId = new IntPtr(0);

            if (!openData(OdDb.OpenMode.kForRead, ref objId))
            {
                return false;
            }

            return Module1.IRefIsUseRefColor((ipRxInternalReference*)objId);
        }

        /// <summary>
        /// Does nothing at all if the write open fails.
        /// </summary>
        public unsafe void setUseRefColor(bool isUseRefColor)
        {
            IntPtr objId = new IntPtr(0);

            if (openData(OdDb.OpenMode.kForWrite, ref objId))
            {
                Module1.IRefSetUseRefColor((ipRxInternalReference*)objId, isUseRefColor);
            }
        }

        /// <summary>
        /// Returns RTERROR cast to int when the open fails, and otherwise the native result code.
        /// </summary>
        public unsafe int spatialFilter_Delete()
        {
            IntPtr objId = new IntPtr(0);

            if (!openData(OdDb.OpenMode.kForWrite, ref objId))
            {
                return (int)promptStatus.RTERROR;
            }

            return Module1.IRefSpatialFilterDelete((ipRxInternalReference*)objId);
        }

        /// <summary>
        /// Opens for write; a failed open returns RTERROR as int, otherwise the native switch
        /// result is returned.
        /// </summary>
        public unsafe int spatialFilter_SwitchOnOff(bool value)
        {
            IntPtr objId = new IntPtr(0);

            if (!openData(OdDb.OpenMode.kForWrite, ref objId))
            {
                return (int)promptStatus.RTERROR;
            }

            return Module1.IRefSpatialFilterSwitchOnOff((ipRxInternalReference*)objId, value);
        }

        /// <summary>
        /// A failed read open returns false, the same as having no filter.
        /// </summary>
        public unsafe bool spatialFilter_HasFilter()
        {
            IntPtr objId = new IntPtr(0);

            if (!openData(OdDb.OpenMode.kForRead, ref objId))
            {
                return false;
            }

            return Module1.IRefSpatialFilterHasFilter((ipRxInternalReference*)objId);
        }
    }

    /// <summary>
    /// Builds wrappers without checking or opening the id; any problem shows up only when an
    /// accessor opens it.
    /// </summary>
    public class ipRxwFactory
    {
        public ipRxwFactory()
        {
        }

        public ipRxwTagReference OpenRef(ValueType id)
        {
            return new ipRxwTagReference(id);
        }

        public ipRxwInternalReference OpenInternalReference(ValueType id)
        {
            return new ipRxwInternalReference(id);
        }
    }

    public partial class SelectionSet : IDisposable
    {
        /// <summary>
        /// Raw pointer returned by getSelectionSet; the Database constructor stores the database's
        /// own unmanaged pointer here.
        /// </summary>
        private IntPtr m_pSSet;

        private void UnmanagedDispose()
        {
        }

        protected virtual void Dispose(bool bDisposing)
        {
            if (!bDisposing)
            {
                return;
            }

            UnmanagedDispose();
        }

        public SelectionSet(IntPtr pInt)
        {
            this.m_pSSet = pInt;
        }

        protected SelectionSet()
        {
        }

        public SelectionSet(Database pDb) : this(pDb.UnmanagedObject)
        {
        }

        public IntPtr getSelectionSet()
        {
            return this.m_pSSet;
        }

        public static SelectionSet createObject(Database pDb)
        {
            return new SelectionSet(pDb);
        }

        public void setSelectionSet(IntPtr pSet)
        {
            this.m_pSSet = pSet;
        }

        public virtual int Count
        {
            get { return 0; }
        }

        /// <summary>
        /// Copies this[0] to this[Count - 1] into items starting at index, and reads Count again on
        /// each pass; with the base Count of 0, nothing is written.
        /// </summary>
        public void CopyTo(ValueType[] items, int index)
        {
            int num = 0;
            if (0 < Count)
            {
                do
                {
                    items[num + index] = this[num];
                    num++;
                } while (num < Count);
            }
        }

        /// <summary>
        /// Same loop, using SetValue so it works with arrays that are not typed as ValueType[].
        /// </summary>
        public virtual void CopyTo(System.Array items, int index)
        {
            int num = 0;
            if (0 < Count)
            {
                do
                {
                    items.SetValue(this[num], num + index);
                    num++;
                } while (num < Count);
            }
        }

        /// <summary>
        /// Returns the set itself as the lock target.
        /// </summary>
        public virtual object SyncRoot
        {
            get { return this; }
        }

        public virtual bool IsSynchronized
        {
            get { return false; }
        }

        public virtual System.Collections.IEnumerator getEnumerator()
        {
            return null;
        }

        public virtual ValueType[] getObjectIds()
        {
            return null;
        }

        /// <summary>
        /// The base indexer returns null for every index.
        /// </summary>
        public virtual ValueType this[int index]
        {
            get { return null; }
        }

        public void Dispose()
        {
            Dispose(bDisposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
