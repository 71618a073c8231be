/*
 * 8-byte mirror of a native handle; CopyFrom uses AssignSmartHandle, and Destroy calls
 * ReleaseSmartHandle rather than a Destroy function.
 */
using Lis;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct SmartHandle
{
    private long m_pImp;

    [SpecialName]
    unsafe public static void CopyFrom(SmartHandle* A_0, SmartHandle* A_1)
    { 
        Module1.AssignSmartHandle(A_0, A_1);
    }

    [SpecialName]
    unsafe public static void Destroy(SmartHandle* A_0)
    {
        Module1.ReleaseSmartHandle(A_0);
    }
}
