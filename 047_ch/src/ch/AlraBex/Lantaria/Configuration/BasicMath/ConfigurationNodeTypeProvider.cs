/*
 * Defines the node types for this math package and, when the class is first used, registers its
 * resource manager with the resource helper. Each type is built from its name and an array of
 * other node types, taken from the common provider or from fields declared above it here.
 */
using System.Resources;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Configuration.BasicMath;

public partial class ConfigurationNodeTypeProvider
{
	public static readonly ConfigurationNodeType ProcessingBlock = new(nameof(ProcessingBlock), new[] { Common.Configuration.ConfigurationNodeTypeProvider.ProcessingBlock, Common.Configuration.ConfigurationNodeTypeProvider.Point });

	public static readonly ConfigurationNodeType DataEntity = new(nameof(DataEntity), new[] { Common.Configuration.ConfigurationNodeTypeProvider.DataEntity });

	/// <summary>
	/// Static field initializers run in textual order, so DataEntity must stay above this line and
	/// StaticDataEntity above the next; reordering would put null into these arrays.
	/// </summary>
	public static readonly ConfigurationNodeType StaticDataEntity = new(nameof(StaticDataEntity), new[] { Common.Configuration.ConfigurationNodeTypeProvider.StaticDataEntity, DataEntity });

	public static readonly ConfigurationNodeType ScalarDataEntity = new(nameof(ScalarDataEntity), new[] { Common.Configuration.ConfigurationNodeTypeProvider.ScalarDataEntity, StaticDataEntity });

	static ConfigurationNodeTypeProvider()
	{
		LantariaResourceHelper.RegisterResourceProvider(nameof(ConfigurationNodeTypeProvider), new ResourceManager(typeof(ConfigurationNodeTypeProvider)));
	}
}
