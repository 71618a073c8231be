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
			if (!openData(OpenMode.ForRead, ref handle))
			{
				return OdDb.UnitsValue.kUnitsUndefined;
			}
			return Module1.eya((OdDbObject*)handle);
		}

		public unsafe void setInsertUnits(OdDb.UnitsValue value)
		{
			IntPtr handle = IntPtr.Zero;
			if (openData(OpenMode.ForWrite, ref handle))
			{
				Module1.exz((OdDbObject*)handle, value);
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
			return Module1.exy((OdDbObject*)handle);
		}

		public unsafe void setAnyScale([In][MarshalAs(UnmanagedType.U1)] bool value)
		{
			IntPtr handle = IntPtr.Zero;
			if (openData(OpenMode.ForWrite, ref handle))
			{
				Module1.exx((OdDbObject*)handle, value);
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
			return Module1.exw((OdDbObject*)handle);
		}

		public unsafe void setExplodable([In][MarshalAs(UnmanagedType.U1)] bool value)
		{
			IntPtr handle = IntPtr.Zero;
			if (openData(OpenMode.ForWrite, ref handle))
			{
				Module1.exv((OdDbObject*)handle, value);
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
				return 1.0;
			}
			return Module1.exs((OdDbObject*)handle);
		}

		public unsafe void setIRefRatio(double value)
		{
			IntPtr handle = IntPtr.Zero;
			if (openData(OpenMode.ForWrite, ref handle))
			{
				Module1.exr((OdDbObject*)handle, value);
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
			return Module1.exo((OdDbObject*)handle);
		}

		public unsafe void setWithoutIRef([In][MarshalAs(UnmanagedType.U1)] bool value)
		{
			IntPtr handle = IntPtr.Zero;
			if (openData(OpenMode.ForWrite, ref handle))
			{
				Module1.exn((OdDbObject*)handle, value);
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
			return Module1.exm((OdDbObject*)handle);
		}

		public unsafe void setColorByLayer([In][MarshalAs(UnmanagedType.U1)] bool value)
		{
			IntPtr handle = IntPtr.Zero;
			if (openData(OpenMode.ForWrite, ref handle))
			{
				Module1.exl((OdDbObject*)handle, value);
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
			return Module1.exk((OdDbObject*)handle);
		}

		public unsafe void setShowInvisible([In][MarshalAs(UnmanagedType.U1)] bool value)
		{
			IntPtr handle = IntPtr.Zero;
			if (openData(OpenMode.ForWrite, ref handle))
			{
				Module1.exj((OdDbObject*)handle, value);
			}
		}

		public unsafe void updateTargetEntity([In][MarshalAs(UnmanagedType.U1)] bool value)
		{
			IntPtr handle = IntPtr.Zero;
			if (openData(OpenMode.ForRead, ref handle))
			{
				Module1.exg((OdDbObject*)handle, value);
			}
		}

		public unsafe uint referencesSize()
		{
			IntPtr handle = IntPtr.Zero;
			if (!openData(OpenMode.ForRead, ref handle))
			{
				return 0u;
			}
			return Module1.exe((OdDbObject*)handle);
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([In][MarshalAs(UnmanagedType.U1)] bool disposing)
		{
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
