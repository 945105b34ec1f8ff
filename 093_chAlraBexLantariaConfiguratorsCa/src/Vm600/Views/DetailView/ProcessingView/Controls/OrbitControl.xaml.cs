/*
 * Passes values bound on the orbit control on to its view model, which is the DataContext of the
 * RootContainer element. Each dependency property has a static change callback that reads that
 * DataContext and copies the new value across. The view model must therefore be in place before
 * either property changes.
 */
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using System.Windows;
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Vm600.Views.DetailView.ProcessingView.Controls
{
    public partial class OrbitControl : UserControl
    {
        public static readonly DependencyProperty DataEntityOwnerProperty = 
            DependencyProperty.Register(nameof(DataEntityOwner), typeof(IDataEntityOwner), typeof(OrbitControl), 
            new PropertyMetadata(null, OnDataEntityOwnerChanged));

        public IDataEntityOwner DataEntityOwner { get => (IDataEntityOwner)GetValue(DataEntityOwnerProperty); set => SetValue(DataEntityOwnerProperty, value); }

        static void OnDataEntityOwnerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // A hard cast: DataContext must be an OrbitControlViewModel here, and the new value
            // must be an IDataEntityOwner or null.
            OrbitControlViewModel viewModel = (OrbitControlViewModel)((OrbitControl)d).RootContainer.DataContext;
            viewModel.DataEntityOwner = (IDataEntityOwner)e.NewValue;
        }

        public static readonly DependencyProperty OrbitDataEntitiesProperty =
            DependencyProperty.Register(nameof(OrbitDataEntities), typeof(LantariaObservableCollection<IDataEntity>), 
            typeof(OrbitControl), new PropertyMetadata(null, OrbitDataEntitiesChanged));

        public LantariaObservableCollection<IDataEntity> OrbitDataEntities
        {
            get => (LantariaObservableCollection<IDataEntity>)GetValue(OrbitDataEntitiesProperty);
            set => SetValue(OrbitDataEntitiesProperty, value);
        }

        static void OrbitDataEntitiesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            OrbitControlViewModel viewModel = (OrbitControlViewModel)((OrbitControl)d).RootContainer.DataContext;
            // Uses as, so a value of another type reaches the view model as null instead of
            // throwing.
            viewModel.OrbitDataEntities = e.NewValue as LantariaObservableCollection<IDataEntity>;
        }

        public OrbitControl()
        {
            // Builds the RootContainer element that both callbacks read.
            InitializeComponent();
        }
    }
}
