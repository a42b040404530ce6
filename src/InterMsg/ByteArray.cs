/*
 * A growable byte buffer for building and parsing binary messages. Writes append at wpos and
 * enlarge the array when it is full, while reads consume from rpos. Static helpers run zlib
 * compression or decompression and wrap arrays and strings as streams. Multi-byte integers are
 * written low byte first by explicit shifts, but reads go through BitConverter. Reads and writes
 * keep separate positions, so a buffer can be filled and then read back from index 0.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using ComponentAce.Compression.Libs.zlib;


namespace InterMsg
{
	/// <summary>
	/// 二进制数据处理类
	/// </summary>
	public class ByteArray
	{
		public byte[] bytes = null;//保存二进制数据

		/// <summary>
		/// Next index to read; each successful read moves it forward by the size of the value.
		/// </summary>
		public int	rpos = 0;
		/// <summary>
		/// Count of bytes written so far and the index of the next write; bytes.Length may be
		/// larger.
		/// </summary>
		public int wpos = 0;

		public ByteArray()
		{
			bytes = new byte[128];
		}

		public ByteArray(int length)
		{
			bytes = new byte[length];
		}

		/// <summary>
		/// Uses the given array as the buffer and counts all of it as written, so it can be read
		/// from index 0 straight away.
		/// </summary>
		public ByteArray(byte[] bs)
		{
			bytes = bs;
			wpos = bs.Length;
		}

		private enum ValueType : int
		{
			UNSIGNEDSHORT = 0,
			SHORT = 1,
			BYTE = 2,
			INT = 3,
			INT64 = 4,
		}

		#region READ

		/// <summary>
		/// Reads 8 bytes at rpos. If fewer than offset bytes remain before the end of the array, or
		/// the type is not INT64, it returns 0 and leaves rpos unchanged.
		/// </summary>
		private long ReadLongData(int offset, ValueType type)
		{
			byte[] bs = bytes;
			long v = 0;
			if(rpos + offset <= bs.Length) {
				switch (type) {
					case ValueType.INT64://int64类型
						v = BitConverter.ToInt64(bs, rpos);
						break;
					default:
						return v;
				}
				
				rpos += offset;
			}
			
			return v;
		}
		
		/// <summary>
		/// On a short buffer or an unhandled type this returns 0 without moving rpos, so a 0 result
		/// alone does not show whether a read happened. The bound is checked against the array
		/// length.
		/// </summary>
		private int ReadData(int offset, ValueType type)
		{
			byte[] bs = bytes;
			int v = 0;
			if(rpos + offset <= bs.Length) {
				switch (type) {
					case ValueType.BYTE://byte类型
						v = Convert.ToByte(bs[rpos]);
						break;
					case ValueType.SHORT://short类型
						v = BitConverter.ToInt16(bs, rpos);
						break;
					case ValueType.INT://int类型
						v = BitConverter.ToInt32(bs, rpos);
						break;
					default:
						return v;
				}
				
				rpos += offset;
			}
			
			return v;
		}
		
		/// <summary>
		/// Same steps as ReadData but yields unsigned values, so two bytes of 0xFF read back as
		/// 65535 rather than -1.
		/// </summary>
		private uint UReadData(int offset, ValueType type)
		{
			byte[] bs = bytes;
			uint v = 0;
			if(rpos + offset <= bs.Length) {
				switch (type) {
				case ValueType.BYTE://byte类型
					v = Convert.ToByte(bs[rpos]);
					break;
				case ValueType.SHORT://short类型
					v = BitConverter.ToUInt16(bs, rpos);
					break;
				case ValueType.INT://int类型
					v = BitConverter.ToUInt32(bs, rpos);
					break;
				default:
					return v;
				}
				
				rpos += offset;
			}
			
			return v;
		}

		/// <summary>
		/// 读一个short数据
		/// </summary>
		public int readShort()
		{
			return ReadData(2, ValueType.SHORT);
		}
		
		/// <summary>
		/// 读一个int数据
		/// </summary>
		public int readInt()
		{
			return ReadData(4, ValueType.INT);
		}
		
		/// <summary>
		/// 读一个byte数据
		/// </summary>
		public int readByte()
		{
			return ReadData(1, ValueType.BYTE);
		}

		public long readInt64()
		{
			return ReadLongData(8, ValueType.INT64);
		}

		/// <summary>
		/// 读指定长度的byte数据
		/// </summary>
		public void readBytes(out byte[] _bytes, int length)
		{
			// Clamps the count to the written bytes left. With rpos 10, wpos 12 and length 5, only
			// 2 bytes are copied and rpos ends at 12.
			length = (length + rpos > wpos ? wpos-rpos : length);
			byte[] b = new byte[length];
			Array.Copy(bytes, rpos, b, 0, length);
			rpos += length;
			_bytes = b;
		}

		public uint readUnsignedShort()
		{
			return UReadData(2,  ValueType.SHORT);
		}

		public uint readUnsignedInt()
		{
			return UReadData(4, ValueType.INT);
		}

		public string readMultiByte(int length, string charSet)
		{
			byte[] bs = bytes;
			length = (length + rpos > wpos ? wpos-rpos : length);
			string ret = Encoding.GetEncoding(charSet).GetString(bs, rpos, length);
            // Advances one byte beyond the decoded text, so a length of 4 moves rpos by 5; that
            // extra byte is skipped and never returned.
            rpos +=(length + 1);            
			return ret;
		}

		#endregion

		#region WRITE

		public void writeByte(int num)
		{
			if(wpos < bytes.Length)
			{
				bytes[wpos++] = (byte)num;
			}
			else
			{
				// When the array is full it grows by 64 bytes and the old content is copied over.
				// Each fixed-size writer uses the same step, and 64 covers the widest value of 8
				// bytes.
				byte[] temp = new byte[bytes.Length+64];
				Array.Copy(bytes, temp, bytes.Length);
				temp[wpos++] = (byte)num;
				bytes = temp;
			}
		}

		public void writeShort(int num)
		{
			if(wpos+2 <= bytes.Length)
			{
				// Low byte first: 0x1234 is stored as 0x34 then 0x12.
				bytes[wpos++] = (byte)num;
				bytes[wpos++] = (byte)(num>>8);				
			}
			else
			{
				byte[] temp = new byte[bytes.Length+64];
				Array.Copy(bytes, temp, bytes.Length);
				temp[wpos++] = (byte)num;
				temp[wpos++] = (byte)(num>>8);
				bytes = temp;
			}
		}

		public void writeInt(int num)
		{
			if(wpos+4 <= bytes.Length)
			{
				bytes[wpos++] = (byte)num;
				bytes[wpos++] = (byte)(num>>8);	
				bytes[wpos++] = (byte)(num>>16);
				bytes[wpos++] = (byte)(num>>24);
			}
			else
			{
				byte[] temp = new byte[bytes.Length+64];
				Array.Copy(bytes, temp, bytes.Length);
				temp[wpos++] = (byte)num;
				temp[wpos++] = (byte)(num>>8);
				temp[wpos++] = (byte)(num>>16);
				temp[wpos++] = (byte)(num>>24);
				bytes = temp;
			}
		}

		public void writeUnsignedInt(uint num)
		{
			if(wpos+4 <= bytes.Length)
			{
				bytes[wpos++] = (byte)num;
				bytes[wpos++] = (byte)(num>>8);	
				bytes[wpos++] = (byte)(num>>16);
				bytes[wpos++] = (byte)(num>>24);
			}
			else
			{
				byte[] temp = new byte[bytes.Length+64];
				Array.Copy(bytes, temp, bytes.Length);
				temp[wpos++] = (byte)num;
				temp[wpos++] = (byte)(num>>8);
				temp[wpos++] = (byte)(num>>16);
				temp[wpos++] = (byte)(num>>24);
				bytes = temp;
			}
		}

		public void writeInt64(Int64 num)
		{
			if(wpos+8 <= bytes.Length)
			{
				bytes[wpos++] = (byte)num;
				bytes[wpos++] = (byte)(num>>8);	
				bytes[wpos++] = (byte)(num>>16);
				bytes[wpos++] = (byte)(num>>24);
				bytes[wpos++] = (byte)(num>>32);	
				bytes[wpos++] = (byte)(num>>40);
				bytes[wpos++] = (byte)(num>>48);
				bytes[wpos++] = (byte)(num>>56);
			}
			else
			{
				byte[] temp = new byte[bytes.Length+64];
				Array.Copy(bytes, temp, bytes.Length);
				temp[wpos++] = (byte)num;
				temp[wpos++] = (byte)(num>>8);
				temp[wpos++] = (byte)(num>>16);
				temp[wpos++] = (byte)(num>>24);
				temp[wpos++] = (byte)(num>>32);
				temp[wpos++] = (byte)(num>>40);
				temp[wpos++] = (byte)(num>>48);
				temp[wpos++] = (byte)(num>>56);			
				bytes = temp;
			}
		}

		/// <summary>
		/// 写一段二进制
		/// </summary>
		public void writeBytes(byte[] data)
		{
			writeBytes(data, 0, data.Length);
		}

		/// <summary>
		/// 写指定长度的二进制
		/// </summary>
		public void writeBytes(byte[] data, int offset, int length)
		{
			// Unlike the fixed-size writers, growth here sizes the new array to exactly wpos +
			// length and copies only the bytes already written.
			if(wpos+length <= bytes.Length)
			{
				Array.Copy(data, offset, bytes, wpos, length);
			}
			else
			{
				byte[] temp = new byte[wpos+length];
				Array.Copy(bytes, temp, wpos);
				Array.Copy(data, offset, temp, wpos, length);
				bytes = temp;
			}
			wpos += length;
		}

		/// <summary>
		/// 写指定长度的二进制
		/// </summary>
		public void writeBytesHead(byte[] data, int offset, int length)
		{
			if(wpos+length <= bytes.Length)
			{
				// Moves the existing bytes right by length, walking from the end so no byte is
				// overwritten before it is moved, then fills the front with the new data. With
				// a,b,c written and x,y prepended, the result is x,y,a,b,c. rpos is not adjusted.
				for(int i=wpos-1; i>=0; --i) {
					bytes[i+length] = bytes[i];
				}
				Array.Copy(data, offset, bytes, 0, length);
			}
			else
			{
				byte[] temp = new byte[wpos+length];
				Array.Copy(data, offset, temp, 0, length);
				Array.Copy(bytes, 0, temp, length, wpos);
				bytes = temp;
			}
			wpos += length;
		}

		/// <summary>
		/// 写一段字符串
		/// </summary>
		public void writeMultiByte(string writeMultiByte, string charSet)
		{
			// Writes only the encoded bytes, with no length prefix and no terminator.
			byte[] temp = Encoding.GetEncoding(charSet).GetBytes(writeMultiByte);
			writeBytes(temp,0,temp.Length);
		}
		
		#endregion
		
		#region UTIL

		/// <summary>
		/// Passes count bytes from offset through zlib. It compresses at the default level when
		/// compress is true; otherwise the stream is created without a level and decompresses. It
		/// returns a new array and leaves the caller's array unmodified.
		/// </summary>
		public static byte[] ZOutput(byte[] _bytes, int offset, int count, bool compress)
		{
			using(MemoryStream baseinput = new MemoryStream(_bytes, offset, count))
			{
				MemoryStream baseoutput = new MemoryStream();
				ZOutputStream zoutput;

				if (compress) {
					zoutput = new ZOutputStream(baseoutput, zlibConst.Z_DEFAULT_COMPRESSION);
				}
				else { //uncompress
					zoutput = new ZOutputStream(baseoutput);
				}
				ByteArray.CopyStream(baseinput, zoutput);
				// Closing the zlib stream first flushes its remaining output into baseoutput;
				// ToArray still works after the MemoryStream is closed.
				zoutput.Close();
				baseoutput.Close();
				_bytes = baseoutput.ToArray();
			}
			return _bytes;
		}

		/// <summary>
		/// Decompresses the range and decodes the result as UTF-8 text.
		/// </summary>
		public static string ZOutput(byte[] _bytes, int offset, int count)
		{

			string _string = string.Empty;
			using(MemoryStream baseinput = new MemoryStream(_bytes, offset, count))
			{
				MemoryStream baseoutput = new MemoryStream();
				ZOutputStream zoutput = new ZOutputStream(baseoutput);
				ByteArray.CopyStream(baseinput, zoutput);
				zoutput.Close();
				baseoutput.Close();
				// Decodes only the written bytes (ToArray), because GetBuffer can return spare capacity
				// past the real data.
				_string = System.Text.Encoding.UTF8.GetString(baseoutput.ToArray());
			}
			return _string;
		}

		private static void CopyStream(System.IO.Stream input, System.IO.Stream output)
		{
			while(true)
			{
				// Copies in 4096-byte chunks until Read returns 0 at the end of the input.
				byte[] buffer = new byte[4096];
				int num = input.Read(buffer, 0, buffer.Length);
				if(num <= 0)
				{
					break;
				}
				output.Write(buffer, 0, num);
			}
		}

		public static Stream BytesToStream(byte[] data, int pos, int length)
		{
			// Wraps the given range without copying it, so later changes to data show through the
			// stream.
			Stream stream = new MemoryStream(data, pos, length);
			return stream;
		}

		public static Stream StringToStream(string str)
		{
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(str);
			return new MemoryStream(bytes);
		}
		#endregion
	}

}
