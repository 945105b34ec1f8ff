using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
	/// <summary>
	/// Adds no behaviour of its own; all writing is inherited from HdConfigurationWriter.
	/// </summary>
	internal partial class HdaConfigurationWriter : HdConfigurationWriter, IHdaConfigurationWriter, IHdConfigurationWriter, IConfigurationWriter
	{
	}
}
