/*
 * Wraps a native internal-reference-definition object in a managed entity and exposes getter and
 * setter pairs for its insert units, scaling, explode, color and visibility flags, ratio and
 * reference count. Each accessor first calls the inherited openData in read or write mode to get a
 * native handle. It then casts that handle to OdDbObject* and forwards it to the matching Module1
 * function. When openData fails, getters return a fixed fallback and setters do nothing, so a
 * caller cannot tell a failed open from a stored value. Every method uses its own local handle,
 * and the constructor only records the object id.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Teigha.DatabaseServices;
using Lis;

namespace rensato.rxw
{
	public class ipRxwInternalReferenceDefinition : RxwEntity
	{
		public unsafe OdDb.UnitsValue insertUnits()
		{
			IntPtr handle = IntPtr.Zero;
			// If the object cannot be opened for reading, this returns kUnitsUndefined instead of
			// throwing.
			if (!openData(OpenMode.ForRead, ref handle))
			{
				return OdDb.UnitsValue.kUnitsUndefined;
			}
			return Module1.IRefDefInsertUnits((OdDbObject*)handle);
		}

		public unsafe void setInsertUnits(OdDb.UnitsValue value)
		{
			IntPtr handle = IntPtr.Zero;
			// Setters open in ForWrite mode, and when that open fails the value is dropped without
			// any error.
			if (openData(OpenMode.ForWrite, ref handle))
			{
				Module1.IRefDefSetInsertUnits((OdDbObject*)handle, value);
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool anyScale()
		{
			IntPtr handle = IntPtr.Zero;
			if (!openData(OpenMode.ForRead, ref handle))
			{
				return false;
			}
			return Module1.IRefDefAnyScale((OdDbObject*)handle);
		}

		public unsafe void setAnyScale([In][MarshalAs(UnmanagedType.U1)] bool value)
		{
			IntPtr handle = IntPtr.Zero;
			if (openData(OpenMode.ForWrite, ref handle))
			{
				Module1.IRefDefSetAnyScale((OdDbObject*)handle, value);
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool explodable()
		{
			IntPtr handle = IntPtr.Zero;
			if (!openData(OpenMode.ForRead, ref handle))
			{
				return false;
			}
			return Module1.IRefDefExplodable((OdDbObject*)handle);
		}

		public unsafe void setExplodable([In][MarshalAs(UnmanagedType.U1)] bool value)
		{
			IntPtr handle = IntPtr.Zero;
			if (openData(OpenMode.ForWrite, ref handle))
			{
				Module1.IRefDefSetExplodable((OdDbObject*)handle, value);
			}
		}

		public unsafe areaScaleType scaleType()
		{
			IntPtr handle = IntPtr.Zero;
			openData(OpenMode.ForRead, ref handle);
			return areaScaleType.rxAreaConstant;
		}

		public unsafe void setScaleType(areaScaleType value)
		{
			IntPtr handle = IntPtr.Zero;
			openData(OpenMode.ForRead, ref handle);
		}

		public unsafe double iRefRatio()
		{
			IntPtr handle = IntPtr.Zero;
			if (!openData(OpenMode.ForRead, ref handle))
			{
				// Returns 1.0 when the object cannot be opened, so a failed open reads the same as
				// a ratio of one.
				return 1.0;
			}
			return Module1.IRefDefIRefRatio((OdDbObject*)handle);
		}

		public unsafe void setIRefRatio(double value)
		{
			IntPtr handle = IntPtr.Zero;
			if (openData(OpenMode.ForWrite, ref handle))
			{
				Module1.IRefDefSetIRefRatio((OdDbObject*)handle, value);
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool withoutIRef()
		{
			IntPtr handle = IntPtr.Zero;
			if (!openData(OpenMode.ForRead, ref handle))
			{
				return false;
			}
			return Module1.IRefDefWithoutIRef((OdDbObject*)handle);
		}

		public unsafe void setWithoutIRef([In][MarshalAs(UnmanagedType.U1)] bool value)
		{
			IntPtr handle = IntPtr.Zero;
			if (openData(OpenMode.ForWrite, ref handle))
			{
				Module1.IRefDefSetWithoutIRef((OdDbObject*)handle, value);
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool colorByLayer()
		{
			IntPtr handle = IntPtr.Zero;
			if (!openData(OpenMode.ForRead, ref handle))
			{
				return false;
			}
			return Module1.IRefDefColorByLayer((OdDbObject*)handle);
		}

		public unsafe void setColorByLayer([In][MarshalAs(UnmanagedType.U1)] bool value)
		{
			IntPtr handle = IntPtr.Zero;
			if (openData(OpenMode.ForWrite, ref handle))
			{
				Module1.IRefDefSetColorByLayer((OdDbObject*)handle, value);
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool showInvisible()
		{
			IntPtr handle = IntPtr.Zero;
			if (!openData(OpenMode.ForRead, ref handle))
			{
				return false;
			}
			return Module1.IRefDefShowInvisible((OdDbObject*)handle);
		}

		public unsafe void setShowInvisible([In][MarshalAs(UnmanagedType.U1)] bool value)
		{
			IntPtr handle = IntPtr.Zero;
			if (openData(OpenMode.ForWrite, ref handle))
			{
				Module1.IRefDefSetShowInvisible((OdDbObject*)handle, value);
			}
		}

		public unsafe void updateTargetEntity([In][MarshalAs(UnmanagedType.U1)] bool value)
		{
			IntPtr handle = IntPtr.Zero;
			// The value reaches the native update only when the open succeeds, and no result is
			// reported back to the caller.
			if (openData(OpenMode.ForRead, ref handle))
			{
				Module1.IRefDefUpdateTargetEntity((OdDbObject*)handle, value);
			}
		}

		public unsafe uint referencesSize()
		{
			IntPtr handle = IntPtr.Zero;
			if (!openData(OpenMode.ForRead, ref handle))
			{
				// Returns 0 on a failed open, which is indistinguishable from a definition with no
				// references.
				return 0u;
			}
			return Module1.IRefDefReferencesSize((OdDbObject*)handle);
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([In][MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// On the disposing path, base.Dispose(true) sits in finally so it still runs if
			// cleanup in the try block throws. The non-disposing path forwards false to the base
			// class.
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
				return;
			}
			base.Dispose(false);
		}

		public ipRxwInternalReferenceDefinition(ValueType entityId)
		{
			// The flag stays false if assigning Id throws, so the finally block calls
			// base.Dispose(true) to release base state before the exception leaves the
			// constructor.
			bool succeeded = false;
			try
			{
				Id = entityId;
				succeeded = true;
			}
			finally
			{
				if (!succeeded)
				{
					base.Dispose(true);
				}
			}
		}
	}
}
