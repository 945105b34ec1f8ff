/*
 * Sets up the HDA assembly. It registers the HDA repository type with the copy format manager
 * using HD, and CSV plus HD, as format lists. It then registers the HDA export and import
 * factories and the protobuf and general serialization registrations.
 */
using ch.AlraBex.Lantaria.Initialization;
using ch.AlraBex.Lantaria.DataManagement.Hda.Copy;

// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.DataManagement.Hda
{
    internal class HdaAssemblyInitializer : IAssemblyInitializer
    {
        #region Public Methods

        public void InitializeAssembly()
        {
            CopyFormatManager.Instance.RegisterRepositoryFormat(DataRepository.Hda.HdaDataRepositoryIdentifier.DataRepositoryType,
                                                                new[] { Hd.Copy.HdCopyFormat.HdFormat },
                                                                new[] { CopyFormat.CsvCopyFormat, Hd.Copy.HdCopyFormat.HdFormat });

            CopyHdaExportFactory.Register();
            CopyHdaImportFactory.Register();

            ProtoSerializationRegister.RegisterSubTypes();
            SerializationRegister.Register();
        }
        #endregion
    }
}
