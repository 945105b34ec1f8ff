/*
 * Defines the shared configuration node types for generic devices, processing blocks and data
 * entities, plus two contextual point names, as static read-only fields that the static
 * constructor fills once, before the class is first used. Each node type is built from a name
 * string and one or two node types, taken from the common ConfigurationNodeTypeProvider or from
 * this class. These links form chains such as shaft centerline, then Cartesian pair, then static,
 * then generic data entity. The constructor then registers this class's localized resources under
 * the node type resource key.
 */
using System.Resources;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Configuration.Generic
{
	public static class GenericConfigurationNodeTypeProvider
	{
		#region Configuration node types

		/// <summary>
		/// Assigned only in the static constructor; every field here is null until that constructor
		/// has run.
		/// </summary>
		public static readonly ConfigurationNodeType GenericDevice;
		public static readonly ConfigurationNodeType GenericProcessingBlock;
		public static readonly ConfigurationNodeType GenericChannelProcessingBlock;
		public static readonly ConfigurationNodeType GenericShaftRelativeProcessingBlock;

		public static readonly ConfigurationNodeType GenericDataEntity;
		public static readonly ConfigurationNodeType GenericStaticDataEntity;
		public static readonly ConfigurationNodeType GenericScalarDataEntity;
		public static readonly ConfigurationNodeType GenericVectorDataEntity;
		public static readonly ConfigurationNodeType GenericFrequencyLineDataEntity;
		public static readonly ConfigurationNodeType GenericPhasorDataEntity;
		public static readonly ConfigurationNodeType GenericCartesianPairDataEntity;
		public static readonly ConfigurationNodeType GenericShaftCenterlineDataEntity;

		public static readonly ConfigurationNodeType GenericDynamicDataEntity;
		public static readonly ConfigurationNodeType GenericWaveformDataEntity;
		public static readonly ConfigurationNodeType GenericSpectrumDataEntity;
		public static readonly ConfigurationNodeType GenericOrbitDataEntity;
		public static readonly ConfigurationNodeType GenericFullSpectrumDataEntity;
		public static readonly ConfigurationNodeType GenericFilteredOrbitDataEntity;
		#endregion

		#region Contextual point names

		public static readonly ContextualPointName RelativeShaftXContextualPointName;
		public static readonly ContextualPointName RelativeShaftYContextualPointName;
		#endregion

		/// <summary>
		/// Order matters here: a node type built on another field of this class must come after it.
		/// Otherwise it would read a still-null static field, as GenericScalarDataEntity would if
		/// it came before GenericStaticDataEntity.
		/// </summary>
		static GenericConfigurationNodeTypeProvider()
		{
			// Device
			GenericDevice = new ConfigurationNodeType("GenericDevice", ConfigurationNodeTypeProvider.HardwareDevice);
			GenericProcessingBlock = new ConfigurationNodeType("GenericProcessingBlock", ConfigurationNodeTypeProvider.ProcessingBlock);
			// The channel and shaft-relative blocks both hang under GenericProcessingBlock, so
			// that one must be assigned first.
			GenericChannelProcessingBlock = new ConfigurationNodeType("GenericChannelProcessingBlock", GenericProcessingBlock,
				ConfigurationNodeTypeProvider.Point);
			GenericShaftRelativeProcessingBlock = new ConfigurationNodeType("GenericShaftRelativeProcessingBlock", GenericProcessingBlock,
				ConfigurationNodeTypeProvider.Point);

			// Data entities
			GenericDataEntity = new ConfigurationNodeType("GenericDataEntity", ConfigurationNodeTypeProvider.DataEntity);
			GenericStaticDataEntity = new ConfigurationNodeType("GenericStaticDataEntity", GenericDataEntity);
			GenericScalarDataEntity = new ConfigurationNodeType("GenericScalarDataEntity", GenericStaticDataEntity,
				ConfigurationNodeTypeProvider.ScalarDataEntity);
			GenericVectorDataEntity = new ConfigurationNodeType("GenericVectorDataEntity", GenericStaticDataEntity,
				ConfigurationNodeTypeProvider.VectorDataEntity);
			GenericFrequencyLineDataEntity = new ConfigurationNodeType("GenericFrequencyLineDataEntity", GenericStaticDataEntity,
				ConfigurationNodeTypeProvider.FrequencyLineDataEntity);
			GenericPhasorDataEntity = new ConfigurationNodeType("GenericPhasorDataEntity", GenericStaticDataEntity,
				ConfigurationNodeTypeProvider.PhasorDataEntity);
			GenericCartesianPairDataEntity = new ConfigurationNodeType("GenericCartesianPairDataEntity", GenericStaticDataEntity,
				ConfigurationNodeTypeProvider.CartesianDataEntity);
			// Built on GenericCartesianPairDataEntity rather than directly on the static entity,
			// so the centerline type sits one level deeper in the chain and also refers to the
			// common Cartesian type.
			GenericShaftCenterlineDataEntity = new ConfigurationNodeType("GenericShaftCenterlineDataEntity", GenericCartesianPairDataEntity,
				ConfigurationNodeTypeProvider.CartesianDataEntity);

			GenericDynamicDataEntity = new ConfigurationNodeType("GenericDynamicDataEntity", GenericDataEntity);
			GenericWaveformDataEntity = new ConfigurationNodeType("GenericWaveformDataEntity", GenericDynamicDataEntity,
				ConfigurationNodeTypeProvider.WaveformDataEntity);
			GenericSpectrumDataEntity = new ConfigurationNodeType("GenericSpectrumDataEntity", GenericDynamicDataEntity,
				ConfigurationNodeTypeProvider.SpectrumDataEntity);
			GenericOrbitDataEntity = new ConfigurationNodeType("GenericOrbitDataEntity", GenericDynamicDataEntity,
				ConfigurationNodeTypeProvider.OrbitDataEntity);
			// Refers to the same common spectrum type as GenericSpectrumDataEntity. The filtered
			// orbit below likewise shares the orbit type with GenericOrbitDataEntity.
			GenericFullSpectrumDataEntity = new ConfigurationNodeType("GenericFullSpectrumDataEntity", GenericDynamicDataEntity,
				ConfigurationNodeTypeProvider.SpectrumDataEntity);
			GenericFilteredOrbitDataEntity = new ConfigurationNodeType("GenericFilteredOrbitDataEntity", GenericDynamicDataEntity,
				ConfigurationNodeTypeProvider.OrbitDataEntity);

			// Contextual point names
			RelativeShaftXContextualPointName = new ContextualPointName(new System.Guid("304BF2AD-DF0F-4cef-8DE0-A3FB8F7B7298"));
			RelativeShaftYContextualPointName = new ContextualPointName(new System.Guid("F1239DD9-BD3A-4761-8823-03938FEED40C"));

			// A ResourceManager built from a type looks up resources named after that type's full
			// name in the type's assembly.
			var resourceManager = new ResourceManager(typeof(GenericConfigurationNodeTypeProvider));
			LantariaResourceHelper.RegisterResourceProvider(ConfigurationNodeType.RESOURCE_KEY, resourceManager);
			LantariaResourceHelper.RegisterResourceProvider(ConfigurationNodeType.RESOURCE_KEY, resourceManager);
		}

		/// <summary>
		/// Has no body. Calling it makes sure the static constructor has run, which creates the
		/// node types and registers the resources.
		/// </summary>
		internal static void Register()
		{
		}
	}
}
