using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Data
{
    public class FileStorageViewModel : LantariaViewModel
    {
        public OfflineDataStorage FileStorage { get; }

        public FileStorageDataSelectionViewModel DataSelectionViewModel { get; }

        public FileStorageDataReductionViewModel DataReductionViewModel { get; }

        public FileStorageViewModel(OfflineDataStorage fileStorage)
        {
            FileStorage = fileStorage;
            DataSelectionViewModel = new FileStorageDataSelectionViewModel { Model = fileStorage };
            DataReductionViewModel = new FileStorageDataReductionViewModel { Model = fileStorage };
        }
    }
}
