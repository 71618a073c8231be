/*
 * Public 8-byte mirror of a native structure holding one 64-bit field. Copying and destruction are
 * both done by Module1 functions working on raw pointers.
 */
using System;
using Icad;
using Lis;
using Teigha.GraphicsInterface;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;


[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct CoordinateBlock
{
    /// <summary>
    /// Both nested structs declare Size 16, so each occupies 16 bytes regardless of its single
    /// small field.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct Buffer
    {
        private int index;
    }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct reallocator
    {
        private long seg;
    }

    private long pBuffer;



    [SpecialName]
    unsafe public static void CopyFrom(CoordinateBlock* A_0, CoordinateBlock* A_1)
    {
        Module1.AssignCoordinateBlock(A_0, A_1);
    }

    [SpecialName]
    unsafe public static void Destroy(CoordinateBlock* A_0)
    {
        Module1.DestroyCoordinateBlock(A_0);
    }
}
