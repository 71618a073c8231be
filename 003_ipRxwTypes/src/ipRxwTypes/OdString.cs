/*
 * 8-byte mirror of a native string holding one 64-bit field, with copying and destruction both
 * delegated to Module1 on raw pointers.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Lis;


[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct OdString
{
    private long m_pBuffer;

    [SpecialName]
    unsafe public static void CopyFrom(OdString* A_0, OdString* A_1)
    {
        Module1.AssignOdString(A_0, A_1);
    }

    [SpecialName]
    unsafe public static void Destroy(OdString* A_0)
    {
        Module1.DestroyOdString(A_0);
    }
}
