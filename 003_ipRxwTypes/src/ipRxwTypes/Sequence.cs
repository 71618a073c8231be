/*
 * Declares, in the ATL namespace, an 8-byte native mirror that holds one 64-bit field and
 * delegates both copy and destroy to Module1.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Lis;

namespace ATL
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct Sequence
    {
        private long m_pData;

        [SpecialName]
        unsafe public static void CopyFrom(Sequence* A_0, Sequence* A_1)
        {
            Module1.AssignSequence(A_0, A_1);
        }

        [SpecialName]
        unsafe public static void Destroy(Sequence* A_0)
        {
            Module1.DestroySequence(A_0);
        }
    }
}
