/*
 * Tree node action that decides how a processing block CSV import is wired for OPC UA. The
 * constructor used fixes the target: the first stores a processing block, the second a device, and
 * the other field stays null. When the base asks for a descriptor, CreateImportActionDescriptor
 * checks the block field and returns either a to-device or a to-block descriptor, forwarding only
 * the callbacks that descriptor uses.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.WizardControls.ConfigurationImport;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.OpcUa;

namespace ch.AlraBex.Lantaria.Client.Configurator
{
	/// <inheritdoc />
	/// <summary>
	/// Include/Import Processing Block tree node action.
	/// </summary>
	/// <seealso cref="T:ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions.ImportProcessingBlockTreeNodeAction" />
	internal class OpcUaImportProcessingBlockTreeNodeAction : ImportProcessingBlockTreeNodeAction
	{
		#region Fields

		/// <summary>
		/// Set only by the first constructor; its null check picks the descriptor type.
		/// </summary>
		private readonly OpcUaProcessingBlock _opcUaProcessingBlock;
		/// <summary>
		/// Set only by the second constructor, and read only when building the to-device
		/// descriptor.
		/// </summary>
		private readonly OpcUaDevice _opcUaDevice;

		#endregion

		#region Constructors

		public OpcUaImportProcessingBlockTreeNodeAction(
			Guid identifier,
			bool changeConfiguration,
			OpcUaProcessingBlock opcUaProcessingBlock,
			Action<DataEntity, IConfiguratorTreeFactory> addDataEntityHandler)
			: base(
				identifier, 
				changeConfiguration, 
				addDataEntityHandler)
		{
			_opcUaProcessingBlock = opcUaProcessingBlock;
		}

		public OpcUaImportProcessingBlockTreeNodeAction(
			Guid identifier,
			bool changeConfiguration,
			Action<ProcessingBlock, IConfiguratorTreeFactory> addProcessingBlockHandler,
			Action<ProcessingBlock, DataEntity, IConfiguratorTreeFactory> addDataEntityToSpecificProcessingBlockHandler,
			OpcUaDevice opcUaDevice)
			: base(
				identifier,
				changeConfiguration, 
				addProcessingBlockHandler,
				addDataEntityToSpecificProcessingBlockHandler)
		{
			_opcUaDevice = opcUaDevice;
		}

		#endregion

		#region Overrides

		/// 
		/// <see cref="ImportProcessingBlockTreeNodeAction.CreateImportActionDescriptor(System.String,System.Action{ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DataEntity},System.Action{ch.AlraBex.Lantaria.Common.Configuration.Hardware.ProcessingBlock},System.Action{ch.AlraBex.Lantaria.Common.Configuration.Hardware.ProcessingBlock,ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DataEntity})"/>
		protected override ImportActionDescriptor CreateImportActionDescriptor(
			string filename,
			Action<DataEntity> addDataEntity,
			Action<ProcessingBlock> addProcessingBlock,
			Action<ProcessingBlock, DataEntity> addDataEntityToSpecificProcessingBlock)
		{
			// For example, an action built with the device constructor has a null block, so it
			// yields the device descriptor, and addDataEntity goes unused.
			if (_opcUaProcessingBlock == null)
			{
				return new ImportProcessingBlockToDeviceActionDescriptor(
					filename,
					_opcUaDevice,
					addProcessingBlock,
					addDataEntityToSpecificProcessingBlock);
			}

			// Only addDataEntity is forwarded here. Action's contravariance lets the base-typed
			// callbacks fill the OPC UA typed parameters.
			return new ImportProcessingBlockToProcessingBlockActionDescriptor(
				filename,
                _opcUaProcessingBlock,
                addDataEntity);
		}

		#endregion
	}
}
