/*
 * Holds a DMS constant whose physical value is read through a delegate each time it is requested.
 * It is persisted as a provided element, keyed by its provider node and DefinitionId. On load, it
 * is found again among that provider's ConstantEntities.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions.Types;

namespace ch.AlraBex.Lantaria.Configuration.Dms;

public class DmsPhysicalValueConstantEntity : DmsConstantEntity
{
	private readonly Func<PhysicalValue> _constantGetter;

	/// <summary>
	/// Restoring takes the first entity with a matching DefinitionId. First throws if none matches,
	/// and the cast throws if the match is of another constant type.
	/// </summary>
	public static readonly ProvidedElementDefinition<DmsPhysicalValueConstantEntity, IDmsConstantEntityProvider, Guid> PersistanceDefinition = new ProvidedElementDefinition<DmsPhysicalValueConstantEntity, IDmsConstantEntityProvider, Guid>(LantariaClassIdentifier.DmsPhysicalValueConstantEntity, (DmsPhysicalValueConstantEntity entity) => entity.Provider, (DmsPhysicalValueConstantEntity entity, IDmsConstantEntityProvider node) => entity.DefinitionId, (IDmsConstantEntityProvider node, Guid guid) => (DmsPhysicalValueConstantEntity)node.ConstantEntities.First((IDmsConstantEntity e) => e.DefinitionId == guid));

	/// <summary>
	/// The getter runs on every read and nothing is cached, so the value tracks its source.
	/// </summary>
	public PhysicalValue ConstantValue => _constantGetter();

	public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

	public DmsPhysicalValueConstantEntity(IDmsConstantEntityProvider configurationNode, Guid definitionId, string typeName, string name, string serializationDisplayedIdentifier, Func<PhysicalValue> constantGetter, Func<DmsModule> moduleGetter, Func<Rectifier> rectifierGetter, Func<PhysicalQuantity> physicalQuantityGetter)
		: base(configurationNode, definitionId, typeName, name, serializationDisplayedIdentifier, moduleGetter, rectifierGetter, physicalQuantityGetter)
	{
		_constantGetter = constantGetter;
	}

	/// <summary>
	/// Leaves the value getter unset.
	/// </summary>
	protected DmsPhysicalValueConstantEntity()
	{
	}
}
