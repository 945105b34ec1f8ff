/*
 * Monitoring section of the shaft-relative block, holding a standard dynamic processing and an
 * auxiliary one. The parameterless constructor creates both processings with a scaled peak-peak
 * band-RMS rectifier, and the auxiliary one starts disabled. The id constructor creates neither,
 * so the child listing skips any processing that is still null. AddDefaultDataEntities is a
 * separate step that fills the standard processing's static entities with a default measurement
 * set; it relies on StandardProcessing already being assigned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks.DynamicProcessing;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.ShaftRelative;

public class XmxShaftRelativeProcessingBlockMonitoringSection : XmxDynamicWithProcessingsProcessingBlockMonitoringSection, IXmxShaftAbsoluteVibrationSingleChannelMonitoringSection, IMonitoringFrequencySpanParametersOwner, IXmxMonitoringConfigurationSection, IXmxConfigurationSection, ICustomFullDisplayRangeDataEntityOwner, IDataEntityOwner, IInputChannelOwner, IConfigurationNode, ILantariaCloneable, ICloneable, ch.AlraBex.Lantaria.Common.Configuration.Validation.IConfigurationValidable, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable, IConfigurationSerializationReferenceable, ISupportAutoNaming, IElementDescriptor, INotifyPropertyChanged, IConfigurationNodeChild, ICopyableObject, IIdentifiableDefinedObject, IDefinedObject, IDefinitionCapableObject, IRenewIdAble, IXmxDataEntityOwner, IMonitoringConfigurationSection
{
	public static readonly PersistedElementDefinition<XmxShaftRelativeProcessingBlockMonitoringSection> PersistanceDefinition;

	protected override ConfigurationNodeType NodeType => XmxConfigurationNodeTypeProvider.XmxShaftRelativeProcessingBlockMonitoringSection;

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	/// <summary>
	/// Always returns the localized section name. The setter discards whatever is assigned.
	/// </summary>
	public override string Name
	{
		get
		{
			return Localization.Packages.Vm600.ProcessingBlocks.MonitoringSectionName;
		}
		set
		{
		}
	}

	/// <summary>
	/// Casts the inherited processing. Null passes through, and a processing of another type throws
	/// InvalidCastException.
	/// </summary>
	public new XmxShaftRelativeProcessingBlockStandardDynamicProcessing StandardProcessing
	{
		get
		{
			return (XmxShaftRelativeProcessingBlockStandardDynamicProcessing)base.StandardProcessing;
		}
		set
		{
			base.StandardProcessing = value;
		}
	}

	public XmxShaftRelativeProcessingBlockMonitoringSection()
	{
		StandardProcessing = new XmxShaftRelativeProcessingBlockStandardDynamicProcessing(SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak);
		// Built with the same rectifier as the standard processing but switched off by default.
		AuxiliaryProcessing = new XmxAuxiliaryDynamicProcessing(SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak)
		{
			IsDisabled = true
		};
	}

	public XmxShaftRelativeProcessingBlockMonitoringSection(Guid id)
		: base(id)
	{
	}

	/// <summary>
	/// Adds six static entities that use measurement outputs 0 to 4. Outputs 0 are a time-domain
	/// true peak-peak scalar and the default order-filtering vector. Outputs 1 and 2 are
	/// order-filtering vectors at frequencies 2 and 3. Output 3 is an inverted order-filtering
	/// scalar, and output 4 is the gap DC scalar. Output 0 is shared, so six entities map to five
	/// outputs. Nothing here checks for entities already present, so a second call adds the set
	/// again.
	/// </summary>
	public void AddDefaultDataEntities()
	{
		StandardProcessing.StaticDataEntities.Add(new XmxScalarDomainDataEntity(new TimeDomainParameters
		{
			Rectifier = SystemRectifierProvider.TimeDomain.TruePeakPeak.PeakPeak
		})
		{
			IsAutoNaming = true,
			MeasurementOutputNumber = 0
		});
		StandardProcessing.StaticDataEntities.Add(new XmxVectorDomainDataEntity(StandardProcessing.GetDefaultFrequencyDomainParameters(FrequencyDomainCalculationMethod.OrderNFiltering))
		{
			IsAutoNaming = true,
			MeasurementOutputNumber = 0
		});
		// Each variant gets its own call for default parameters before being altered. The cast
		// throws InvalidCastException if the order-filtering default is not a
		// FrequencyDomainFrequencyParameters.
		FrequencyDomainFrequencyParameters frequencyDomainFrequencyParameters = (FrequencyDomainFrequencyParameters)StandardProcessing.GetDefaultFrequencyDomainParameters(FrequencyDomainCalculationMethod.OrderNFiltering);
		// Only the numeric value changes, from the default to 2. It keeps the default's unit, so
		// the value is read in whatever unit that default uses.
		frequencyDomainFrequencyParameters.Frequency = new PhysicalValue(2f, frequencyDomainFrequencyParameters.Frequency.Unit, useNiceValue: true);
		StandardProcessing.StaticDataEntities.Add(new XmxVectorDomainDataEntity(frequencyDomainFrequencyParameters)
		{
			IsAutoNaming = true,
			MeasurementOutputNumber = 1
		});
		FrequencyDomainFrequencyParameters frequencyDomainFrequencyParameters2 = (FrequencyDomainFrequencyParameters)StandardProcessing.GetDefaultFrequencyDomainParameters(FrequencyDomainCalculationMethod.OrderNFiltering);
		frequencyDomainFrequencyParameters2.Frequency = new PhysicalValue(3f, frequencyDomainFrequencyParameters2.Frequency.Unit, useNiceValue: true);
		StandardProcessing.StaticDataEntities.Add(new XmxVectorDomainDataEntity(frequencyDomainFrequencyParameters2)
		{
			IsAutoNaming = true,
			MeasurementOutputNumber = 2
		});
		FrequencyDomainFrequencyParameters frequencyDomainFrequencyParameters3 = (FrequencyDomainFrequencyParameters)StandardProcessing.GetDefaultFrequencyDomainParameters(FrequencyDomainCalculationMethod.OrderNFiltering);
		// Same default parameters as the output 1 vector, but inverted and stored as a scalar
		// entity.
		frequencyDomainFrequencyParameters3.IsInverted = true;
		StandardProcessing.StaticDataEntities.Add(new XmxScalarDomainDataEntity(frequencyDomainFrequencyParameters3)
		{
			IsAutoNaming = true,
			MeasurementOutputNumber = 3
		});
		// Comes from the standard processing, so it is a mid-range gap DC parameter set with fresh
		// averaging.
		DcDomainParameters dcDomainParameters = StandardProcessing.GetDefaultDcDomainParameters();
		StandardProcessing.StaticDataEntities.Add(new XmxScalarDomainDataEntity(dcDomainParameters)
		{
			IsAutoNaming = true,
			MeasurementOutputNumber = 4
		});
	}

	/// <summary>
	/// Does not call the base implementation. The tree lists the standard processing, then the
	/// auxiliary one, leaving out either if null.
	/// </summary>
	protected override void GetChildren(List<IConfigurationNode> children)
	{
		if (StandardProcessing != null)
		{
			children.Add(StandardProcessing);
		}
		if (AuxiliaryProcessing != null)
		{
			children.Add(AuxiliaryProcessing);
		}
	}

	static XmxShaftRelativeProcessingBlockMonitoringSection()
	{
		// Registers the section under a fixed id with no extra property definitions. The factory
		// uses the id constructor, and the base section's definition is passed last.
		PersistanceDefinition = new PersistedElementDefinition<XmxShaftRelativeProcessingBlockMonitoringSection>("ca9c1209-0c05-4c03-bc6d-3d109e46a9dc", Array.Empty<IPropertyDefinition<XmxShaftRelativeProcessingBlockMonitoringSection>>(), (Guid id) => new XmxShaftRelativeProcessingBlockMonitoringSection(id), XmxDynamicWithProcessingsProcessingBlockMonitoringSection.PersistanceDefinition);
	}
}
