/*
 * Mirrors an 8-byte native structure so managed code can hold it by value, with copy and destroy
 * delegated to Module1.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Lis;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Arena
{
	/// <summary>
	/// Size 16 pads each nested struct to 16 bytes, though its one field is smaller.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size=16)]
	[NativeCppClass]
	internal struct Buffer
	{private int index;
	}
	[StructLayout(LayoutKind.Sequential, Size=16)]
	[NativeCppClass]
	internal struct reallocator
	{	private long seg;
	}
	
	private long pBuffer;

    [SpecialName]
    unsafe public static void CopyFrom(Arena* A_0, Arena* A_1)
    {
        Module1.AssignArena(A_0, A_1);
    }

    [SpecialName]
    unsafe public static void Destroy(Arena* A_0)
    {
        Module1.DestroyArena(A_0);
    }
}
