namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities
{
    using System;

    /// <summary>
    /// Provides mechanism to force the nested point <see cref="IDataEntity"/> (e.g. Direct/Smax/.. in
    /// Waveform <see cref="IDataEntity"/>) to have specific subId. It is used in e.g. external data exchange.
    /// New data entities shall not provide any constant subId and should follow direction of
    /// <see cref="ILantariaDataEntityIdentifier"/> to work with global and locals Ids.
    /// </summary>
    public static class DataEntitySubIdProvider
    {
        /// <summary>
        /// Gets the sub id of main data entity.
        /// </summary>
        public static readonly Guid MainDataEntity = new Guid("A318FC60-A21A-11D3-BCFD-006008CFFA0A");

        /// <summary>
        /// Gets the sub id of point data entity within Waveform data entity.
        /// </summary>
        /// <remarks>
        /// Note: This id is still present in some packages. However this nested data entity is
        /// replaced by Smax/Sip/..nested data entities. New packages shall follow this rule.
        /// </remarks>
        public static readonly Guid WaveformPointDataEntity = new Guid("A2B97C60-A21A-11d3-BCFD-006008CFFA0A");
    }
}
