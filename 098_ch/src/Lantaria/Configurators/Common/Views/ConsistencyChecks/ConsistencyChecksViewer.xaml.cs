/*
 * Builds, in code, the style that animates a panel's Height open and closed whenever the view
 * model's IsPanelOpen flips. ResetAnimations creates two 150 ms storyboards and a data trigger on
 * IsPanelOpen, then publishes the result through OpenCloseAnimationStyle and PropertyChanged so
 * the XAML can bind to it. It runs once after InitializeComponent and again each time OpenHeight
 * changes, which also pushes the new height into ConsistencyChecksViewerViewModel. The style reads
 * ClosedHeight and OpenHeight only when it is built, so a later height needs a rebuild to take
 * effect.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using ch.AlraBex.Lantaria.Wpf.Controls;
using DevExpress.Xpf.Grid;

namespace Lantaria.Configurators.Common.Views.ConsistencyChecks
{
    public partial class ConsistencyChecksViewer : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Read-only dependency property with a default of 25. Outside code can read it, but only
        /// this class or a subclass can set it, through the key. No change callback is registered,
        /// so a new value only takes effect on the next ResetAnimations.
        /// </summary>
        public static readonly DependencyPropertyKey ClosedHeightPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(ClosedHeight),
                                                typeof(double),
                                                typeof(ConsistencyChecksViewer),
                                                new PropertyMetadata(25.0));
        public static readonly DependencyProperty ReadOnlyClosedHeightProperty =
            ClosedHeightPropertyKey.DependencyProperty;
        public double ClosedHeight
        {
            get => (double) GetValue(ReadOnlyClosedHeightProperty);
            protected set => SetValue(ClosedHeightPropertyKey, value);
        }

        /// <summary>
        /// Default of 300. Each change runs the callback below, which rebuilds the animation style
        /// so the opening animation targets the new height.
        /// </summary>
        public static readonly DependencyProperty OpenHeightProperty =
            DependencyProperty.Register(nameof(OpenHeight),
                                        typeof(double),
                                        typeof(ConsistencyChecksViewer),
                                        new PropertyMetadata(300.0,
                                                             OpenHeightPropertyChangedCallback));
        public double OpenHeight
        {
            get => (double) GetValue(OpenHeightProperty);
            set => SetValue(OpenHeightProperty, value);
        }

        /// <summary>
        /// Copies the new height into the view model behind RootContainer, then rebuilds the style.
        /// This needs RootContainer's DataContext to be a ConsistencyChecksViewerViewModel, or the
        /// cast throws.
        /// </summary>
        private static void OpenHeightPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var consistencyChecksViewer = ((ConsistencyChecksViewer) d);
            ((ConsistencyChecksViewerViewModel) consistencyChecksViewer.RootContainer.DataContext).OpenHeight = (double)e.NewValue;
            consistencyChecksViewer.ResetAnimations();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Style OpenCloseAnimationStyle { get; private set; }

        public ConsistencyChecksViewer()
        {
            // Must run before ResetAnimations, because ResetAnimations reads
            // RootContainer.DataContext, and RootContainer only exists after InitializeComponent.
            InitializeComponent();
            ResetAnimations();
        }

        private void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void ResetAnimations()
        {
            var closeStoryBoard = new Storyboard()
            {
                Name = "closingStoryboard"
            };
            // Only the target value is given, so the animation starts from whatever Height the
            // element has at that moment. For example, closing from 300 goes to 25 over 150 ms.
            var closingAnimation = new DoubleAnimation(ClosedHeight,
                                                       new Duration(TimeSpan.FromMilliseconds(150)));
            closeStoryBoard.Children.Add(closingAnimation);
            // No target object is set, so the animation applies to the Height of whichever element
            // uses the style.
            Storyboard.SetTargetProperty(closingAnimation, new PropertyPath("Height"));
            
            var closeBeginStoryBoard = new BeginStoryboard()
            {
                Name = "closeBeginStoryboard",
                Storyboard = closeStoryBoard
            };
            
            var openStoryBoard = new Storyboard()
            {
                Name = "openingStoryboard"
            };
            var openingAnimation = new DoubleAnimation(OpenHeight,
                                                       new Duration(TimeSpan.FromMilliseconds(150)));
            openStoryBoard.Children.Add(openingAnimation);
            Storyboard.SetTargetProperty(openingAnimation, new PropertyPath("Height"));
            var openBeginStoryBoard = new BeginStoryboard()
            {
                Name = "openBeginStoryboard",
                Storyboard = openStoryBoard
            };
            
            // Binding Source is the DataContext object as it is at this call. If the DataContext
            // is replaced later, the trigger keeps watching the old object until the style is
            // rebuilt.
            var dataTrigger = new DataTrigger()
            {
                Binding = new System.Windows.Data.Binding
                {
                    Source = RootContainer.DataContext,
                    Path = new PropertyPath("IsPanelOpen"),
                    Mode = System.Windows.Data.BindingMode.OneWay,
                    UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged
                },
                Value = true
            };
            // When IsPanelOpen becomes true, the opening storyboard runs. When it leaves true, the
            // closing one runs.
            dataTrigger.EnterActions.Add(openBeginStoryBoard);
            dataTrigger.ExitActions.Add(closeBeginStoryBoard);
            
            var style = new Style(typeof(FrameworkElement));
            // Registers both BeginStoryboard names in the style's name scope, so trigger actions
            // can refer to them by name.
            style.RegisterName(openBeginStoryBoard.Name, openBeginStoryBoard);
            style.RegisterName(closeBeginStoryBoard.Name, closeBeginStoryBoard);
            style.Triggers.Add(dataTrigger);
            
            OpenCloseAnimationStyle = style;
            // A new Style instance is created each time, and this notification makes bindings to
            // OpenCloseAnimationStyle pick it up.
            RaisePropertyChanged(nameof(OpenCloseAnimationStyle));
        }
    }
}
