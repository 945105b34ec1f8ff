using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Prism.Commands;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configurators.Controls;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Vm600.Views.NodeView;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Views.NodeView
{
    /// <summary>
    /// Interaction logic for XmxMultiChannelSingleChannelView.xaml.
    /// </summary>
    public partial class XmxMultiChannelSingleChannelView : UserControl
    {
        /// <summary>
        /// The single channel dependency property registration.
        /// </summary>
        public static readonly DependencyProperty ChannelProperty =
            DependencyProperty.Register(
                nameof(Channel),
                typeof(XmxSingleChannel),
                typeof(XmxMultiChannelSingleChannelView),
                new PropertyMetadata(OnChannelChanged));

        /// <summary>
        /// Selected slot dependency property registration.
        /// </summary>
        public static readonly DependencyProperty SelectedSlotProperty =
            DependencyProperty.Register(
                nameof(SelectedSlot),
                typeof(ISlot),
                typeof(XmxMultiChannelSingleChannelView),
                new PropertyMetadata(OnSelectedSlotChanged));

        /// <summary>
        /// IsNonEditable dependency property registration.
        /// </summary>
        public static readonly DependencyProperty IsNonEditableProperty =
            DependencyProperty.Register(
                nameof(IsNonEditable),
                typeof(bool),
                typeof(XmxMultiChannelSingleChannelView),
                new PropertyMetadata(false, OnIsNonEditableChanged));

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="XmxMultiChannelSingleChannelView"/> class.
        /// </summary>
        public XmxMultiChannelSingleChannelView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the single channel instance.
        /// </summary>
        public XmxSingleChannel Channel
        {
            get => (XmxSingleChannel)GetValue(ChannelProperty);
            set => SetValue(ChannelProperty, value);
        }

        /// <summary>
        /// Gets or sets the selected slot instance.
        /// </summary>
        public ISlot SelectedSlot
        {
            get => (ISlot)GetValue(SelectedSlotProperty);
            set => SetValue(SelectedSlotProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the view is non-editable.
        /// </summary>
        public bool IsNonEditable
        {
            get => (bool)GetValue(IsNonEditableProperty);
            set => SetValue(IsNonEditableProperty, value);
        }

        /// <summary>
        /// Method called when the channel property changed.
        /// </summary>
        /// <param name="dependencyObject">
        /// The dependency object.
        /// </param>
        /// <param name="dependencyPropertyChangedEventArgs">
        /// The property changed event arguments.
        /// </param>
        private static void OnChannelChanged(
            DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs
                dependencyPropertyChangedEventArgs)
        {
            // The callback hands the new value to the view model held in
            // RootContainer.DataContext. If that DataContext is null when Channel is set, the
            // member access throws. If it is another type, the cast throws.
            XmxMultiChannelSingleChannelView xmxSingleChannelView =
                (XmxMultiChannelSingleChannelView)dependencyObject;

            ((XmxMultiChannelSingleChannelViewModel)xmxSingleChannelView
                .RootContainer.DataContext)
                .Channel =
                    (XmxSingleChannel)dependencyPropertyChangedEventArgs.
                                                                 NewValue;
        }

        /// <summary>
        /// Method called when the selected slot property changed.
        /// </summary>
        /// <param name="dependencyObject">
        /// The dependency object.
        /// </param>
        /// <param name="dependencyPropertyChangedEventArgs">
        /// The property changed event arguments.
        /// </param>
        private static void OnSelectedSlotChanged(
            DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs
                dependencyPropertyChangedEventArgs)
        {
            // Same rule as for Channel: RootContainer.DataContext must already hold this view
            // model when SelectedSlot is set.
            XmxMultiChannelSingleChannelView xmxSingleChannelView =
               (XmxMultiChannelSingleChannelView)dependencyObject;

            ((XmxMultiChannelSingleChannelViewModel)xmxSingleChannelView
                .RootContainer.DataContext)
                .SelectedSlot =
                    (ISlot)dependencyPropertyChangedEventArgs.NewValue;
        }

        /// <summary>
        /// Method called when the IsNonEditable property changed.
        /// </summary>
        /// <param name="dependencyObject">
        /// The dependency object.
        /// </param>
        /// <param name="dependencyPropertyChangedEventArgs">
        /// The property changed event arguments.
        /// </param>
        private static void OnIsNonEditableChanged(
            DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs
                dependencyPropertyChangedEventArgs)
        {
            // Same rule as for Channel: RootContainer.DataContext must already hold this view
            // model when IsNonEditable changes.
            XmxMultiChannelSingleChannelView xmxMultiChannelSingleChannelView =
                (XmxMultiChannelSingleChannelView)dependencyObject;
            var view = (XmxMultiChannelSingleChannelViewModel)
                xmxMultiChannelSingleChannelView.RootContainer.DataContext;

            view.IsNonEditable =
                (bool)dependencyPropertyChangedEventArgs.NewValue;
        }
    }

    /// <summary>
    /// View model for the XmxMultiChannelSingleChannelView.
    /// </summary>
    public class XmxMultiChannelSingleChannelViewModel : SlotViewModel
    {
        /// <summary>
        /// The configuration copy/paste service, for clipboard handling.
        /// </summary>
        private readonly IConfigurationCopyPasteService
            _configurationCopyPasteService;

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="XmxMultiChannelSingleChannelViewModel"/> class.
        /// </summary>
        public XmxMultiChannelSingleChannelViewModel()
            : base()
        {
            // The constructor takes no arguments, so the copy/paste service is fetched from the
            // shared Prism provider rather than passed in.
            _configurationCopyPasteService
                = PrismServiceProvider.Instance.GetService<
                    IConfigurationCopyPasteService>();

            // The weak event manager keeps only a weak reference to this handler. The service
            // therefore does not keep the view model alive, and no explicit unsubscribe is needed.
            WeakEventManager<
                IConfigurationCopyPasteService,
                EventArgs>.AddHandler(
                    _configurationCopyPasteService,
                    nameof(
                      IConfigurationCopyPasteService.ClipboardContentChanged),
                           ClipboardChangedHandler);

            RemoveCommand = new DelegateCommand(Remove);
            CopyCommand = new DelegateCommand(Copy);
            // Only paste has a guard. Remove and copy are always enabled, even while Channel is
            // still null.
            PasteCommand = new DelegateCommand(Paste, CanPaste);
        }

        /// <summary>
        /// Gets or sets the single channel instance.
        /// </summary>
        public XmxSingleChannel Channel
        {
            get => GetValue<XmxSingleChannel>();
            set
            {
                SetValue(value);
                // A new channel changes the paste target, so paste availability is queried again.
                // The null check covers a set that happens before the constructor has assigned
                // PasteCommand.
                PasteCommand?.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets the remove single channel command.
        /// </summary>
        public DelegateCommand RemoveCommand { get; }

        /// <summary>
        /// Gets the copy single channel command.
        /// </summary>
        public DelegateCommand CopyCommand { get; }

        /// <summary>
        /// Gets the paste single channel command.
        /// </summary>
        public DelegateCommand PasteCommand { get; }

        /// <summary>
        /// Copies the single channel.
        /// </summary>
        private void Copy()
        {
            // The channel type id is the clipboard key, and the channel itself is the copied
            // object.
            _configurationCopyPasteService.Copy(
                            Channel.Type.Id.ToString(),
                            Channel);
        }

        /// <summary>
        /// Executes the paste SingleChannel command.
        /// </summary>
        private void Paste()
        {
            // The target device and slot are read before Remove runs, so the paste target does not
            // depend on Channel's state after removal.
            PasteSlotInformation<ICopyableObject> pasteInformation = new(
                Channel.Device,
                Channel.Slot);

            // Removing the old channel and pasting the new one run inside one transaction, so the
            // user sees one undoable step. The description starts with an empty name and is filled
            // in once the pasted object is known.
            using (Transaction transaction =
                UndoRedoManager.Instance.StartTransaction(
                    string.Format(Localization.Common.UndoRedo
                    .Transaction_Message_Pasting,
                    string.Empty)))
            {
                Remove();

                // If pasting fails, the method logs the error and leaves without calling Commit.
                if (!_configurationCopyPasteService
                        .TryPasteFromClipboard(
                            pasteInformation,
                            out ICopyableObject? copyableObject))
                {
                    _logger.Error(
                        "An error happen while pasting the copied object.");

                    return;
                }

                transaction.UpdateDescription(
                    string.Format(Localization.Common.UndoRedo
                        .Transaction_Message_Pasting,
                        copyableObject.Name));

                transaction.Commit();
            }
        }

        /// <summary>
        /// Determines whether this instance can paste.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance can paste; <c>false</c> if not.
        /// </returns>
        private bool CanPaste()
        {
            // Until the view binds a channel there is no paste target, so paste stays disabled.
            if (Channel == null)
            {
                return false;
            }

            PasteSlotInformation<ICopyableObject> pasteInformation = new(
                Channel.Device,
                Channel.Slot);

            // Only validity matters here. The matching clipboard object is discarded.
            return _configurationCopyPasteService
                .HasClipboardValidDataForTarget<ICopyableObject>(
                    pasteInformation,
                    out _);
        }

        /// <summary>
        /// Removes this SingleChannel.
        /// </summary>
        private void Remove()
        {
            using (Transaction transaction =
                UndoRedoManager.Instance.StartTransaction(
                    string.Format(Localization.Common
                    .UndoRedo.Transaction_Message_Removing,
                    Channel.Name)))
            {
                List<IConfigurationNode> referencedNodesToBeRemoved = new();
                // This cast requires the channel to sit in a Slot<XmxChannel>. Any other slot type
                // throws InvalidCastException.
                Slot<XmxChannel> slot =
                    (Slot<XmxChannel>)Channel.Slot;

                // References to the channel are dropped from the root before the channel leaves
                // its owning collection. Both steps run in one transaction named after the
                // channel.
                Channel.Root.RemoveReference(Channel,
                                             referencedNodesToBeRemoved);
                slot.OwningCollection.Remove(Channel);

                transaction.Commit();
            }
        }

        /// <summary>
        /// Clipboards the changed handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/>.</param>
        private void ClipboardChangedHandler(object? sender, EventArgs e)
        {
            // Clipboard contents decide CanPaste, so every clipboard change re-queries it.
            PasteCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// The Logger.
        /// </summary>
        private static readonly Logger _logger =
            LoggerProvider.GetLogger(nameof(
                                        XmxMultiChannelSingleChannelViewModel));
    }
}
