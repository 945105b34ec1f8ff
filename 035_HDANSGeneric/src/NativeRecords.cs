/*
 * Declares fixed-size opaque value types that reserve room for native records whose fields managed
 * code never reads. Each struct has one private field at offset 0. The Size in StructLayout, not
 * that field, sets how many bytes it occupies when marshaled or embedded.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// A Size of 29 with an 8-byte long field leaves 21 trailing bytes that are reachable only through
/// pointers, and the same pattern holds through NativeRecord48. UnsafeValueType marks these types
/// as holding a buffer that can be overrun.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 29)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeRecord29
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 30)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeRecord30
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 31)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeRecord31
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeRecord32
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 33)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeRecord33
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 34)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeRecord34
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 35)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeRecord35
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeRecord36
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 37)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeRecord37
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 38)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeRecord38
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 39)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeRecord39
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeRecord40
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 41)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeRecord41
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 42)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeRecord42
{
    private long _data;
}

/// <summary>
/// This record is out of numeric order but follows the same rule: 19 bytes in total, 11 of them
/// beyond the long field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 19)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeRecord19
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 46)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeRecord46
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 47)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeRecord47
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeRecord48
{
    private long _data;
}

/// <summary>
/// The int-backed records omit UnsafeValueType; here 4 bytes of field plus 8 bytes of padding make
/// 12.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
internal struct NativeRecord12A
{
    private int _data;
}

[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
internal struct NativeRecord20
{
    private int _data;
}

[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
internal struct NativeRecord28
{
    private int _data;
}

/// <summary>
/// It has the same size as NativeRecord12A but is a distinct type, so neither can be passed where
/// the other is expected.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
internal struct NativeRecord12B
{
    private int _data;
}

/// <summary>
/// PELBEDORAsync, PELBEDORDatum, PELBEDORItem and PELBEDORItemAttrVal mirror the server's native records; changing a
/// Size here without changing the native definition corrupts any memory copied across the boundary.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct PELBEDORAsync
{
    private long _data;
}

/// <summary>
/// At 224 bytes this is the largest record, and its long field covers only the first 8 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 224)]
[NativeCppClass]
internal struct PELBEDORDatum
{
    private long _data;
}

/// <summary>
/// At 32 bytes it matches NativeRecord32 in size but is not interchangeable with it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct PELBEDORItem
{
    private long _data;
}

/// <summary>
/// Its 56 bytes are 8 from the field and 48 of padding.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 56)]
[NativeCppClass]
internal struct PELBEDORItemAttrVal
{
    private long _data;
}
