/*
 * Size 16 reserves room for two doubles, though only m_x is declared; CopyFrom delegates to
 * Module1.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Lis;

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct OdGeVector2d
{
    private double m_x;

    [SpecialName]
    unsafe public static void CopyFrom(OdGeVector2d* A_0, OdGeVector2d* A_1)
    {
        Module1.AssignVector2d(A_0, A_1);
    }
}
