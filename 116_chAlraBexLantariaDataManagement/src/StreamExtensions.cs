using System.IO;

namespace ch.AlraBex.Lantaria.DataManagement
{
	internal static class StreamExtensions
	{
		public static void Write(this Stream output, Stream input, int bufferSize)
		{
			byte[] buffer = new byte[bufferSize];
			int read;
			while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
			{
				output.Write(buffer, 0, read);
			}
		}
	}
}
