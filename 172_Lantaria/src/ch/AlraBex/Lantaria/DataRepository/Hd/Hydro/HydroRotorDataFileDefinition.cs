namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro
{
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Configuration.Hydro;
    using ch.AlraBex.Lantaria.DataRepository.Hydro;

    using System;

    /// <summary>Hd Hydro Rotor data file definition</summary>
    public class HydroRotorDataFileDefinition : HdDataFileDefinition
    {
        /// <summary>Initializes a new instance of the <see cref="HydroRotorDataFileDefinition" /> class.</summary>
        private HydroRotorDataFileDefinition()
            : base(
                HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
                HydroDataRepositoryContentIdentifierProvider.HydroRotorDataRepositoryContentIdentifier,
                HydroGlobalProvider.PackageId,
                global::ch.AlraBex.Lantaria.Common.Configuration.DataType.Rotor,
                HydroRotorDataFile.FileVersion,
                HydroRotorDataFile.RowSize,
                nameof(HydroRotorDataFileDefinition),
                new[]
                {
                    typeof(HydroRotorDataEntity),
                    typeof(WaveformPointDataEntity)
                })
        {
        }

        /// <summary>Determines whether the specified eci is supported by the data file.</summary>
        /// <param name="dataEntity">The data entity.</param>
        /// <returns>
        ///     <c>true</c> if the eci is supported by the file, otherwise <c>false</c>.
        /// </returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="dataEntity" /> is <see langword="null" />.</exception>
        public override bool IsSupported(IDataEntity dataEntity)
        {
            // The base check runs first, so a null or wrongly typed entity is rejected before the
            // parent is looked at.
            if (!base.IsSupported(dataEntity))
            {
                return false;
            }
            // A child entity is judged by its parent, so a waveform point under a rotor entity is
            // accepted for the same file.
            if (dataEntity.ParentEntity != null)
            {
                dataEntity = dataEntity.ParentEntity;
            }

            var rotorDataEntity = dataEntity as HydroRotorDataEntity;
            // The rotor entity must also hang under a hydro probe; a rotor entity elsewhere is
            // rejected.
            return rotorDataEntity != null && rotorDataEntity.Parent is IHydroProbeBase;
        }

        /// <summary>The definition instance.</summary>
        public static readonly IHdDataFileDefinition FileDefinition = new HydroRotorDataFileDefinition();
    }
}
