namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro
{
    using ch.AlraBex.Lantaria.Configuration.Hydro;
    using ch.AlraBex.Lantaria.DataRepository.Hydro;

    /// <summary>Hd Hydro Pole data file definition</summary> 
    public static class HydroPoleDataFileDefinition
    {
        /// <summary>The Hd Hydro Pole hd file definition</summary>
        public static readonly IHdDataFileDefinition FileDefinition =
            new HdDataFileDefinition(
                HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
                HydroDataRepositoryContentIdentifierProvider.HydroPoleDataRepositoryContentIdentifier,
                HydroGlobalProvider.PackageId,
                 global::ch.AlraBex.Lantaria.Common.Configuration.DataType.Scalar,
                HydroPoleDataFile.FileVersion,
                HydroPoleDataFile.RowSize,
                nameof(HydroPoleDataFileDefinition),
                new[]
                {
                    typeof(IHydroPoleDataEntity)
                })
            {
            };
    }
}
