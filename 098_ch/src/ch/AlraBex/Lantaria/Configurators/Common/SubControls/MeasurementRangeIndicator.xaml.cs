using System.Windows;
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls;

/// <summary>
/// Interaction logic for MeasurementRangeIndicator.xaml
/// </summary>
public partial class MeasurementRangeIndicator : UserControl
{
  public MeasurementRangeIndicator()
  {
    this.InitializeComponent();
  }

  /// <summary>
  /// Gets or sets the <see cref="Lantaria.Common.Configuration.DataEntities.DcDomainParameters">DC domain parameters</see> to be displayed.
  /// </summary>
  public Lantaria.Common.Configuration.DataEntities.DcDomainParameters DcDomainParameters
  {
    get { return (Lantaria.Common.Configuration.DataEntities.DcDomainParameters)GetValue(DcDomainParametersProperty); }
    set { SetValue(DcDomainParametersProperty, value); }
  }

  /// <summary>
  /// Identifies the <see cref="DcDomainParameters"/> property.
  /// </summary>
  public static readonly DependencyProperty DcDomainParametersProperty =
      DependencyProperty.Register(nameof(DcDomainParameters), typeof(Lantaria.Common.Configuration.DataEntities.DcDomainParameters), typeof(MeasurementRangeIndicator),
          new PropertyMetadata(null, OnDcDomainParametersChangedCallback));

  /// <summary>
  /// Runs whenever the parameters change and hands the new value, null included, to the view model
  /// that the XAML sets as RootContainer's DataContext. The cast throws if that DataContext is
  /// replaced with another type.
  /// </summary>
  private static void OnDcDomainParametersChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
  {
    var owner = (MeasurementRangeIndicator)dependencyObject;
    var viewModel = (MeasurementRangeIndicatorViewModel)owner.RootContainer.DataContext;
    viewModel.Model = (Lantaria.Common.Configuration.DataEntities.DcDomainParameters)dependencyPropertyChangedEventArgs.NewValue;
  }

  /// <summary>
  /// Gets or sets the used gap ratio. A value of 1f is full range (= default), a value of 0.5 taking only half of the full measurement range.
  /// </summary>
  public float GapRatio
  {
    get { return (float)GetValue(GapRatioProperty); }
    set { SetValue(GapRatioProperty, value); }
  }

  /// <summary>
  /// Identifies the <see cref="GapRatio"/> property.
  /// </summary>
  public static readonly DependencyProperty GapRatioProperty =
      DependencyProperty.Register(nameof(GapRatio), typeof(float), typeof(MeasurementRangeIndicator),
          new PropertyMetadata(1f, OnGapRatioChangedCallback));

  /// <summary>
  /// Only runs when the value differs from the metadata default of 1f, so the view model must start
  /// at the same 1f.
  /// </summary>
  private static void OnGapRatioChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
  {
    var owner = (MeasurementRangeIndicator)dependencyObject;
    var viewModel = (MeasurementRangeIndicatorViewModel)owner.RootContainer.DataContext;
    viewModel.GapRatio = (float)dependencyPropertyChangedEventArgs.NewValue;
  }
}
