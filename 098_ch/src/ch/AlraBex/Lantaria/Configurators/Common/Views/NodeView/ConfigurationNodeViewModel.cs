using System;
using System.Runtime.CompilerServices;
using System.Windows;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Controls;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Configuration;
using ch.AlraBex.Lantaria.Localization.Common;
using ch.AlraBex.Lantaria.UndoRedo;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.NodeView
{
	/// <summary>
	/// Base class for view models of the server view.
	/// </summary>
	/// <typeparam name="T"><see cref="IConfigurationNode"/> the node to show</typeparam>
	public class ConfigurationNodeViewModel<T> : SlotViewModel where T : class, IConfigurationNode, ISlotElement
	{
		#region private

		/// <summary>
		/// nameof drops the type argument, so every T logs under the same name
		/// "ConfigurationNodeViewModel".
		/// </summary>
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ConfigurationNodeViewModel<T>));

		private readonly IConfigurationService _configurationService;
		private readonly IConfigurationCopyPasteService _configurationCopyPasteService;
		private readonly Func<T, bool> _canRemoveFunction;
		private readonly ICopyableTarget<ICopyableObject> _copyableParent;

		#endregion

		/// <summary>
		/// the node of this <see cref="ConfigurationNodeViewModel{T}"/>
		/// </summary>
		public T ConfigurationNode { get; }

		/// <summary>
		/// Returns whether or not the node presented by this instance is the selected node.
		/// </summary>
		[DependsOnProperty(nameof(SelectedSlot))]
		public bool IsSelected => SelectedSlot?.Equals(ConfigurationNode.Slot) == true;


		#region commands

		/// <summary>
		/// the command to remove the <see cref="ConfigurationNode"/>
		/// </summary>
		public DelegateCommand RemoveCommand { get; }

		/// <summary>
		/// the command to copy the <see cref="ConfigurationNode"/>
		/// </summary>
		public DelegateCommand CopyCommand { get; }

		/// <summary>
		/// the command to paste the <see cref="ConfigurationNode"/>
		/// </summary>
		public DelegateCommand PasteCommand { get; }

		#endregion

		/// <summary>
		/// initializes a new instance of the <see cref="ConfigurationNodeViewModel{T}"/> class with the given <paramref name="node"/>.
		/// </summary>
		/// <param name="node">The node to be displayed in the server tree.</param>
		/// <param name="configurationService"></param>
		/// <param name="configurationCopyPasteService"></param>
		/// <param name="canRemoveFunction">
		/// <para>a function to determine if the node can be removed</para>
		/// <para>if <code>null </code> is passed the node can always be removed</para>
		/// </param>
		/// <exception cref="ArgumentException"></exception>
		public ConfigurationNodeViewModel(T node,
			IConfigurationService configurationService,
			IConfigurationCopyPasteService configurationCopyPasteService,
			Func<T, bool> canRemoveFunction = null)
		{
			ConfigurationNode = node;
			_configurationService = configurationService;
			_configurationCopyPasteService = configurationCopyPasteService;
			_canRemoveFunction = canRemoveFunction;

			// The owner of the node's slot must be a copy target, because Paste and CanPaste hand
			// it in as the paste parent; any other owner fails here at construction.
			switch (ConfigurationNode.Slot.OwningCollection.Owner)
			{
				case ICopyableTarget<ICopyableObject> copyableTarget:
					_copyableParent = copyableTarget;
					break;
				default:
					throw new ArgumentException(
						$"{typeof(T)} {nameof(ISlot.OwningCollection)}.{nameof(ISlotCollection.Owner)} must implement {typeof(ICopyableTarget<IConfigurationNode>)}.",
						nameof(ISlotElement.Slot));
			}

			// Weak subscription so the copy/paste service does not keep this view model alive.
			WeakEventManager<IConfigurationCopyPasteService, EventArgs>.AddHandler(_configurationCopyPasteService,
				nameof(_configurationCopyPasteService.ClipboardContentChanged), ClipboardChangedHandler);

			RemoveCommand = new DelegateCommand(Remove, CanRemove);
			// No CanExecute, so copying is always enabled.
			CopyCommand = new DelegateCommand(Copy);
			PasteCommand = new DelegateCommand(Paste, CanPaste);
		}

		private void Copy()
		{
			// The clipboard entry is keyed by the node type's id as a string.
			_configurationCopyPasteService.Copy(ConfigurationNode.Type.Id.ToString(), ConfigurationNode);
		}

		private void Paste()
		{
			var nodeToReplace = ConfigurationNode;
			var info = new PasteSlotInformation<ICopyableObject>(_copyableParent, nodeToReplace.Slot);
			// Paste and removal share one undo transaction; the name is empty until the pasted
			// object is known.
			using (var transaction = UndoRedoManager.Instance.StartTransaction(
					string.Format(Localization.Common.UndoRedo.Transaction_Message_Pasting, string.Empty)))
			{
				if (!_configurationCopyPasteService
						.TryPasteFromClipboard(info, out ICopyableObject pastedObject))
				{
					// Returns without Commit and before removal, so a failed paste leaves the
					// existing node in place.
					_logger.Error("Could not paste the clipboard.");
					return;
				}

				// Runs only after a successful paste into this node's slot.
				_configurationService.RemoveConfigurationNode(nodeToReplace);

				transaction.UpdateDescription(string.Format(Localization.Common.UndoRedo.Transaction_Message_Pasting, (pastedObject as IConfigurationNode)?.Name));
				transaction.Commit();
			}
		}

		private bool CanPaste()
		{
			// Same target as Paste, so the command is enabled only when clipboard data fits this
			// slot.
			var info = new PasteSlotInformation<ICopyableObject>(_copyableParent, ConfigurationNode.Slot);
			return _configurationCopyPasteService.HasClipboardValidDataForTarget(info, out _);
		}

		private void Remove()
		{
			_configurationService.RemoveConfigurationNode(ConfigurationNode);
		}

		private bool CanRemove()
		{
			// A null function means the node can always be removed.
			return _canRemoveFunction == null || _canRemoveFunction.Invoke(ConfigurationNode);
		}

		private void ClipboardChangedHandler(object sender, EventArgs e)
		{
			// Re-queries CanPaste, whose result depends on the clipboard contents.
			PasteCommand.RaiseCanExecuteChanged();
		}
	}
}
