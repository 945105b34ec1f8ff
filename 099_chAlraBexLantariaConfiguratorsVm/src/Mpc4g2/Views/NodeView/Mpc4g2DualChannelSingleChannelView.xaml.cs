/*
 * WPF user control with four dependency properties: Channel, DualChannel, SelectedSlot and
 * IsNonEditable. It forwards each new value into the view model held as the DataContext of
 * RootContainer. Each change callback casts that DataContext to
 * Mpc4g2DualChannelSingleChannelViewModel and assigns the matching property, so values bound on
 * the control reach the view model. The forwarding runs one way; changes made on the view model do
 * not flow back to these properties.
 */
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.NodeView
{
   public partial class Mpc4g2DualChannelSingleChannelView : UserControl
   {
      public static readonly DependencyProperty ChannelProperty =
          DependencyProperty.Register("Channel", typeof(Mpc4g2SingleChannel), typeof(Mpc4g2DualChannelSingleChannelView),
         new PropertyMetadata(OnChannelChanged));
      public Mpc4g2SingleChannel Channel
      {
         get { return (Mpc4g2SingleChannel)GetValue(ChannelProperty); }
         set { SetValue(ChannelProperty, value); }
      }

      /// <summary>
      /// This static callback is registered in the metadata above and runs whenever Channel changes
      /// on any instance. RootContainer's DataContext must already be a
      /// Mpc4g2DualChannelSingleChannelViewModel, or the cast throws. A null NewValue is passed on
      /// as a null Channel.
      /// </summary>
      private static void OnChannelChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
      {
         ((Mpc4g2DualChannelSingleChannelViewModel)((Mpc4g2DualChannelSingleChannelView)dependencyObject).RootContainer.DataContext).Channel = (Mpc4g2SingleChannel)dependencyPropertyChangedEventArgs.NewValue;
      }

      public static readonly DependencyProperty DualChannelProperty =
          DependencyProperty.Register("DualChannel", typeof(Mpc4g2DualChannel), typeof(Mpc4g2DualChannelSingleChannelView),
         new PropertyMetadata(OnDualChannelChanged));
      public Mpc4g2DualChannel DualChannel
      {
         get { return (Mpc4g2DualChannel)GetValue(DualChannelProperty); }
         set { SetValue(DualChannelProperty, value); }
      }

      /// <summary>
      /// Works like the Channel callback. The same precondition on RootContainer's DataContext
      /// applies.
      /// </summary>
      private static void OnDualChannelChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
      {
         ((Mpc4g2DualChannelSingleChannelViewModel)((Mpc4g2DualChannelSingleChannelView)dependencyObject).RootContainer.DataContext).DualChannel = (Mpc4g2DualChannel)dependencyPropertyChangedEventArgs.NewValue;
      }
      public static readonly DependencyProperty SelectedSlotProperty =
          DependencyProperty.Register("SelectedSlot", typeof(ch.AlraBex.Lantaria.Common.Configuration.Slots.ISlot), typeof(Mpc4g2DualChannelSingleChannelView),
         new PropertyMetadata(OnSelectedSlotChanged));
      public ch.AlraBex.Lantaria.Common.Configuration.Slots.ISlot SelectedSlot
      {
         get { return (ch.AlraBex.Lantaria.Common.Configuration.Slots.ISlot)GetValue(SelectedSlotProperty); }
         set { SetValue(SelectedSlotProperty, value); }
      }

      /// <summary>
      /// Forwards the slot into the view model's SelectedSlot, which the view model inherits from
      /// its base class.
      /// </summary>
      private static void OnSelectedSlotChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
      {
         ((Mpc4g2DualChannelSingleChannelViewModel)((Mpc4g2DualChannelSingleChannelView)dependencyObject).RootContainer.DataContext).SelectedSlot = (ch.AlraBex.Lantaria.Common.Configuration.Slots.ISlot)dependencyPropertyChangedEventArgs.NewValue;
      }

      /// <summary>
      /// No default value is given, so the property starts at false. The callback, and with it the
      /// view model update, only runs once the value actually changes from that default.
      /// </summary>
      public static readonly DependencyProperty IsNonEditableProperty =
         DependencyProperty.Register("IsNonEditable", typeof(bool), typeof(Mpc4g2DualChannelSingleChannelView),
         new PropertyMetadata(OnIsNonEditableChanged));
      public bool IsNonEditable
      {
         get { return (bool)GetValue(IsNonEditableProperty); }
         set { SetValue(IsNonEditableProperty, value); }
      }

      private static void OnIsNonEditableChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
      {
         ((Mpc4g2DualChannelSingleChannelViewModel)((Mpc4g2DualChannelSingleChannelView)dependencyObject).RootContainer.DataContext).IsNonEditable = (bool)dependencyPropertyChangedEventArgs.NewValue;
      }

      /// <summary>
      /// InitializeComponent loads the markup and creates RootContainer, which every change
      /// callback dereferences.
      /// </summary>
      public Mpc4g2DualChannelSingleChannelView()
      {
         InitializeComponent();
      }
   }
}
