/*
 * Size 16 reserves room for two doubles, though only m_x is declared; CopyFrom delegates to
 * Module1.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Lis;

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct OdGePoint2d
{
    private double m_x;

    [SpecialName]
    unsafe public static void CopyFrom(OdGePoint2d* A_0, OdGePoint2d* A_1)
    {
        Module1.AssignPoint2d(A_0, A_1);
    }
}
