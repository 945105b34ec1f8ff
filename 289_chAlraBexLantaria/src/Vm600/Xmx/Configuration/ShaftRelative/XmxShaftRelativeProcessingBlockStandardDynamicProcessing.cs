/*
 * Standard dynamic processing for the shaft-relative block, which adds a DC domain fixed to the
 * gap quantity on top of the inherited dynamic processing. The monitoring section's
 * AddDefaultDataEntities uses GetDefaultDcDomainParameters to build its DC entity. The rectifier
 * constructor is used when a section is created fresh; the id constructor is used by the
 * persistence factory.
 */
using System;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks.DynamicProcessing;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.ShaftRelative;

public class XmxShaftRelativeProcessingBlockStandardDynamicProcessing : XmxStandardDynamicProcessing, IDataEntityDcDomainOwner, IDataEntityDomainOwner, IStaticDataEntityOwner, IDataEntityOwner, IInputChannelOwner, IConfigurationNode, ILantariaCloneable, ICloneable, ch.AlraBex.Lantaria.Common.Configuration.Validation.IConfigurationValidable, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable, IConfigurationSerializationReferenceable, ISupportAutoNaming, IElementDescriptor, INotifyPropertyChanged, IConfigurationNodeChild, ICopyableObject, IIdentifiableDefinedObject, IDefinedObject, IDefinitionCapableObject, IRenewIdAble, IDataEntityDcDomainPhysicalQuantityProvider
{
	public static readonly PersistedElementDefinition<XmxShaftRelativeProcessingBlockStandardDynamicProcessing> PersistanceDefinition;

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	/// <summary>
	/// Always gap, whatever input channel the block uses; the block's own PhysicalQuantity follows
	/// its channel instead.
	/// </summary>
	public PhysicalQuantity DcDomainPhysicalQuantity => SystemUnitsProvider.PhysicalQuantities.Gap;

	/// <summary>
	/// The rectifier becomes the base class's preferred default for spectra. The monitoring section
	/// passes the scaled peak-peak band-RMS one.
	/// </summary>
	public XmxShaftRelativeProcessingBlockStandardDynamicProcessing(Rectifier spectrumDefaultPreferredRectifier)
		: base(spectrumDefaultPreferredRectifier)
	{
	}

	public XmxShaftRelativeProcessingBlockStandardDynamicProcessing(Guid id)
		: base(id)
	{
	}

	/// <summary>
	/// Returns a new object on every call, so callers can change the result without affecting other
	/// entities. Mid-range gap is switched on, and averaging starts from a default Averaging.
	/// </summary>
	public DcDomainParameters GetDefaultDcDomainParameters()
	{
		return new DcDomainWithMidRangeParameters(DcDomainPhysicalQuantity)
		{
			UseMidRangeGap = true,
			Averaging = new Averaging()
		};
	}

	static XmxShaftRelativeProcessingBlockStandardDynamicProcessing()
	{
		// Registers this processing under its own fixed id with no extra property definitions. The
		// factory uses the id constructor, and the base standard processing's definition is passed
		// last.
		PersistanceDefinition = new PersistedElementDefinition<XmxShaftRelativeProcessingBlockStandardDynamicProcessing>("60717792-df6d-46b8-8332-571016287258", Array.Empty<IPropertyDefinition<XmxShaftRelativeProcessingBlockStandardDynamicProcessing>>(), (Guid id) => new XmxShaftRelativeProcessingBlockStandardDynamicProcessing(id), XmxStandardDynamicProcessing.PersistanceDefinition);
	}
}
