using System;
using System.IO;
using System.Text;

internal class StreamString
{
	private readonly Stream ioStream;
	private readonly UnicodeEncoding streamEncoding;

	public StreamString( Stream ioStream )
	{
		this.ioStream = ioStream;
		streamEncoding = new UnicodeEncoding();
	}

	public string ReadString()
	{
		int len = ioStream.ReadByte() * 256;
		len += ioStream.ReadByte();
		var inBuffer = new byte[ len ];
		int read = 0;
		while( read < len )
		{
			int count = ioStream.Read( inBuffer, read, len - read );
			if( count <= 0 )
			{
				throw new EndOfStreamException();
			}
			read += count;
		}

		return streamEncoding.GetString( inBuffer );
	}

	public int WriteString( string outString )
	{
		byte[] outBuffer = streamEncoding.GetBytes( outString );
		int len = outBuffer.Length;
		if( len > UInt16.MaxValue )
		{
			len = UInt16.MaxValue;
		}
		ioStream.WriteByte( (byte)( len / 256 ) );
		ioStream.WriteByte( (byte)( len & 255 ) );
		ioStream.Write( outBuffer, 0, len );
		ioStream.Flush();

		return outBuffer.Length + 2;
	}
}
