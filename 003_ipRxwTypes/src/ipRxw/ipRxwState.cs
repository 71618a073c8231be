/*
 * Queries native editor state. Tag-kind tests on an entity and a reference-edit test on a database
 * pass the native pointer from UnmanagedObject to Module1 and return its bool, while isDragging
 * returns the native int as is.
 */
using Icad;
using Lis;
using Teigha.DatabaseServices;

namespace rensato.rxw
{
    public class rxwState
    {
        public rxwState() { }

        public bool isOI_IntervalTag(Entity tag)
        {
            unsafe
            {

                return Module1.IsOIIntervalTag((OdDbEntity*)tag.UnmanagedObject.ToPointer());
            }
        }


        public bool isCellTag(Entity tag)
        {
            unsafe
            {
                return Module1.IsCellTag((OdDbEntity*)tag.UnmanagedObject.ToPointer());
            }
        }


        public bool isRefEditMode(Database db)
        {
            unsafe
            {
                return Module1.IsRefEditMode((OdDbDatabase*)db.UnmanagedObject.ToPointer());
            }
        }

        public int isDragging()
        {
            return Module1.icedIsDragging();
        }
    }
}
