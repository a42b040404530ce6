/*
 * Checks ByteArray from the test side: values written in order read back in the same order, zlib
 * packing through ZOutput round-trips, and a read that runs past the written end gives zero
 * without using up any bytes.
 */
using System.Text;
using InterMsg;
using Xunit;

public class ByteArrayTests
{
	[Fact]
	public void WhatInterClientWritesReadsBackInOrder()
	{
		ByteArray ba = new ByteArray();
		ba.writeShort(16433);
		ba.writeInt(-7);
		ba.writeInt64(1234567890123L);
		ba.writeBytes(new byte[] { 1, 2, 3 });
		byte[] text = Encoding.UTF8.GetBytes("hero");
		ba.writeShort(text.Length);
		ba.writeMultiByte("hero", "utf-8");
		ba.writeByte(0);
		ba.writeInt(99);

		ByteArray rd = new ByteArray(ba.bytes);
		rd.wpos = ba.wpos;
		Assert.Equal(16433, rd.readShort());
		Assert.Equal(-7, rd.readInt());
		Assert.Equal(1234567890123L, rd.readInt64());
		byte[] bs;
		rd.readBytes(out bs, 3);
		Assert.Equal(new byte[] { 1, 2, 3 }, bs);
		Assert.Equal("hero", rd.readMultiByte(rd.readShort(), "utf-8"));
		Assert.Equal(99, rd.readInt());
	}

	[Fact]
	public void CompressThenUncompressGivesTheBytesBack()
	{
		byte[] data = Encoding.UTF8.GetBytes("a message a message a message");
		byte[] packed = ByteArray.ZOutput(data, 0, data.Length, true);
		Assert.NotEqual(data, packed);
		Assert.Equal(data, ByteArray.ZOutput(packed, 0, packed.Length, false));
		// The overload without the flag gives the inflated bytes back as a string rather than as
		// an array.
		Assert.Equal("a message a message a message", ByteArray.ZOutput(packed, 0, packed.Length));
	}

	[Fact]
	public void ReadsPastTheEndGiveZeroAndStay()
	{
		ByteArray rd = new ByteArray(new byte[] { 5, 0 });
		// Four bytes are asked for but only two are there, so readInt gives 0 and leaves the read
		// position alone; the following readShort still reads 5 from the bytes 5, 0, low byte
		// first.
		Assert.Equal(0, rd.readInt());
		Assert.Equal(5, rd.readShort());
	}
}
