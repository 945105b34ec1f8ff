using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    /// <summary>
    /// Dual Shaft Relative waveform only supports one parent type which might not fit all requirements, as it can be used for Dual Shaft Relative secondary and orbit calculations,
    /// however to maintain database structure for single shaft, this remains as is for now.
    /// </summary>
    public interface IDmsXtranDualShaftRelativeDataEntity : IDataEntity
    {
        /// <summary>
        /// Processing block that owns this entity; only this single parent type is supported.
        /// </summary>
        DmsXtranDualShaftRelativeProcessingBlock DualShaftRelativeProcessingBlock { get; }
    }
}
