/*
 * Registers the collar variant of the dual axial position protection section for persistence and
 * as its own configuration node type, adding no properties or behaviour beyond the shared axial
 * position section base.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public abstract class Mpc4g2DualShaftAxialPositionCollarProcessingBlockProtectionSection : Mpc4g2DualShaftAxialPositionProcessingBlockProtectionSectionBase
{
	/// <summary>
	/// The persisted name comes from nameof, so renaming the class changes the element name written
	/// to storage.
	/// </summary>
	public new static readonly PersistedElementDefinition<Mpc4g2DualShaftAxialPositionCollarProcessingBlockProtectionSection> PersistanceDefinition = new(nameof(Mpc4g2DualShaftAxialPositionCollarProcessingBlockProtectionSection), Array.Empty<IPropertyDefinition<Mpc4g2DualShaftAxialPositionCollarProcessingBlockProtectionSection>>(), Mpc4g2DualShaftAxialPositionProcessingBlockProtectionSectionBase.PersistanceDefinition);

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualShaftAxialPositionCollarProcessingBlockProtectionSection;

	/// <summary>
	/// Runs the base parameterless constructor, which creates the default data entity and sets
	/// Average voting; the id overload skips both.
	/// </summary>
	protected Mpc4g2DualShaftAxialPositionCollarProcessingBlockProtectionSection()
	{
	}

	protected Mpc4g2DualShaftAxialPositionCollarProcessingBlockProtectionSection(Guid id)
		: base(id)
	{
	}
}
