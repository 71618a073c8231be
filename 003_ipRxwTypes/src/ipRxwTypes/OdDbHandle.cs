/*
 * Public 8-byte native mirror whose single operation, CopyFrom, is delegated to Module1.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Lis;


[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct OdDbHandle
{
    private long m_High;

    [SpecialName]
    unsafe public static void CopyFrom(OdDbHandle* A_0, OdDbHandle* A_1)
    {
        Module1.AssignOdDbHandle(A_0, A_1);
    }
}
