using System.Globalization;

namespace ch.AlraBex.Lantaria
{
	public partial struct SeverityLevel
	{
		public string ToSerializedString()
		{
			return Value.ToString(CultureInfo.InvariantCulture);
		}
	}
}
