using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

using Prism.Commands;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Controls;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Localization.Common;
using ch.AlraBex.Lantaria.Service;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Views.NodeView
{
    /// <summary>
    /// Interaction logic for XmxMultiChannelView.xaml.
    /// </summary>
    public partial class XmxMultiChannelView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="XmxMultiChannelView"/>
        /// class.
        /// </summary>
        public XmxMultiChannelView()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// View model for the <see cref="XmxMultiChannelView"/>.
    /// </summary>
    public class XmxMultiChannelViewModel : SlotViewModel
    {
        /// <summary>
        /// The configuration copy/paste service, for clipboard handling.
        /// </summary>
        private readonly IConfigurationCopyPasteService
            _configurationCopyPasteService;

        /// <summary>
        /// Gets the is selected value of multi-channel instance.
        /// </summary>
        [DependsOnProperty(nameof(SelectedSlot))]
        [DependsOnProperty(nameof(MultiChannel))]
        public bool IsSelected
        {
            get
            {
                // The result is false while either slot is null. Otherwise it compares the slots
                // with Equals. It is reevaluated when SelectedSlot or MultiChannel changes.
                return SelectedSlot != null
                    && MultiChannel.Slot != null
                    && MultiChannel.Slot.Equals(SelectedSlot);
            }
        }

        /// <summary>
        /// The logger for this class.
        /// </summary>
        private static readonly Logger _logger =
            LoggerProvider.GetLogger(nameof(XmxMultiChannelViewModel));

        /// <summary>
        /// Gets or sets the multiple channel instance.
        /// </summary>
        public IXmxMultiChannel MultiChannel
        {
            get => GetValue<IXmxMultiChannel>();
            set => SetValue(value);
        }

        /// <summary>
        /// Gets the selected node of the tree view.
        /// </summary>
        public IConfigurationNode SelectedNode
        {
            get => GetValue<IConfigurationNode>();
            set => SetValue(value);
        }

        /// <summary>
        /// Gets the remove multiple channel command.
        /// </summary>
        public DelegateCommand RemoveCommand { get; }

        /// <summary>
        /// Gets the copy multiple channel command.
        /// </summary>
        public DelegateCommand CopyCommand { get; }

        /// <summary>
        /// Gets the paste multiple channel command.
        /// </summary>
        public DelegateCommand PasteCommand { get; }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="XmxMultiChannelViewModel"/> class.
        /// </summary>
        /// <param name="multiChannel">
        /// The multiple channel instance.
        /// </param>
        /// <param name="configurationCopyPasteService">
        /// The canfiguration copy/paste service.
        /// </param>
        public XmxMultiChannelViewModel(
            IXmxMultiChannel multiChannel,
            IConfigurationCopyPasteService configurationCopyPasteService)
        {
            _configurationCopyPasteService = configurationCopyPasteService;
            // The weak event manager keeps only a weak reference to this handler, so the service
            // does not keep the view model alive.
            WeakEventManager<
                IConfigurationCopyPasteService,
                EventArgs>.AddHandler(
                        _configurationCopyPasteService,
                        nameof(
                            IConfigurationCopyPasteService.ClipboardContentChanged),
                        ClipboardChangedHandler);

            // Setting MultiChannel goes through HandleAfterNewValueSet. That sets SelectedSlot to
            // the nearest enclosing slot, and the slot change then sets SelectedNode. The commands
            // are created after this, so their guards are not queried during it.
            MultiChannel = multiChannel;

            RemoveCommand = new DelegateCommand(Remove);
            CopyCommand = new DelegateCommand(Copy, CanCopy);
            PasteCommand = new DelegateCommand(Paste, CanPaste);
        }

        /// <summary>
        /// Handles the after new value set.
        /// </summary>
        /// <typeparam name="T">The type.</typeparam>
        /// <param name="propertyName">The property name.</param>
        /// <param name="previousValue">
        /// The previous value of the property.
        /// </param>
        /// <param name="newValue">The new value of the property.</param>
        protected override void HandleAfterNewValueSet<T>(
            string propertyName,
            T previousValue,
            T newValue)
        {
            // The base handling runs first. The reactions below then follow the base class's own
            // updates.
            base.HandleAfterNewValueSet(
                propertyName,
                previousValue,
                newValue);

            switch (propertyName)
            {
                case nameof(SelectedSlot):
                    // SelectedNode follows the object held by the slot. A null or non-slot value
                    // gives a null node.
                    SelectedNode = (newValue as ISlot)?.Object;
                    break;
                case nameof(MultiChannel):
                    // Only a value that is an IConfigurationNode starts the parent search.
                    // Otherwise SelectedSlot keeps its previous value.
                    IConfigurationNode selectedItem = newValue as
                        IConfigurationNode;

                    if (selectedItem is not null)
                    {
                        // The parent slot is searched in the Hardware view of the configuration
                        // tree.
                        SelectedSlot =
                        ConfigurationNodeExtension.FindClosestParentOfType
                            <ISlot>(
                                selectedItem,
                                ConfigurationView.Hardware
                                               );
                    }

                    break;
            }
        }

        /// <summary>
        /// Copies the multiple channel.
        /// </summary>
        private void Copy()
        {
            // Only dual and quad channels can be copied. Each is wrapped in its own copy-info
            // object under the type id key. Any other multi-channel type throws
            // NotSupportedException.
            switch (MultiChannel)
            {
                case XmxDualChannel xmxDualChannel:
                    XmxDualChannelCopyInfo xmxDualChannelCopyInfo = new(
                                xmxDualChannel);
                    _configurationCopyPasteService.Copy(
                                    MultiChannel.Type.Id.ToString(),
                                    xmxDualChannelCopyInfo);
                    break;
                case XmxQuadChannel xmxQuadChannel:
                    XmxQuadChannelCopyInfo xmxQuadChannelCopyInfo = new(
                                xmxQuadChannel);
                    _configurationCopyPasteService.Copy(
                                    MultiChannel.Type.Id.ToString(),
                                    xmxQuadChannelCopyInfo);
                    break;
                default:
                    throw new NotSupportedException(
                        "Copy xmx device not yet supported");
            }
        }

        /// <summary>
        /// Executes the paste SingleChannel command.
        /// </summary>
        private void Paste()
        {
            // The target device and slot are read before Remove runs, so the paste goes to the
            // slot the removed channel occupied.
            PasteSlotInformation<ICopyableObject> pasteInformation = new(
                MultiChannel.Device,
                MultiChannel.Slot);

            // Removing and pasting run inside one transaction, so they form one undoable step. The
            // description gets the pasted object's name once it is known.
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
        /// Determines whether this instance can copy.
        ///
        /// If copy is not allowed the Command copy will be disabled.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance can copy; <c>false</c> if not.
        /// </returns>
        private bool CanCopy()
        {
            if (MultiChannel != null)
            {
                // Copying is refused when any related single channel takes its input through an
                // IInputChannelReference. All returns true for an empty set, so a multi-channel
                // with no single channels can be copied.
                bool isCopyable = MultiChannel.RelatedSingleChannels
                    .All(c => c.InputChannel is not IInputChannelReference);
                return isCopyable;
            }

            return false;
        }

        /// <summary>
        /// Determines whether this instance can paste.
        ///
        /// If paste is not allowed the Command paste will be disabled.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance can paste; <c>false</c> if not.
        /// </returns>
        private bool CanPaste()
        {
            PasteSlotInformation<ICopyableObject> pasteInformation = new(
                MultiChannel.Device,
                MultiChannel.Slot);

            // Only validity matters here. The matching clipboard object is discarded.
            return _configurationCopyPasteService
                .HasClipboardValidDataForTarget<ICopyableObject>(
                    pasteInformation,
                    out _);
        }

        /// <summary>
        /// Removes this channel.
        /// </summary>
        private void Remove()
        {
            using (Transaction transaction =
                UndoRedoManager.Instance.StartTransaction(
                    string.Format(Localization.Common
                    .UndoRedo.Transaction_Message_Removing,
                    MultiChannel.Name)))
            {
                List<IConfigurationNode> referencedNodesToBeRemoved = new();
                // This cast requires the multi-channel to sit in a Slot<XmxChannel>.
                var slot =
                    (Slot<XmxChannel>)MultiChannel.Slot;

                MultiChannel.Root.RemoveReference(MultiChannel,
                                             referencedNodesToBeRemoved);
                // The owning collection holds XmxChannel items, so the multi-channel is cast to
                // XmxChannel. A type outside that hierarchy throws InvalidCastException.
                slot.OwningCollection.Remove((XmxChannel)MultiChannel);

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
            // Clipboard contents decide CanPaste, so every clipboard change re-queries it. CanCopy
            // is not re-queried here.
            PasteCommand.RaiseCanExecuteChanged();
        }
    }
}
