/*
 * Checks the byte and string helpers: natural string ordering, cutting strings at a NUL or line
 * break, and little-endian int conversion. It also checks marshalling a packed struct to bytes and
 * back, singly, as arrays, and through Pack and Unpack on a buffer that grows and shrinks.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Xunit;

public class ConverterTests
{
    /// <summary>
    /// Pack = 1 gives 4 + 1 + 8 = 13 bytes with no padding, which the length checks below rely on.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    struct Sample
    {
        public int nId;
        public byte cKind;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] szName;
    }

    [Fact]
    public void NaturalOrderSortsNumbersByValueAndSymbolsFirst()
    {
        var list = new List<string> { "item10", "Item2", "item1", "_x", "007", "7", "07" };
        list.Sort(new StringLogicalComparer());
        // Digit runs compare by value and letters ignore case. "_" sorts first, and among equal
        // values more leading zeros sort earlier, so 007 comes before 07, which comes before 7.
        Assert.Equal(new[] { "_x", "007", "07", "7", "item1", "Item2", "item10" }, list);
    }

    [Fact]
    public void TrimCutsAtTheFirstNulOrLineBreak()
    {
        Assert.Equal("ab", Converter.RealTrim("ab\ncd\0ef"));
        Assert.Equal("ab", Converter.Bytes2String(new byte[] { 0x61, 0x62, 0, 0x63 }));
        Assert.Equal(string.Empty, Converter.RealTrim((byte[])null));
        // Both strings cut to "x", at the NUL and at the carriage return, so they compare equal;
        // two nulls compare unequal.
        Assert.True(Converter.BytesCompare_Base64("x\0y", "x\rz"));
        Assert.False(Converter.BytesCompare_Base64((string)null, null));
    }

    [Fact]
    public void IntBytesAreLittleEndianAndOtherLengthsGiveZero()
    {
        // Bytes 1, 2, 0, 0 read little-endian give 1 + 2 × 256 = 513.
        Assert.Equal(513, Converter.Bytes2Int(new byte[] { 1, 2, 0, 0 }));
        Assert.Equal(new byte[] { 0xFF, 0xFF, 0xFF, 0x7F }, Converter.Int2Bytes(int.MaxValue));
        Assert.Equal(0, Converter.Bytes2Int(new byte[] { 1, 2, 3 }));
    }

    [Fact]
    public void StructsRoundTripThroughBytesAndPackUnpack()
    {
        var s = new Sample { nId = 0x01020304, cKind = 9, szName = new byte[8] };
        s.szName[0] = (byte)'A';
        byte[] bytes = Converter.Struct2Bytes(s);
        Assert.Equal(13, bytes.Length);
        // The low byte 4 of 0x01020304 comes first.
        Assert.Equal(4, bytes[0]);

        Sample[] many = Converter.Bytes2Structs<Sample>(Converter.Structs2Bytes(new[] { s, s }), 0);
        Assert.Equal(2, many.Length);
        Assert.Equal("A", Converter.Bytes2String(many[1].szName));

        byte[] packed = new byte[] { 7, 7 };
        Converter.Pack(ref packed, s);
        // Pack appends the 13 struct bytes to the two existing bytes, giving 15.
        Assert.Equal(15, packed.Length);
        // Dropping the two leading bytes leaves exactly one struct. Unpack reads and removes it,
        // so a second Unpack on the empty buffer throws.
        packed = packed[2..];
        Assert.Equal(9, Converter.Unpack<Sample>(ref packed).cKind);
        Assert.Empty(packed);
        Assert.Throws<System.IndexOutOfRangeException>(() => Converter.Unpack<Sample>(ref packed));
    }
}
