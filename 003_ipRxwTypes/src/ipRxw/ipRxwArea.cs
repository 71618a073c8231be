using System.Runtime.CompilerServices;
using Icad;
using Lis;
using Teigha.DatabaseServices;

namespace rensato.rxw
{
    public class rxwArea
    {
        public rxwArea() { }

        unsafe public bool isByRegion(Entity tag)
        {
            unsafe
            {
                return Module1.eru((OdDbEntity*)tag.UnmanagedObject.ToPointer());
            }
        }

        unsafe public bool isConstant(Entity tag)
        {
            unsafe
            {
                return Module1.ert((OdDbEntity*)tag.UnmanagedObject.ToPointer());
            }
        }

        unsafe public bool isFeature(Entity tag)
        {
            unsafe
            {

                return Module1.ers((OdDbEntity*)tag.UnmanagedObject.ToPointer());
            }
        }

        unsafe public bool isAnnotative(Entity tag)
        {
            unsafe
            {
                return Module1.err((OdDbEntity*)tag.UnmanagedObject.ToPointer());
            }
        }

        unsafe public bool isMixed(Entity tag)
        {
            unsafe
            {
                return Module1.erq((OdDbEntity*)tag.UnmanagedObject.ToPointer());
            }
        }
        unsafe public bool isView(DBObject pObj)
        {
            unsafe
            {
                return Module1.erp((OdDbEntity*)pObj.UnmanagedObject.ToPointer());
            }
        }

        unsafe public bool isView(Entity pObj)
        {
            unsafe
            {
                return Module1.erp((OdDbEntity*)pObj.UnmanagedObject.ToPointer());
            }
        }

        unsafe public bool isSheet(DBObject pObj)
        {
            unsafe
            {
                return Module1.ero((OdDbObject*)pObj.UnmanagedObject.ToPointer());
            }
        }

        unsafe public bool isSheet(Entity pObj)
        {
            unsafe
            {

                return Module1.ero((OdDbEntity*)pObj.UnmanagedObject.ToPointer());
            }
        }
        unsafe public bool existView(Database pDb)
        {
            unsafe
            {
                return Module1.ern((OdDbDatabase*)pDb.UnmanagedObject.ToPointer());
            }
        }

        unsafe public bool existSheet(Database pDb)
        {
            unsafe
            {

                return Module1.erm((OdDbDatabase*)pDb.UnmanagedObject.ToPointer());
            }
        }
    }
}
