/*
 * 8-byte mirror of a native string holding one 64-bit field; CopyFrom and Destroy pass raw
 * pointers to Module1's assign and destroy functions.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Lis;


[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct IcString
{
    private long m_pszData;

    [SpecialName]
    unsafe public static void CopyFrom(IcString* A_0, IcString* A_1)
    {
        Module1.AssignIcString(A_0, A_1);
    }

    [SpecialName]
    unsafe public static void Destroy(IcString* A_0)
    {
        Module1.DestroyIcString(A_0);
    }
}
