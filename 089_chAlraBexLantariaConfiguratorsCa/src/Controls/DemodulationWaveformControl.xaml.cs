/*
 * Forwards the DemodulationProvider dependency property, usually set by binding, into the view
 * model that is the DataContext of RootContainer. The view model then derives the labels the
 * control shows.
 */
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Demodulation.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Demodulation.Controls
{
    /// <summary>
    /// Interaction logic for DemodulationWaveformControl.xaml
    /// </summary>
    public partial class DemodulationWaveformControl : UserControl
    {
        public IDataEntityDomainOwnerDemodulationProvider DemodulationProvider
        {
            get => (IDataEntityDomainOwnerDemodulationProvider)GetValue(DemodulationProviderProperty);
            set => SetValue(DemodulationProviderProperty, value);
        }

        public static readonly DependencyProperty DemodulationProviderProperty =
          DependencyProperty.Register(nameof(DemodulationProvider), typeof(IDataEntityDomainOwnerDemodulationProvider),
              typeof(DemodulationWaveformControl), new PropertyMetadata(null, OnDemodulationProviderChanged));

        /// <summary>
        /// Runs on every change of the property. It requires RootContainer's DataContext to already
        /// be a DemodulationWaveformControlViewModel, since the hard cast throws for any other
        /// type. A null new value is passed through as null.
        /// </summary>
        private static void OnDemodulationProviderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DemodulationWaveformControlViewModel)((DemodulationWaveformControl)d).RootContainer.DataContext).DemodulationProvider =
                (IDataEntityDomainOwnerDemodulationProvider)e.NewValue;
        }

        public DemodulationWaveformControl()
        {
            // Builds the XAML tree, which creates RootContainer and is needed before the property
            // callback can reach it.
            this.InitializeComponent();
        }
    }
}
