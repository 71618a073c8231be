/*
 * Declares a 360-byte opaque Volume type and two enums whose zero members, kForRead and
 * kUnitsUndefined, are their default values.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace OdSi
{
    [StructLayout(LayoutKind.Sequential, Size = 360)]
    [NativeCppClass]
    internal struct Volume
    {
    }
}

namespace OdDb
{
    public enum OpenMode
    {
        kForRead = 0,
        kForWrite = 1
    }

    public enum UnitsValue
    {
        kUnitsUndefined = 0,
        kUnitsMeters = 6
    }
}
