/*
 * Answers yes/no questions about entities and databases by passing each object's native pointer,
 * taken from UnmanagedObject, to a matching Module1 Area predicate and returning its bool
 * unchanged. The class keeps no state, so each call is independent.
 */
using System.Runtime.CompilerServices;
using Icad;
using Lis;
using Teigha.DatabaseServices;

namespace rensato.rxw
{
    public class rxwArea
    {
        public rxwArea() { }

        /// <summary>
        /// The native pointer is taken without a null check, so tag must be a live, non-null
        /// wrapper.
        /// </summary>
        unsafe public bool isByRegion(Entity tag)
        {
            unsafe
            {
                return Module1.AreaIsByRegion((OdDbEntity*)tag.UnmanagedObject.ToPointer());
            }
        }

        unsafe public bool isConstant(Entity tag)
        {
            unsafe
            {
                return Module1.AreaIsConstant((OdDbEntity*)tag.UnmanagedObject.ToPointer());
            }
        }

        unsafe public bool isFeature(Entity tag)
        {
            unsafe
            {

                return Module1.AreaIsFeature((OdDbEntity*)tag.UnmanagedObject.ToPointer());
            }
        }

        unsafe public bool isAnnotative(Entity tag)
        {
            unsafe
            {
                return Module1.AreaIsAnnotative((OdDbEntity*)tag.UnmanagedObject.ToPointer());
            }
        }

        unsafe public bool isMixed(Entity tag)
        {
            unsafe
            {
                return Module1.AreaIsMixed((OdDbEntity*)tag.UnmanagedObject.ToPointer());
            }
        }
        /// <summary>
        /// The DBObject overload casts to OdDbEntity*, the same pointer type as the Entity
        /// overload, so both call the same native predicate.
        /// </summary>
        unsafe public bool isView(DBObject pObj)
        {
            unsafe
            {
                return Module1.AreaIsView((OdDbEntity*)pObj.UnmanagedObject.ToPointer());
            }
        }

        unsafe public bool isView(Entity pObj)
        {
            unsafe
            {
                return Module1.AreaIsView((OdDbEntity*)pObj.UnmanagedObject.ToPointer());
            }
        }

        /// <summary>
        /// This DBObject overload passes OdDbObject*, while the Entity overload below passes
        /// OdDbEntity*; the cast decides which pointer type native code receives.
        /// </summary>
        unsafe public bool isSheet(DBObject pObj)
        {
            unsafe
            {
                return Module1.AreaIsSheet((OdDbObject*)pObj.UnmanagedObject.ToPointer());
            }
        }

        unsafe public bool isSheet(Entity pObj)
        {
            unsafe
            {

                return Module1.AreaIsSheet((OdDbEntity*)pObj.UnmanagedObject.ToPointer());
            }
        }
        /// <summary>
        /// The exist checks take the database's own native pointer, cast to OdDbDatabase*, rather
        /// than an entity's.
        /// </summary>
        unsafe public bool existView(Database pDb)
        {
            unsafe
            {
                return Module1.AreaExistView((OdDbDatabase*)pDb.UnmanagedObject.ToPointer());
            }
        }

        unsafe public bool existSheet(Database pDb)
        {
            unsafe
            {

                return Module1.AreaExistSheet((OdDbDatabase*)pDb.UnmanagedObject.ToPointer());
            }
        }
    }
}
