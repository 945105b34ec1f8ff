/*
 * Wraps a CmSpectrumDataEntityEntry as one row for display and editing. Read-only properties turn
 * fields of the wrapped spectrum data entity into display strings, using a "None" resource or an
 * empty string when a reference or the sampling settings are missing. The Id, Used and DataEntity
 * setters write through to the entry and set Helper.HasChanges, which flags the edit as unsaved.
 * The entry is fixed at construction.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Cm.Adapter;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configuration.Cm;

namespace ch.AlraBex.Lantaria.Client.Configurator.Cm
{
	internal class SpectrumDataEntityItem
	{
		private readonly CmSpectrumDataEntityEntry m_entity;

		public int Id
		{
			get
			{
				return m_entity.UserId;
			}
			set
			{
				// HasChanges is set on every assignment, even when the new value equals the old
				// one.
				m_entity.UserId = value;
				Helper.HasChanges = true;
			}
		}

		public string Name => m_entity.SpectrumDataEntity.Name;

		public string Hierarchy
		{
			get
			{
				IEnumerable<IConfigurationNode> item;
				// The hierarchy text is built for the hardware view, and the nodes returned
				// through the out parameter are discarded.
				return m_entity.SpectrumDataEntity.GetStringHierarchy(ConfigurationView.Hardware, true, true, false, out item, false, null, null);
			}
		}

		public string State => m_entity.SpectrumDataEntity.IsActive ? Properties.Resources.Word_Enabled : Properties.Resources.Word_Disabled;

		public bool Used
		{
			get
			{
				// Used is the inverse of IsDisabled, so setting Used to false stores IsDisabled as
				// true.
				return !m_entity.IsDisabled;
			}
			set
			{
				m_entity.IsDisabled = !value;
				Helper.HasChanges = true;
			}
		}

		public string LineCount => m_entity.SpectrumDataEntity.LineCount.ToString(LantariaCultureInfo.CurrentCulture);

		public string SamplingMode
		{
			get
			{
				// Sampling settings are looked up again on every read, keyed by the global package
				// id, and Bandwidth repeats the same lookup.
				ISamplingSettings samplingSettings = CmAdapter.GetSamplingSettings(CmGlobalProvider.PackageId, m_entity.SpectrumDataEntity);
				if (samplingSettings == null)
				{
					return string.Empty;
				}
				return samplingSettings.Mode.ToLocalizedString();
			}
		}

		public string Bandwidth
		{
			get
			{
				ISamplingSettings samplingSettings = CmAdapter.GetSamplingSettings(CmGlobalProvider.PackageId, m_entity.SpectrumDataEntity);
				if (samplingSettings == null)
				{
					return string.Empty;
				}
				PhysicalValue bandwidthPhysicalValue = samplingSettings.BandwidthPhysicalValue;
				// An empty string is passed as the fallback text for the bandwidth value.
				return bandwidthPhysicalValue.ToStringIfNotNull(string.Empty);
			}
		}

		public string SpeedReference
		{
			get
			{
				if (m_entity.SpectrumDataEntity.SpeedReference == null)
				{
					return Properties.Resources.Word_None;
				}
				return m_entity.SpectrumDataEntity.SpeedReference.Name;
			}
		}

		public ISpectrumDataEntity DataEntity
		{
			get
			{
				return m_entity.SpectrumDataEntity;
			}
			set
			{
				m_entity.SpectrumDataEntity = value;
				Helper.HasChanges = true;
			}
		}

		public string PhysicalQuantity
		{
			get
			{
				if (m_entity.SpectrumDataEntity.PhysicalQuantity == null)
				{
					return Properties.Resources.Word_None;
				}
				return m_entity.SpectrumDataEntity.PhysicalQuantity.Name;
			}
		}

		public string Rectifier
		{
			get
			{
				if (m_entity.SpectrumDataEntity.MeasuredDataRectifier == null)
				{
					return Properties.Resources.Word_None;
				}
				return m_entity.SpectrumDataEntity.MeasuredDataRectifier.Name;
			}
		}

		/// <summary>
		/// Returns the wrapped entry itself, so changes made through it do not set HasChanges.
		/// </summary>
		public CmSpectrumDataEntityEntry Object
		{
			get
			{
				return m_entity;
			}
		}

		public SpectrumDataEntityItem(CmSpectrumDataEntityEntry entity)
		{
			// A null entry is rejected here, because every property dereferences m_entity.
			if (entity == null)
			{
				throw new ArgumentNullException(nameof(entity));
			}
			m_entity = entity;
		}
	}
}
