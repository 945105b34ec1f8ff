/*
 * Declares the contract for an MPC4G2 owner of monitoring spectrum data. It combines the spectrum,
 * domain, sampling and frequency-span owner contracts, and adds getters for the spectrum itself
 * and its averaging settings. Two boolean getters report whether the line count and the window
 * type are available for this owner.
 */
using System;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Common.Configuration.Monitoring;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{

	/// <summary>
	/// Joins the MPC4G2 owner hierarchy with the shared spectrum owner and the monitoring sampling
	/// and frequency-span owner contracts.
	/// </summary>
	public interface IMpc4g2MonitoringSpectrumDataEntityOwner : IMpc4g2SpectrumDataEntityOwner, ch.AlraBex.Lantaria.Common.Configuration.ISpectrumDataEntityOwner, IMpc4g2DataEntityDomainOwner, IMpc4g2DataEntityOwner, IDataEntityOwner, IInputChannelOwner, IConfigurationNode, ILantariaCloneable, ICloneable, ch.AlraBex.Lantaria.Common.Configuration.Validation.IConfigurationValidable, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable, IConfigurationSerializationReferenceable, ISupportAutoNaming, IElementDescriptor, INotifyPropertyChanged, IConfigurationNodeChild, ICopyableObject, IIdentifiableDefinedObject, IDefinedObject, IDefinitionCapableObject, IRenewIdAble, IDataEntityDomainOwner, IStaticDataEntityOwner, ISamplingSettingsOwner, IMonitoringSpectrumDataEntityOwner, IMonitoringSamplingSettingsOwner, IMonitoringFrequencySpanParametersOwner
	{
		IMpc4g2SpectrumDataEntity Spectrum { get; }

		/// <summary>
		/// Goes together with SpectrumAverageNumber, which gives how many spectra the chosen method
		/// averages.
		/// </summary>
		Mpc4g2SpectrumAveragingMethod SpectrumAveragingMethod { get; }

		/// <summary>
		/// Reports whether a line count applies to this owner; read only, with no matching count
		/// getter here.
		/// </summary>
		bool LineCountAvailable { get; }

		int SpectrumAverageNumber { get; }

		/// <summary>
		/// Reports whether a window type applies; read only, with no window type getter here.
		/// </summary>
		bool WindowTypeAvailable { get; }
	}
}
