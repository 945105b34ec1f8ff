/*
 * Hosts a measurement range indicator for two processing channels and forwards three dependency
 * properties, RangeInverted and the X and Y DcDomainParameters, to the
 * DualProcessingMeasurementRangeIndicatorViewModel in RootContainer's DataContext. Each change
 * callback assumes that view model is already set as the DataContext, since otherwise its cast
 * throws.
 */
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls
{
	public partial class DualProcessingMeasurementRangeIndicator : UserControl
	{
		public static readonly DependencyProperty RangeInvertedProperty =
			DependencyProperty.Register(nameof(RangeInverted),
				typeof(bool),
				typeof(DualProcessingMeasurementRangeIndicator),
				new PropertyMetadata(false, OnRangeInvertedChangedCallback)
			);
		public bool  RangeInverted
		{
			get => (bool)GetValue(RangeInvertedProperty);
			set => SetValue(RangeInvertedProperty, value);
		}
		/// <summary>
		/// WPF calls this only when the effective value changes, so a value equal to the default
		/// false never reaches the view model.
		/// </summary>
		private static void OnRangeInvertedChangedCallback(DependencyObject dependencyObject,
			DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
		{
			var viewModel = (DualProcessingMeasurementRangeIndicatorViewModel)
                ((DualProcessingMeasurementRangeIndicator)dependencyObject).RootContainer.DataContext;
			viewModel.RangeInverted = (bool)dependencyPropertyChangedEventArgs.NewValue;
		}

		/// <summary>
		/// Registered with a literal name instead of nameof, so renaming the property means
		/// changing this string too, keeping bindings and the wrapper in step.
		/// </summary>
		public static readonly
			DependencyProperty XDcDomainParametersProperty = DependencyProperty.Register("XDcDomainParameters",
				typeof(DcDomainParameters), typeof(DualProcessingMeasurementRangeIndicator),
				new PropertyMetadata(default(DcDomainParameters), OnXDcDomainParametersChangedCallback));

		public DcDomainParameters XDcDomainParameters
		{
			get => (DcDomainParameters)GetValue(XDcDomainParametersProperty);
			set => SetValue(XDcDomainParametersProperty, value);
		}

		/// <summary>
		/// The default is null, so a binding that stays null never updates the view model, while a
		/// later change to null is passed through and sets it to null.
		/// </summary>
		private static void OnXDcDomainParametersChangedCallback(DependencyObject dependencyObject,
			DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
		{
			var viewModel = (DualProcessingMeasurementRangeIndicatorViewModel)
                ((DualProcessingMeasurementRangeIndicator)dependencyObject).RootContainer.DataContext;
			viewModel.XDcDomainParameters = (DcDomainParameters)dependencyPropertyChangedEventArgs.NewValue;
		}


		public static readonly
			DependencyProperty YDcDomainParametersProperty = DependencyProperty.Register("YDcDomainParameters",
				typeof(DcDomainParameters), typeof(DualProcessingMeasurementRangeIndicator),
				new PropertyMetadata(default(DcDomainParameters), OnYDcDomainParametersChangedCallback));

		public DcDomainParameters YDcDomainParameters
		{
			get => (DcDomainParameters)GetValue(YDcDomainParametersProperty);
			set => SetValue(YDcDomainParametersProperty, value);
		}

		/// <summary>
		/// Works like the X parameters callback, but writes the view model's YDcDomainParameters.
		/// </summary>
		private static void OnYDcDomainParametersChangedCallback(DependencyObject dependencyObject,
			DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
		{
			var viewModel = (DualProcessingMeasurementRangeIndicatorViewModel)
                ((DualProcessingMeasurementRangeIndicator)dependencyObject).RootContainer.DataContext;
			viewModel.YDcDomainParameters = (DcDomainParameters)dependencyPropertyChangedEventArgs.NewValue;
		}
		  
		public DualProcessingMeasurementRangeIndicator()
		{
			InitializeComponent();
		}
	}
}
