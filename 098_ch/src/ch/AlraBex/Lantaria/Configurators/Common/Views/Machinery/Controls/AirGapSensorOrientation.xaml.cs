/*
 * User control that exposes the selected sensor directions as a bindable dependency property. The
 * property's change callback copies each new value into the view model held as the DataContext of
 * RootContainer. A converter turns a direction given as the binding parameter into the accent
 * colour when that direction is in the selected set, and into the inactive button background
 * otherwise.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using ch.AlraBex.Lantaria.Wpf.Resources;
using ch.AlraBex.Lantaria.Wpf.Controls.SensorOrientationEditor;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Controls
{
    /// <summary>
    /// Interaction logic for AirGapSensorOrientation.xaml
    /// </summary>
    public partial class AirGapSensorOrientation : UserControl
    {
        public static readonly DependencyProperty SelectedDirectionsProperty =
            DependencyProperty.Register(
                nameof(SelectedDirections),
                typeof(IEnumerable<OrientationEditorDirection>),
                typeof(AirGapSensorOrientation),
                new PropertyMetadata(null, SelectedDirectionsChanged));

        public IEnumerable<OrientationEditorDirection> SelectedDirections
        {
            get => (IEnumerable<OrientationEditorDirection>) GetValue(SelectedDirectionsProperty);
            set => SetValue(SelectedDirectionsProperty, value);
        }

        /// <summary>
        /// The casts require RootContainer's DataContext to be an AirGapSensorOrientationViewModel;
        /// any other DataContext makes the cast throw.
        /// </summary>
        private static void SelectedDirectionsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var sensorOrientationEditor = (AirGapSensorOrientation) d;
            var viewModel = (AirGapSensorOrientationViewModel) sensorOrientationEditor.RootContainer.DataContext;
            viewModel.SelectedDirections = (IEnumerable<OrientationEditorDirection>) e.NewValue;
        }

        public AirGapSensorOrientation()
        {
            InitializeComponent();
        }
    }

    internal class AirGapSensorOrientationToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value, a non-direction parameter, or a direction outside the set all fall
            // through to the inactive colour.
            if (parameter is OrientationEditorDirection expectedDirection &&
                value is IEnumerable<OrientationEditorDirection> selectedDirections &&
                selectedDirections.Contains(expectedDirection))
            {
                return ObvidorColors.Instance.ACCENT_COLOR;
            }

            return ObvidorColors.Instance.BUTTON_BACKGROUND_INACTIVE;
        }

        /// <summary>
        /// The conversion is one-way only.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
    }
}
