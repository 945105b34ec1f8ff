/*
 * Exposes a jumper user control with two dependency properties, the JumperUsage model and the
 * orientation. Change callbacks forward both into the JumperViewModel held as DataContext of
 * JumperRootContainer, so hosts set plain properties while the XAML binds to the view model.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages;
using System.Windows;
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.UserControls.Jumpers
{
    /// <summary>
    /// Interaction logic for Jumper
    /// </summary>
    public partial class Jumper : UserControl
    {
        public static readonly DependencyProperty JumperUsageProperty = DependencyProperty.Register(nameof(JumperUsage), typeof(JumperUsage),
            typeof(Jumper), new PropertyMetadata(null, OnJumperUsageChange));

        /// <summary>
        /// WPF calls this only on a real change, so the null default is never forwarded.
        /// JumperRootContainer must already hold a JumperViewModel, or the cast throws.
        /// </summary>
        private static void OnJumperUsageChange(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((JumperViewModel) ((Jumper) d).JumperRootContainer.DataContext).Model = (JumperUsage) e.NewValue;
        }

        public JumperUsage JumperUsage
        {
            get => (JumperUsage) GetValue(JumperUsageProperty);
            set => SetValue(JumperUsageProperty, value);
        }
        
        public static readonly DependencyProperty JumperOrientationProperty = DependencyProperty.Register(nameof(JumperOrientation), typeof(Orientation),
            typeof(Jumper), new PropertyMetadata(Orientation.Horizontal, OnJumperOrientationChange));

        /// <summary>
        /// The Horizontal default is also never forwarded, so the view model keeps its own
        /// orientation until a different value is set.
        /// </summary>
        private static void OnJumperOrientationChange(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((JumperViewModel) ((Jumper) d).JumperRootContainer.DataContext).JumperOrientation = (Orientation) e.NewValue;
        }

        public Orientation JumperOrientation
        {
            get => (Orientation) GetValue(JumperOrientationProperty);
            set => SetValue(JumperOrientationProperty, value);
        }
        
        public Jumper()
        {
            InitializeComponent();
        }
    }
}
