// Stands in for the NModbus library: checksums and byte helpers of the Modbus framings.
using System;
using System.IO;
using System.Text;
using Modbus.IO;

namespace Modbus.Utility
{
	internal static class ModbusUtility
	{
		public static ushort CalculateCrc(byte[] data, int offset, int count)
		{
			ushort crc = 0xFFFF;
			for (int i = offset; i < offset + count; i++)
			{
				crc ^= data[i];
				for (int bit = 0; bit < 8; bit++)
				{
					bool lsb = (crc & 0x0001) != 0;
					crc >>= 1;
					if (lsb)
					{
						crc ^= 0xA001;
					}
				}
			}
			return crc;
		}

		public static byte CalculateLrc(byte[] data, int offset, int count)
		{
			byte lrc = 0;
			for (int i = offset; i < offset + count; i++)
			{
				lrc += data[i];
			}
			return (byte)(-lrc);
		}

		public static byte[] AppendCrc(byte[] frame)
		{
			ushort crc = CalculateCrc(frame, 0, frame.Length);
			byte[] result = new byte[frame.Length + 2];
			Buffer.BlockCopy(frame, 0, result, 0, frame.Length);
			result[frame.Length] = (byte)(crc & 0xFF);
			result[frame.Length + 1] = (byte)(crc >> 8);
			return result;
		}

		public static bool CheckCrc(byte[] frame)
		{
			if (frame.Length < 4)
			{
				return false;
			}
			ushort crc = CalculateCrc(frame, 0, frame.Length - 2);
			return frame[frame.Length - 2] == (byte)(crc & 0xFF) && frame[frame.Length - 1] == (byte)(crc >> 8);
		}

		public static byte[] ToAsciiFrame(byte[] frame)
		{
			StringBuilder builder = new StringBuilder(frame.Length * 2 + 5);
			builder.Append(':');
			foreach (byte b in frame)
			{
				builder.Append(b.ToString("X2"));
			}
			builder.Append(CalculateLrc(frame, 0, frame.Length).ToString("X2"));
			builder.Append("\r\n");
			return Encoding.ASCII.GetBytes(builder.ToString());
		}

		public static byte[] ReadAsciiFrame(IStreamResource streamResource)
		{
			byte[] one = new byte[1];
			do
			{
				ReadExactly(streamResource, one, 0, 1);
			}
			while (one[0] != (byte)':');
			StringBuilder builder = new StringBuilder();
			while (true)
			{
				ReadExactly(streamResource, one, 0, 1);
				if (one[0] == (byte)'\n')
				{
					break;
				}
				if (one[0] == (byte)':')
				{
					builder.Clear();
				}
				else if (one[0] != (byte)'\r')
				{
					builder.Append((char)one[0]);
				}
			}
			return FromAsciiFrame(builder.ToString());
		}

		public static void ReadExactly(IStreamResource streamResource, byte[] buffer, int offset, int count)
		{
			while (count > 0)
			{
				int read = streamResource.Read(buffer, offset, count);
				if (read <= 0)
				{
					throw new IOException("The connection was closed by the remote device.");
				}
				offset += read;
				count -= read;
			}
		}

		public static ushort ReadUInt16(byte[] data, int offset)
		{
			return (ushort)((data[offset] << 8) | data[offset + 1]);
		}

		public static void WriteUInt16(byte[] data, int offset, ushort value)
		{
			data[offset] = (byte)(value >> 8);
			data[offset + 1] = (byte)(value & 0xFF);
		}

		private static byte[] FromAsciiFrame(string hex)
		{
			if (hex.Length < 6 || hex.Length % 2 != 0)
			{
				return null;
			}
			byte[] bytes = new byte[hex.Length / 2];
			for (int i = 0; i < bytes.Length; i++)
			{
				if (!byte.TryParse(hex.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber, null, out bytes[i]))
				{
					return null;
				}
			}
			if (CalculateLrc(bytes, 0, bytes.Length - 1) != bytes[bytes.Length - 1])
			{
				return null;
			}
			byte[] frame = new byte[bytes.Length - 1];
			Buffer.BlockCopy(bytes, 0, frame, 0, frame.Length);
			return frame;
		}
	}
}
