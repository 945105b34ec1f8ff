/*
 * Options for a copy job whose destination is an HDF data repository. They add one setting,
 * whether dynamic data uses a two-byte data format, to the inherited destination options. The
 * setting is serialized in two ways: through the protobuf contract and through a persisted element
 * definition. The repository identifier is rebuilt on every read from the final destination folder
 * and file name supplied by the base class.
 */
using Lantaria.DataManagement.Hd.Copy.Options;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hdf;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;
using System.IO;

namespace Lantaria.DataManagement.Hdf.Copy.Options
{
    [ProtoContract]
    public class HdfDataCopyDestinationOptions : HdDataCopyDestinationOptions
    {
        /// <summary>
        /// Built once by the static constructor, which runs before any member of the type is first
        /// used, so ElementDefinition never sees it unassigned.
        /// </summary>
        public static readonly PersistedElementDefinition<HdfDataCopyDestinationOptions> PersistanceDefinition;

        public override IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }

        public override DataRepositoryType DestinationType
        {
            get
            {
                return HdfDataRepositoryIdentifier.DataRepositoryType;
            }
        }

        /// <summary>
        /// A new identifier is made on each access. For example, folder "D:\out" and file name
        /// "run.hdf" give the path "D:\out\run.hdf".
        /// </summary>
        public override IDataRepositoryIdentifier DataRepositoryIdentifier => new HdfDataRepositoryIdentifier(
                Path.Combine(GetFinalDestinationDataRepositoryFolder(), GetFinalDestinationDataRepositoryFilename()));

        [ProtoMember(1)]
        public bool Use2BytesDataFormatForDynamicData { get; set; }

        public HdfDataCopyDestinationOptions()
        {
        }

        static HdfDataCopyDestinationOptions()
        {
            // The single property is stored under the key "use2BytesDataFormatForDynamicData". The
            // factory lambda creates empty instances, and the base class's definition is passed as
            // the last argument.
            PersistanceDefinition = new PersistedElementDefinition<HdfDataCopyDestinationOptions>("hdfDataCopyDestinationOptions", new IPropertyDefinition<HdfDataCopyDestinationOptions>[]
            {
                new ObjectDefinition<HdfDataCopyDestinationOptions, bool>("use2BytesDataFormatForDynamicData", o => o.Use2BytesDataFormatForDynamicData, (o, v) => o.Use2BytesDataFormatForDynamicData = v, true),
            }, () => new HdfDataCopyDestinationOptions(), HdDataCopyDestinationOptions.PersistanceDefinition);
        }
    }
}
