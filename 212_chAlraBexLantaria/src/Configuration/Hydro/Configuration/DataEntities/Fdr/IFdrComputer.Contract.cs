namespace ch.AlraBex.Lantaria.Configuration.Hydro.Configuration.DataEntities.Fdr
{
    /// <summary>
    /// Supplies default FDR limits for a hydro data entity.
    /// </summary>
    internal interface IFdrComputer
    {
        /// <summary>
        /// Computes the default maximum FDR.
        /// </summary>
        /// <param name="dataEntity">The data entity.</param>
        /// <returns>Max of the FDR.</returns>
        PhysicalValue ComputeDefaultMaxFdr(HydroDataEntity dataEntity);

        /// <summary>
        /// Computes the default minimum FDR.
        /// </summary>
        /// <param name="dataEntity">The data entity.</param>
        /// <returns>Min of the FDR.</returns>
        PhysicalValue ComputeDefaultMinFdr(HydroDataEntity dataEntity);
    }
}
