using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Dms.Driver;

/// <summary>
/// A data item builder factory that creates <see cref="VectorDataItemBuilder"/> from provided <see cref="DmsXtranVectorDataEntity"/>.
/// </summary>
public class VectorDataItemBuilderFactory : IDataItemBuilderFactory
{
    /// <inheritdoc/>
    public bool IsApplicable(IDmsStaticDataEntity dataEntity) => dataEntity is DmsXtranVectorDataEntity;

    /// <inheritdoc/>
    public DataItemBuilder CreateDataItemBuilder(IDmsStaticDataEntity dataEntity, params uint[] references) =>
        new VectorDataItemBuilder((DmsXtranVectorDataEntity)dataEntity, references);
}
