/*
 * Converts severity levels to a byte array of their Value fields, keeping order and length.
 */
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.Utils
{
	public static partial class Serializer
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger("Configuration.Utils.Serializer");

		public static byte[] ToBytes(this SeverityLevel[] severities)
		{
			return severities.Select((SeverityLevel s) => s.Value).ToArray();
		}
	}
}
