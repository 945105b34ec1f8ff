/*
 * Registers the layer rotor file type as a single shared definition. It ties the standard header
 * format, content identifier, package, rotor data type, version 3.0 row format and 82-byte row
 * size to HydroRotorDataEntity. IsSupported narrows the base check to rotor entities whose parent
 * is a hydro layer, and the cast is reached only after the base check passes.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Data.Hydro;
using ch.AlraBex.Lantaria.DataRepository.Hydro;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro
{
    public class HydroLayerRotorDataFileDefinition : HdDataFileDefinition
    {
        public static readonly IHdDataFileDefinition FileDefinition = new HydroLayerRotorDataFileDefinition();

        private HydroLayerRotorDataFileDefinition()
          : base(HdFileHeaderInformationProvider.DataFileHeaderInformationStandard, HydroDataRepositoryContentIdentifierProvider.HydroLayerRotorDataRepositoryContentIdentifier, Configuration.Hydro.HydroGlobalProvider.PackageId, AlraBex.Lantaria.Common.Configuration.DataType.Rotor, HydroLayerRotorDataFile.FileVersion, HydroLayerRotorDataFile.RowSize, StringTable.Get(38708), typeof(HydroRotorDataEntity))
        {
        }

        public override bool IsSupported(IDataEntity dataEntity)
        {
            if (!base.IsSupported(dataEntity))
                return false;
            return ((HydroRotorDataEntity)dataEntity).Parent is IHydroLayer;
        }
    }
}
