/*
 * Forwards each call to native Module1 or host functions: transactions, project and working
 * database lookup, Excel connection, selection and cursor, coordinate conversion, regeneration and
 * redraw, and the color dialog. The class keeps no state of its own. Database getters wrap a
 * native pointer in a Teigha Database through RXObject.Create. Most display calls turn the native
 * ErrorStatus into a bool that is true only for kOk.
 */
using Icad;
using Lis;
using System;
using Teigha.Runtime;
using Teigha.DatabaseServices;
using Teigha.GraphicsInterface;
using Teigha.GraphicsSystem;

namespace rensato.rxw
{
    public class ipRxwApi
    {
        public ipRxwApi() { }

        /// <summary>
        /// Returns a new ipRxwFactory on each call; nothing is cached.
        /// </summary>
        public ipRxwFactory factory()
        {
            return new ipRxwFactory();
        }

        public int getProductVersion()
        {
            return Module1.GetProductVersion();
        }

        public int startTransaction()
        {
            return Module1.sdsi_starttransaction();
        }

        public int endTransaction()
        {
            return Module1.sdsi_endtransaction();
        }

        public int abortTransaction()
        {
            return Module1.sdsi_aborttransaction();
        }

        /// <summary>
        /// Shifts the index up by one before the native call, so index 0 asks for native project
        /// database 1; this pairs with getProjectDatabaseCount, which subtracts one. The wrapper is
        /// made with autoDelete false, so it does not take ownership of the native database.
        /// </summary>
        public Database getProjectDatabase(int index)
        {
            unsafe
            {
                IntPtr pDatabase = new IntPtr(Module1.GetProjectDatabase(index + 1));
                return (Database)RXObject.Create(pDatabase, false);
            }
        }

        public Database getProjectMainDatabase()
        {
            unsafe
            {
                IntPtr pDatabase = new IntPtr(Module1.GetProjectMainDatabase());
                return (Database)RXObject.Create(pDatabase, false);
            }
        }

        /// <summary>
        /// Reads the working database from the host application services; when those services are
        /// null, a zero pointer goes to RXObject.Create and GetWorkingDatabase is not called.
        /// </summary>
        public Database getCurrentDatabase()
        {
            unsafe
            {
                IntPtr pDatabase = new IntPtr(Module1.icdbHostApplicationServices() ==
                    null ? null : Module1.GetWorkingDatabase(Module1.icdbHostApplicationServices()));
                return (Database)RXObject.Create(pDatabase, false);
            }
        }

        /// <summary>
        /// Reports one less than the native count, e.g. a native count of 4 is returned as 3,
        /// matching the one-based shift in getProjectDatabase.
        /// </summary>
        public int getProjectDatabaseCount()
        {
            return Module1.GetProjectDatabaseCount() - 1;
        }
        public int excelConnect()
        {
            return Module1.sdsi_excelConnect();
        }

        public int excelDisConnect()
        {
            return Module1.sdsi_excelDisConnect();
        }

        public int excelConnectWithProject()
        {
            return Module1.sdsi_excelConnectWithProject();
        }

        /// <summary>
        /// Passes null for both arguments of icedSSSetFirst and returns the native status as an
        /// int.
        /// </summary>
        public unsafe int setSelectionNull()
        {
            return Module1.icedSSSetFirst(null, null);
        }

        public int setCurrentCursor(int id)
        {
            return Module1.icedSetCurrentCursor(id);
        }

        /// <summary>
        /// These conversions pass the caller's raw pointers to native code unchanged, so input,
        /// output and any normal must point to memory that stays valid and fixed for the call.
        /// </summary>
        public unsafe bool ucs2Wcs(double* input, double* output, bool vec)
        {

            return Module1.icdbUcs2Wcs(input, output, vec);
        }
        public unsafe bool wcs2Ucs(double* input, double* output, bool vec)
        {

            return Module1.icdbWcs2Ucs(input, output, vec);
        }

        public unsafe bool wcs2Ecs(double* input, double* output, double* norm, bool vec)
        {

            return Module1.icdbWcs2Ecs(input, output, norm, vec);
        }

        public unsafe bool ucs2Ecs(double* input, double* output, double* norm, bool vec)
        {

            return Module1.icdbUcs2Ecs(input, output, norm, vec);
        }

        public unsafe bool ecs2Wcs(double* input, double* output, double* norm, bool vec)
        {

            return Module1.icdbEcs2Wcs(input, output, norm, vec);
        }
        public unsafe bool ecs2Ucs(double* input, double* output, double* norm, bool vec)
        {

            return Module1.icdbEcs2Ucs(input, output, norm, vec);
        }

        public bool regenAll()
        {
            unsafe
            {
                return Module1.icedRegenAll() == Icad.ErrorStatus.kOk;
            }
        }

        public bool redrawAll()
        {
            unsafe
            {
                return Module1.icedRedrawAll() == Icad.ErrorStatus.kOk;
            }
        }

        /// <summary>
        /// Unlike the other regen and redraw overloads, this returns the native result as an int
        /// instead of comparing it with kOk.
        /// </summary>
        public unsafe int regen(Entity ent, bool bAllbDraw)
        {
            unsafe
            {
                IntPtr intPtr = ent.UnmanagedObject;
                return Module1.icedRegen((OdDbEntity*)intPtr, bAllbDraw);
            }
        }
        public bool regen(View pGsView)
        {
            unsafe
            {

                IntPtr intPtr = pGsView.UnmanagedObject;
                return Module1.icedRegen((OdGsView*)intPtr) == Icad.ErrorStatus.kOk;
            }
        }

        public bool redraw(Entity ent, int mode)
        {
            unsafe
            {
                IntPtr intPtr = ent.UnmanagedObject;
                return Module1.icedRedraw((OdDbEntity*)intPtr, mode) == Icad.ErrorStatus.kOk;
            }
        }

        public bool redraw(View pGsView, bool bAllbDraw)
        {
            unsafe
            {
                IntPtr intPtr = pGsView.UnmanagedObject;
                return Module1.icedRedraw((OdGsView*)intPtr, bAllbDraw) == Icad.ErrorStatus.kOk;
            }
        }

        public void updateDisplay()
        {
            Module1.icedUpdateDisplay();
        }

        public promptStatus restorePreviousUCS()
        {
            return (promptStatus)Module1.icedRestorePreviousUCS();
        }

        /// <summary>
        /// Passes result by reference to the host color dialog, so the chosen color is written back
        /// into the caller's variable; the host return code is cast to retcode.
        /// </summary>
        public retcode colorDialog(int flags, Teigha.Colors.Color current, ref Teigha.Colors.Color result, IntPtr hwndParent)
        {
            return (retcode)CadHost.Host.ColorDialog(ref result);
        }

    }
}
