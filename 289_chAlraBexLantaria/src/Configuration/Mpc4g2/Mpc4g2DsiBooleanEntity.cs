/*
 * Represents one DSI signal of an Mpc4g2Device, identified by a persisted Mpc4g2DeviceDsiIndex, as
 * a boolean entity. The index feeds its name and its serialization identifier. It also decides
 * whether the entity may feed a logical function or relay: only TripMultiply is accepted. Activity
 * follows the parent device.
 */
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Extension;
using System;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public class Mpc4g2DsiBooleanEntity : Mpc4g2BooleanEntity, ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.ILogicalFunctionInput, IRelayInput
	{
		/// <summary>
		/// Dsi is the only persisted property and counts for equality; the setter delegate can
		/// assign it despite the private setter because it is declared inside the class.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2DsiBooleanEntity> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2DsiBooleanEntity>("Mpc4g2DsiBooleanEntity", new IPropertyDefinition<Mpc4g2DsiBooleanEntity>[1]
		{
			new ObjectDefinition<Mpc4g2DsiBooleanEntity, Mpc4g2DeviceDsiIndex>("Dsi", (Mpc4g2DsiBooleanEntity e) => e.Dsi, delegate(Mpc4g2DsiBooleanEntity e, Mpc4g2DeviceDsiIndex dsi)
			{
				e.Dsi = dsi;
			}, isRequiredForEquality: true)
		}, (Guid id) => new Mpc4g2DsiBooleanEntity(id), Mpc4g2BooleanEntity.PersistanceDefinition);

		protected override Common.Configuration.ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DsiBooleanEntity;

		public Mpc4g2DeviceDsiIndex Dsi { get; private set; }

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override IDevice Device => Parent as Mpc4g2Device;

		public override bool IsActive => Device.IsActive;

		public override string TypeName => Lantaria.Vm600.Properties.Resources.DsiBooleanEntity_TypeName;

		/// <summary>
		/// Joins the fixed DSI type name and the localized index with a slash, whereas the
		/// serialization identifier uses the device path and the index only.
		/// </summary>
		public override string Name => Lantaria.Vm600.Properties.Resources.DsiBooleanEntity_TypeName + "/" + Dsi.GetLocalizedString();

		public override string SerializationDisplayedIdentifier => Device.GetStringHierarchy(Common.Configuration.ConfigurationView.Hardware, true, false, false, out _) + "/" + Dsi.GetLocalizedString();

		/// <summary>
		/// True only for TripMultiply; every other index is rejected. The relay check below repeats
		/// the same rule, so changing one without the other makes the two input kinds disagree.
		/// </summary>
		public bool IsSupportedForLogicalFunctionInput
		{
			get
			{
				if (Dsi != Mpc4g2DeviceDsiIndex.TripMultiply)
				{
					return false;
				}
				return true;
			}
		}

		public bool IsSupportedForRelayInput
		{
			get
			{
				if (Dsi != Mpc4g2DeviceDsiIndex.TripMultiply)
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Leaves Dsi at its default value; only the index constructor sets it directly.
		/// </summary>
		internal Mpc4g2DsiBooleanEntity()
		{
		}

		internal Mpc4g2DsiBooleanEntity(Mpc4g2DeviceDsiIndex dsi)
		{
			Dsi = dsi;
		}

		internal Mpc4g2DsiBooleanEntity(Guid id)
			: base(id)
		{
		}
	}
}
