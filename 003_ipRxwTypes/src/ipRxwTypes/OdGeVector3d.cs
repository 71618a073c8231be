/*
 * Size 24 reserves room for three doubles, though only m_x is declared; CopyFrom delegates to
 * Module1.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Lis;

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct OdGeVector3d
{
    private double m_x;

    [SpecialName]
    unsafe public static void CopyFrom(OdGeVector3d* A_0, OdGeVector3d* A_1)
    {
        Module1.AssignVector3d(A_0, A_1);
    }
}
