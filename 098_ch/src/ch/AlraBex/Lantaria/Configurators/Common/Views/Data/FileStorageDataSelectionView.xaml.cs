/*
 * A control that takes an OfflineDataStorage through the ConfigurationNode dependency property and
 * hands it to its view model. Each value change, including a change to null, is written into the
 * Model of the FileStorageDataSelectionViewModel that serves as RootContainer's DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Data
{
    public partial class FileStorageDataSelectionView : UserControl
    {
        public static readonly DependencyProperty ConfigurationNodeProperty = DependencyProperty.Register(
            nameof(ConfigurationNode),
            typeof(OfflineDataStorage),
            typeof(FileStorageDataSelectionView),
            new PropertyMetadata(default(OfflineDataStorage), OnConfigurationNodeChanged));

        public OfflineDataStorage ConfigurationNode
        {
            get => (OfflineDataStorage)GetValue(ConfigurationNodeProperty);
            set => SetValue(ConfigurationNodeProperty, value);
        }

        /// <summary>
        /// The cast requires RootContainer's DataContext to be a FileStorageDataSelectionViewModel
        /// when the property changes; otherwise it throws.
        /// </summary>
        private static void OnConfigurationNodeChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ((FileStorageDataSelectionViewModel)((FileStorageDataSelectionView)dependencyObject).RootContainer.DataContext).Model = (OfflineDataStorage)dependencyPropertyChangedEventArgs.NewValue;
        }

        public FileStorageDataSelectionView()
        {
            this.InitializeComponent();
        }
    }
}
