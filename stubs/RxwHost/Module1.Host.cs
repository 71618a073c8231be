// Stand-in for the natives of Lis.Module1 that call into the CAD host (IntelliCAD/SDS API, rensato's custom objects,
// the jig and menu natives): each forwards to the host stand-in CadHost.Host; native pointers are the Teigha wrappers'
// UnmanagedObject. Compiled into ipRxwTypes.csproj.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using CadHost;
using Teigha.DatabaseServices;
using Teigha.Runtime;

namespace Lis;

internal unsafe partial class Module1
{
    static T Wrapped<T>(void* p) where T : class
    {
        return DisposableWrapper.FromPointer(new IntPtr(p)) as T;
    }

    static OdDbDatabase* NativeDb(Database db)
    {
        return db == null ? null : (OdDbDatabase*)db.UnmanagedObject.ToPointer();
    }

    internal static int GetProductVersion() { return Host.ProductVersion; }

    internal static int sdsi_starttransaction() { return Host.StartTransaction(); }

    internal static int sdsi_endtransaction() { return Host.EndTransaction(); }

    /// <summary>
    /// Aborting here only counts the open transaction down, exactly like ending it, so nothing done
    /// inside it is undone; aborting a host transaction discards its changes.
    /// </summary>
    internal static int sdsi_aborttransaction() { return Host.EndTransaction(); }

    internal static OdDbDatabase* GetProjectDatabase(int index)
    {
        return (uint)index < (uint)Host.Databases.Count ? NativeDb(Host.Databases[index]) : null;
    }

    internal static OdDbDatabase* GetProjectMainDatabase() { return GetProjectDatabase(0); }

    internal static int GetProjectDatabaseCount() { return Host.Databases.Count; }

    internal static void* icdbHostApplicationServices()
    {
        return Host.Services == null ? null : Host.Services.UnmanagedObject.ToPointer();
    }

    internal static OdDbDatabase* GetWorkingDatabase(void* services) { return NativeDb(Wrapped<Services>(services).WorkingDatabase); }

    internal static int sdsi_excelConnect() { return Host.ExcelConnect(false); }

    internal static int sdsi_excelDisConnect() { return Host.ExcelDisconnect(); }

    internal static int sdsi_excelConnectWithProject() { return Host.ExcelConnect(true); }

    internal static int icedSSSetFirst(long* gset, long* pickset) { return Host.SetPickFirst(gset == null ? null : (long?)gset[0]); }

    internal static int icedSetCurrentCursor(int id) { return Host.SetCursor(id); }

    internal static bool icdbUcs2Wcs(double* input, double* output, bool vec) { return Host.UcsToWcs(input, output, vec); }

    internal static bool icdbWcs2Ucs(double* input, double* output, bool vec) { return Host.WcsToUcs(input, output, vec); }

    internal static bool icdbWcs2Ecs(double* input, double* output, double* norm, bool vec) { return Host.WcsToEcs(input, output, norm); }

    internal static bool icdbEcs2Wcs(double* input, double* output, double* norm, bool vec) { return Host.EcsToWcs(input, output, norm); }

    internal static bool icdbUcs2Ecs(double* input, double* output, double* norm, bool vec)
    {
        double* wcs = stackalloc double[3];
        return Host.UcsToWcs(input, wcs, vec) && Host.WcsToEcs(wcs, output, norm);
    }

    internal static bool icdbEcs2Ucs(double* input, double* output, double* norm, bool vec)
    {
        double* wcs = stackalloc double[3];
        return Host.EcsToWcs(input, wcs, norm) && Host.WcsToUcs(wcs, output, vec);
    }

    internal static Icad.ErrorStatus icedRegenAll() { return (Icad.ErrorStatus)Host.RegenAll(); }

    internal static Icad.ErrorStatus icedRedrawAll() { return (Icad.ErrorStatus)Host.RedrawAll(); }

    internal static int icedRegen(OdDbEntity* ent, bool bAllbDraw) { return Host.Regen(Wrapped<Entity>(ent)); }

    internal static Icad.ErrorStatus icedRegen(OdGsView* view)
    {
        return (Icad.ErrorStatus)Host.RegenView(Wrapped<Teigha.GraphicsSystem.View>(view), false);
    }

    internal static Icad.ErrorStatus icedRedraw(OdDbEntity* ent, int mode) { return (Icad.ErrorStatus)Host.Redraw(Wrapped<Entity>(ent), mode); }

    internal static Icad.ErrorStatus icedRedraw(OdGsView* view, bool bAllbDraw)
    {
        return (Icad.ErrorStatus)Host.RegenView(Wrapped<Teigha.GraphicsSystem.View>(view), true);
    }

    internal static void icedUpdateDisplay() { Host.UpdateDisplay(); }

    internal static int icedRestorePreviousUCS() { return Host.RestorePreviousUcs(); }

    static bool IsArea(void* p, AreaKind kind)
    {
        RxArea area = Wrapped<RxArea>(p);
        return area != null && area.Kind == kind;
    }

    static bool HasArea(OdDbDatabase* db, AreaKind kind)
    {
        return Host.ObjectsOf(Wrapped<Database>(db)).OfType<RxArea>().Any(a => a.Kind == kind);
    }

    internal static bool AreaIsByRegion(OdDbEntity* e) { return IsArea(e, AreaKind.ByRegion); }

    internal static bool AreaIsConstant(OdDbEntity* e) { return IsArea(e, AreaKind.Constant); }

    internal static bool AreaIsFeature(OdDbEntity* e) { return IsArea(e, AreaKind.Feature); }

    internal static bool AreaIsAnnotative(OdDbEntity* e) { return IsArea(e, AreaKind.Annotative); }

    internal static bool AreaIsMixed(OdDbEntity* e) { return IsArea(e, AreaKind.Mixed); }

    internal static bool AreaIsView(OdDbEntity* e) { return IsArea(e, AreaKind.View); }

    internal static bool AreaIsSheet(OdDbObject* o) { return IsArea(o, AreaKind.Sheet); }

    internal static bool AreaIsSheet(OdDbEntity* e) { return IsArea(e, AreaKind.Sheet); }

    internal static bool AreaExistView(OdDbDatabase* db) { return HasArea(db, AreaKind.View); }

    internal static bool AreaExistSheet(OdDbDatabase* db) { return HasArea(db, AreaKind.Sheet); }

    static bool IsTag(void* p, TagKind kind)
    {
        RxTag tag = Wrapped<RxTag>(p);
        return tag != null && tag.Kind == kind;
    }

    internal static bool IsOIIntervalTag(OdDbEntity* e) { return IsTag(e, TagKind.OIInterval); }

    internal static bool IsCellTag(OdDbEntity* e) { return IsTag(e, TagKind.Cell); }

    internal static bool IsRefEditMode(OdDbDatabase* db) { return Host.RefEditDatabases.Contains(Wrapped<Database>(db)); }

    internal static int icedIsDragging() { return Host.IsDragging ? 1 : 0; }

    internal static bool UpdateTagScheduler() { return Host.RunScheduler(); }

    internal static void icSetInputControls(int mode) { Host.InputControls = mode; }

    internal static int icGetInputControls() { return Host.InputControls; }

    internal static void icLoadToolBar(IRX_TOOLBAR_PARAM* param) { Host.Toolbars.Add(new IntPtr(param)); }

    #region jig (IcEdJig: +8 rubber band on, +12 its mask, +16 last input source, +24 drawables; ipRxwInternalJig: +32 JigHandle)
    static List<IntPtr> JigDrawables(void* jig)
    {
        return (List<IntPtr>)GCHandle.FromIntPtr(new IntPtr(((long*)jig)[3])).Target;
    }

    internal static ipRxwInternalJig* ConstructInternalJig(ipRxwInternalJig* self, rensato.rxw.ipRxwJig jig)
    {
        for (int i = 0; i < 4; i++)
            ((long*)self)[i] = 0L;
        ((long*)self)[3] = GCHandle.ToIntPtr(GCHandle.Alloc(new List<IntPtr>())).ToInt64();
        SetJigOnHandle(AllocJigHandle((JigHandle*)((byte*)self + 32)), jig);
        return self;
    }

    internal static rensato.rxw.dragStatus InternalJigDragIt(ipRxwInternalJig* self)
    {
        rensato.rxw.ipRxwJig jig = GetJigFromHandle((JigHandle*)((byte*)self + 32));
        int status = Host.Drag(() => (int)jig.sampler(), jig.update, JigDrawables(self).Count);
        ((int*)self)[4] = Host.LastInputSource;
        return (rensato.rxw.dragStatus)status;
    }

    internal static rensato.rxw.dragStatus InternalJigAppendEntityList(ipRxwInternalJig* self, OdGiDrawable* drawable)
    {
        JigDrawables(self).Add(new IntPtr(drawable));
        return rensato.rxw.dragStatus.kNormal;
    }

    internal static rensato.rxw.dragStatus InternalJigClearEntityList(ipRxwInternalJig* self)
    {
        JigDrawables(self).Clear();
        return rensato.rxw.dragStatus.kNormal;
    }

    internal static void JigSetRubberBand(IcEdJig* jig, bool onoff, int mask)
    {
        ((int*)jig)[2] = onoff ? 1 : 0;
        ((int*)jig)[3] = mask;
    }

    internal static bool JigIsRubberBandOn(IcEdJig* jig) { return ((int*)jig)[2] != 0; }

    internal static int JigGetLastInputDataSource(IcEdJig* jig) { return ((int*)jig)[4]; }
    #endregion

    /// <summary>Native ctor of the menu param: zeroed, its size in the first field.</summary>
    internal static IRX_MENU_PARAM* ConstructMenuParam(IRX_MENU_PARAM* self)
    {
        for (int i = 0; i < 4; i++)
            ((long*)self)[i] = 0L;
        *(int*)self = 32;
        return self;
    }

    #region internal reference and its definition
    static RxInternalReference IRef(rensato.ipRxInternalReference* p) { return Wrapped<RxInternalReference>(p); }

    static RxInternalReferenceDefinition IRefDef(OdDbObject* p) { return Wrapped<RxInternalReferenceDefinition>(p); }

    static IEnumerable<RxInternalReference> References(RxInternalReferenceDefinition def)
    {
        return Host.ObjectsOf(def.Database).OfType<RxInternalReference>().Where(r => r.DefinitionId.Equals(def.ObjectId));
    }

    internal static double IRefRotate(rensato.ipRxInternalReference* obj) { return IRef(obj).Rotation; }

    internal static OdResult IRefSetRotate(rensato.ipRxInternalReference* obj, double v)
    {
        RxInternalReference iref = IRef(obj);
        if (iref == null)
            return OdResult.eWrongObjectType;
        iref.Rotation = v;
        return OdResult.eOk;
    }

    internal static bool IRefIsDrawAnno(rensato.ipRxInternalReference* obj) { return IRef(obj).DrawAnno; }

    internal static void IRefSetIsDrawAnno(rensato.ipRxInternalReference* obj, bool v) { IRef(obj).DrawAnno = v; }

    internal static bool IRefIsUseRefColor(rensato.ipRxInternalReference* obj) { return IRef(obj).UseRefColor; }

    internal static void IRefSetUseRefColor(rensato.ipRxInternalReference* obj, bool v) { IRef(obj).UseRefColor = v; }

    internal static int IRefSpatialFilterDelete(rensato.ipRxInternalReference* obj)
    {
        RxInternalReference iref = IRef(obj);
        if (!iref.HasFilter)
            return Host.RTERROR;
        iref.HasFilter = iref.FilterOn = false;
        return Host.RTNORM;
    }

    internal static int IRefSpatialFilterSwitchOnOff(rensato.ipRxInternalReference* obj, bool v)
    {
        RxInternalReference iref = IRef(obj);
        if (!iref.HasFilter)
            return Host.RTERROR;
        iref.FilterOn = v;
        return Host.RTNORM;
    }

    internal static bool IRefSpatialFilterHasFilter(rensato.ipRxInternalReference* obj) { return IRef(obj).HasFilter; }

    internal static OdDb.UnitsValue IRefDefInsertUnits(OdDbObject* obj) { return (OdDb.UnitsValue)IRefDef(obj).InsertUnits; }

    internal static void IRefDefSetInsertUnits(OdDbObject* obj, OdDb.UnitsValue v) { IRefDef(obj).InsertUnits = (int)v; }

    internal static bool IRefDefAnyScale(OdDbObject* obj) { return IRefDef(obj).AnyScale; }

    internal static void IRefDefSetAnyScale(OdDbObject* obj, bool v) { IRefDef(obj).AnyScale = v; }

    internal static bool IRefDefExplodable(OdDbObject* obj) { return IRefDef(obj).Explodable; }

    internal static void IRefDefSetExplodable(OdDbObject* obj, bool v) { IRefDef(obj).Explodable = v; }

    internal static double IRefDefIRefRatio(OdDbObject* obj) { return IRefDef(obj).IRefRatio; }

    internal static void IRefDefSetIRefRatio(OdDbObject* obj, double v) { IRefDef(obj).IRefRatio = v; }

    internal static bool IRefDefWithoutIRef(OdDbObject* obj) { return IRefDef(obj).WithoutIRef; }

    internal static void IRefDefSetWithoutIRef(OdDbObject* obj, bool v) { IRefDef(obj).WithoutIRef = v; }

    internal static bool IRefDefColorByLayer(OdDbObject* obj) { return IRefDef(obj).ColorByLayer; }

    internal static void IRefDefSetColorByLayer(OdDbObject* obj, bool v) { IRefDef(obj).ColorByLayer = v; }

    internal static bool IRefDefShowInvisible(OdDbObject* obj) { return IRefDef(obj).ShowInvisible; }

    internal static void IRefDefSetShowInvisible(OdDbObject* obj, bool v) { IRefDef(obj).ShowInvisible = v; }

    /// <summary>Schedules the update of the references of the definition; at once when v.</summary>
    internal static void IRefDefUpdateTargetEntity(OdDbObject* obj, bool v)
    {
        Host.ScheduledUpdates.AddRange(References(IRefDef(obj)).Select(r => r.ObjectId));
        if (v)
            Host.RunScheduler();
    }

    internal static uint IRefDefReferencesSize(OdDbObject* obj) { return (uint)References(IRefDef(obj)).Count(); }
    #endregion
}
