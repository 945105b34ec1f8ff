/*
 * Base class for calculators that wrap one data entity. The constructor rejects a null entity,
 * keeps the typed entity and creates a logger named after the entity's data type. Subclasses
 * supply the result event, the list of input entities, processing, reset and disposal.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.BasicMath;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;

internal abstract class CalculatedDataController<TDataEntity> : IDataCalculator, IDisposable where TDataEntity : ch.AlraBex.Lantaria.Configuration.BasicMath.DataEntity
{
    protected TDataEntity DataEntity { get; }

    protected Logger Logger { get; }

    /// <summary>
    /// Exposes the typed entity through the untyped IDataEntity interface.
    /// </summary>
    public IDataEntity ProvidedDataEntity => DataEntity;

    protected CalculatedDataController(TDataEntity dataEntity)
    {
        // This check must come before the logger is created, because the logger name reads
        // dataEntity.DataType.
        if (dataEntity == null)
        {
            throw new ArgumentNullException("dataEntity");
        }

        DataEntity = dataEntity;
        // The name is the text CalculatedDataController, a dot, then the entity's DataType, so
        // each data type gets its own logger.
        Logger = LoggerProvider.GetLogger($"{"CalculatedDataController"}.{dataEntity.DataType}");
    }

    public abstract event EventHandler<IDataCalculator, EventArgs<ILantariaDataItem>> DataCalculated;

    public abstract IEnumerable<ILantariaDataEntityIdentifier> InputDataEntitiesIdentifiers { get; }

    public abstract void SetDataProviderController(IDataProviderDataEntityController controller);

    public abstract void PerformProcessing(IConsumedData consumedData);

    public abstract void ResetCalculator();

    public abstract void Dispose();
}
