/*
 * A concrete quasi-static auxiliary input channel. It uses the DC input node type, adds no
 * persisted properties of its own, and exposes no on-card DC input data entity. Loading creates it
 * through the internal Guid constructor via the persistence constructor delegate, while new
 * channels are built from a sensor chain.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration {
	[LocalizedDisplayName(typeof(global::ch.AlraBex.Lantaria.Localization.Packages.Vm600.Xmx), "XmxQuasiStaticInputChannel_ClassName")]
	public class XmxQuasiStaticInputChannel : XmxAuxiliaryInputChannel, IXmxQuasiStaticInputChannel
	{
		#region Public Fields

		public static readonly PersistedElementDefinition<XmxQuasiStaticInputChannel> PersistanceDefinition;

		#endregion

		#region Protected Properties

		/// <summary>
		/// Reports the DC input node type, so it is grouped with the DC input channels.
		/// </summary>
		protected override ConfigurationNodeType NodeType
		{ get { return XmxConfigurationNodeTypeProvider.XmxDcInputChannel; } }

		#endregion

		#region Public Properties

		public override IElementDefinition ElementDefinition
		{ get { return PersistanceDefinition; } }

		/// <summary>
		/// Always returns null, so callers such as the reference's forwarded DcInputDataEntity must
		/// handle a missing entity for this channel type.
		/// </summary>
		public override IVm600DeviceScalarDataEntity DcInputDataEntity
		{
			get {
				var inputId = InputId;
				// DC channels do not have on-card http data entity
				return null;
			}
		}

		#endregion

		#region Constructors

		static XmxQuasiStaticInputChannel()
		{
			// The empty property array means every persisted value comes from the
			// XmxAuxiliaryInputChannel base definition.
			PersistanceDefinition = new PersistedElementDefinition<XmxQuasiStaticInputChannel>(
				name: "XmxQuasiStaticInputChannel",
				properties: new IPropertyDefinition<XmxQuasiStaticInputChannel>[] {},
				constructorDelegate: id => new XmxQuasiStaticInputChannel(id),
				baseDefinition: XmxAuxiliaryInputChannel.PersistanceDefinition);
		}

		/// <summary>
		/// Used only by the persistence constructor delegate, which passes the stored node id.
		/// </summary>
		internal XmxQuasiStaticInputChannel(Guid id) : base(id) {}

		public XmxQuasiStaticInputChannel(ISensorChain sensorChain) : base(sensorChain) { }

		#endregion
	}
}
