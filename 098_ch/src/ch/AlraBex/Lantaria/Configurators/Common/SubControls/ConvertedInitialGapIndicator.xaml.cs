/*
 * A WPF user control that passes three inputs, a SensorChain, a PhysicalValue and a parenthesis
 * flag, to a ConvertedInitialGapIndicatorViewModel, the DataContext of RootContainer. Each
 * dependency property has a change callback that writes the new value to the matching view model
 * property: SensorChain to Model, Value to Value, and ShowParenthesis to ShowParenthesis. The view
 * model therefore sees only values that have changed from their defaults since the control was
 * built.
 */
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls
{
    public partial class ConvertedInitialGapIndicator : UserControl
    {
        #region Dependency properties

        /// <summary>
        /// Default null, so no callback runs until a chain is assigned.
        /// </summary>
        public static readonly DependencyProperty SensorChainProperty = DependencyProperty.Register(
        nameof(SensorChain), typeof(SensorChain), typeof(ConvertedInitialGapIndicator), new PropertyMetadata(null, OnSensorChainChanged));
        
        #endregion
        
        #region Event handling

        /// <summary>
        /// Requires RootContainer's DataContext to be a ConvertedInitialGapIndicatorViewModel, or
        /// the cast throws. A null chain clears Model.
        /// </summary>
        private static void OnSensorChainChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ((ConvertedInitialGapIndicatorViewModel)((ConvertedInitialGapIndicator)dependencyObject).RootContainer.DataContext).Model = (SensorChain)dependencyPropertyChangedEventArgs.NewValue;
        }
        
        #endregion

        #region Public properties

        public SensorChain SensorChain
        {
            get => (SensorChain)GetValue(SensorChainProperty);
            set => SetValue(SensorChainProperty, value);
        }

        /// <summary>
        /// The chain and the value arrive through separate callbacks. Between the two assignments,
        /// the view model can hold a new value with the old chain, or the reverse.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
        nameof(Value), typeof(PhysicalValue), typeof(ConvertedInitialGapIndicator), new PropertyMetadata(null, OnValueChanged));

        public PhysicalValue Value
        {
            get => (PhysicalValue)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        /// <summary>
        /// Has the same DataContext requirement as OnSensorChainChanged; null is passed through as
        /// is.
        /// </summary>
        private static void OnValueChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ((ConvertedInitialGapIndicatorViewModel)((ConvertedInitialGapIndicator)dependencyObject).RootContainer.DataContext).Value = (PhysicalValue)dependencyPropertyChangedEventArgs.NewValue;
        }

        /// <summary>
        /// Defaults to false. WPF raises no callback for the default, so the view model keeps its
        /// own initial ShowParenthesis until this property is set to true.
        /// </summary>
        public static readonly DependencyProperty ShowParenthesisProperty = DependencyProperty.Register(
        nameof(ShowParenthesis), typeof(bool), typeof(ConvertedInitialGapIndicator), new PropertyMetadata(false, OnShowParenthesisChanged));

        private static void OnShowParenthesisChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ((ConvertedInitialGapIndicatorViewModel)((ConvertedInitialGapIndicator)dependencyObject).RootContainer.DataContext).ShowParenthesis = (bool)dependencyPropertyChangedEventArgs.NewValue;
        }

        public bool ShowParenthesis
        {
            get => (bool)GetValue(ShowParenthesisProperty);
            set => SetValue(ShowParenthesisProperty, value);
        }
        
        #endregion
        
        /// <summary>Initializes a new instance of the <see cref="ConvertedInitialGapIndicator" /> class.</summary>
        public ConvertedInitialGapIndicator()
        {
            InitializeComponent();
        }
    }
}
