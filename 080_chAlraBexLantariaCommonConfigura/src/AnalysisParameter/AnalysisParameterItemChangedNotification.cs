/*
 * A protobuf message reporting a change to one analysis parameter item. It carries the change
 * type, the configuration node Id, the definition and the item, in fields numbered 1 to 4. The
 * fields are readonly and are set only by the constructors.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter
{
	[ProtoContract]
	public class AnalysisParameterItemChangedNotification
	{
		[ProtoMember(1)]
		private readonly Guid _configurationNodeId;

		[ProtoMember(2)]
		private readonly AnalysisParameterDefinition _definition;

		[ProtoMember(3)]
		private readonly LantariaItemNotificationType _type;

		[ProtoMember(4)]
		private readonly IAnalysisParameterItem _item;

		public IAnalysisParameterItem Item => _item;

		public Guid ConfigurationNodeId => _configurationNodeId;

		public AnalysisParameterDefinition Definition => _definition;

		public LantariaItemNotificationType ModificationType => _type;

		/// <summary>
		/// Gives protobuf-net a parameterless way to create an instance before it fills the fields
		/// from a message.
		/// </summary>
		private AnalysisParameterItemChangedNotification()
		{
		}

		/// <summary>
		/// Wraps the Guid in a new AnalysisParameterDefinition, so the stored definition is a fresh
		/// instance and not one of the provider's static fields.
		/// </summary>
		public AnalysisParameterItemChangedNotification(LantariaItemNotificationType type, Guid configurationNodeId, Guid definitionId, IAnalysisParameterItem item)
			: this(type, configurationNodeId, new AnalysisParameterDefinition(definitionId), item)
		{
		}

		public AnalysisParameterItemChangedNotification(LantariaItemNotificationType type, Guid configurationNodeId, AnalysisParameterDefinition definition, IAnalysisParameterItem item)
		{
			_type = type;
			_configurationNodeId = configurationNodeId;
			_definition = definition;
			_item = item;
		}

		public override string ToString()
		{
			// Reads DisplayName from the definition, so a null definition makes this throw.
			return $"{_type} - {_configurationNodeId} - {_definition.DisplayName}";
		}
	}
}
