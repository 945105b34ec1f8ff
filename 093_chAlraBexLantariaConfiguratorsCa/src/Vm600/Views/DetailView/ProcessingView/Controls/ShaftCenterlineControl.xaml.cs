/*
 * Forwards the ShaftCenterlineDataEntity bound on this control to its view model, the DataContext
 * of RootContainer, through the property's change callback.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using System.Windows;
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Vm600.Views.DetailView.ProcessingView.Controls
{
    public partial class ShaftCenterlineControl : UserControl
    {
        public ShaftCenterlineControl()
        {
            // Builds RootContainer, which the change callback reads.
            InitializeComponent();
        }

        public static readonly DependencyProperty ShaftCenterlineDataEntityProperty = 
            DependencyProperty.Register(nameof(ShaftCenterlineDataEntity), typeof(IShaftCenterlineDataEntity), typeof(ShaftCenterlineControl), 
            new PropertyMetadata(null, OnShaftCenterlineDataEntityChanged));

        public IShaftCenterlineDataEntity ShaftCenterlineDataEntity
        {
            get => (IShaftCenterlineDataEntity)GetValue(ShaftCenterlineDataEntityProperty);
            set => SetValue(ShaftCenterlineDataEntityProperty, value);
        }

        static void OnShaftCenterlineDataEntityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Hard casts: whenever the bound entity changes, RootContainer's DataContext must
            // already be a ShaftCenterlineControlViewModel, and the new value must be an
            // IShaftCenterlineDataEntity or null.
            ShaftCenterlineControlViewModel viewModel = (ShaftCenterlineControlViewModel)((ShaftCenterlineControl)d).RootContainer.DataContext;
            viewModel.ShaftCenterlineDataEntity = (IShaftCenterlineDataEntity)e.NewValue;
        }
    }
}
