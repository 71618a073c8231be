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
			return Module1.eya(0L);
		}

		public unsafe void setInsertUnits(OdDb.UnitsValue value)
		{
			IntPtr handle = IntPtr.Zero;
			if (openData(OpenMode.ForWrite, ref handle))
			{
				Module1.exz(0L, value);
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool anyScale()
		{
			IntPtr handle = IntPtr.Zero;
			if (!openData(OpenMode.ForWrite, ref handle))
			{
				return false;
			}
			return Module1.exy(0L);
		}

		public unsafe void setAnyScale([In][MarshalAs(UnmanagedType.U1)] bool value)
		{
			IntPtr handle = IntPtr.Zero;
			if (openData(OpenMode.ForWrite, ref handle))
			{
				Module1.exx(0L, value);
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
			return Module1.exw(0L);
		}

		public unsafe void setExplodable([In][MarshalAs(UnmanagedType.U1)] bool value)
		{
			IntPtr handle = IntPtr.Zero;
			if (openData(OpenMode.ForWrite, ref handle))
			{
				Module1.exv(0L, value);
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
			return Module1.exs(0L);
		}

		public unsafe void setIRefRatio(double value)
		{
			IntPtr handle = IntPtr.Zero;
			if (openData(OpenMode.ForWrite, ref handle))
			{
				Module1.exr(0L, value);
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
			return Module1.exo(0L);
		}

		public unsafe void setWithoutIRef([In][MarshalAs(UnmanagedType.U1)] bool value)
		{
			IntPtr handle = IntPtr.Zero;
			if (openData(OpenMode.ForWrite, ref handle))
			{
				Module1.exn(0L, value);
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
			return Module1.exm(0L);
		}

		public unsafe void setColorByLayer([In][MarshalAs(UnmanagedType.U1)] bool value)
		{
			IntPtr handle = IntPtr.Zero;
			if (openData(OpenMode.ForWrite, ref handle))
			{
				Module1.exl(0L, value);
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
			return Module1.exk(0L);
		}

		public unsafe void setShowInvisible([In][MarshalAs(UnmanagedType.U1)] bool value)
		{
			IntPtr handle = IntPtr.Zero;
			if (openData(OpenMode.ForWrite, ref handle))
			{
				Module1.exj(0L, value);
			}
		}

		public unsafe void updateTargetEntity([In][MarshalAs(UnmanagedType.U1)] bool value)
		{
			IntPtr handle = IntPtr.Zero;
			if (openData(OpenMode.ForRead, ref handle))
			{
				Module1.exg(0L, false);
			}
		}

		public unsafe uint referencesSize()
		{
			IntPtr handle = IntPtr.Zero;
			if (!openData(OpenMode.ForRead, ref handle))
			{
				return 0u;
			}
			return Module1.exe(0L);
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
