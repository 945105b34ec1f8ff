using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.DataTypes;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DataEntityFactory;

/// <summary>
/// Creates a data entity node
/// </summary>
public interface IDataEntityFactory
{
    /// <summary>
    /// Name of the data entity this factory creates.
    /// </summary>
    string Name { get; }
    /// <summary>
    /// Used to choose between factories when more than one is applicable.
    /// </summary>
    int Priority { get; }

    /// <summary>
    /// Indicates if the data entity is applicable for the given "DataTypeAndOutput"
    /// </summary>
    /// <param name="dataAndOutputType">The data and output type</param>
    /// <param name="dataEntityOwner">The owner of the data entity which will be created upon calling the create method</param>
    /// <returns>True if applicable</returns>
    bool IsApplicable(DataAndOutputType dataAndOutputType, IDataEntityOwner dataEntityOwner);

    /// <summary>
    /// Creates the data entity matching the given domain parameters
    /// </summary>
    /// <param name="domainParameters">The domain parameters (name, number, unitAndOutput, representation....)</param>
    /// <returns>the new data entity</returns>
    IDataEntity CreateDataEntity(IDomainParameters domainParameters);
}
