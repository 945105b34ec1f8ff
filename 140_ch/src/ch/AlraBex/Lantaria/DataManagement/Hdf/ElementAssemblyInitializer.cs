/*
 * Hooks the HDF data-management assembly into the application at start-up. It registers the HDF
 * repository type's copy formats, then the HDF export and import copy factories, and finally the
 * protobuf subtypes and other serialization registrations.
 */
using ch.AlraBex.Lantaria.DataManagement.Hd.Copy;
using ch.AlraBex.Lantaria.DataManagement.Hdf.Copy;
using ch.AlraBex.Lantaria.DataRepository.Hdf;
using ch.AlraBex.Lantaria.Initialization;

namespace ch.AlraBex.Lantaria.DataManagement.Hdf
{
    internal class ElementAssemblyInitializer : IAssemblyInitializer
    {
        public void InitializeAssembly()
        {
            // The first array lists only the Hd format. The second lists both CSV and the Hd
            // format.
            CopyFormatManager.Instance.RegisterRepositoryFormat(HdfDataRepositoryIdentifier.DataRepositoryType, new[]
            {
                HdCopyFormat.HdFormat,
            },
            new[]
            {
                CopyFormat.CsvCopyFormat,
                HdCopyFormat.HdFormat,
            });


            CopyHdfExportFactory.Register();
            CopyHdfImportFactory.Register();

            ProtoSerializationRegister.RegisterSubTypes();
            SerializationRegister.Register();
        }
    }

}
