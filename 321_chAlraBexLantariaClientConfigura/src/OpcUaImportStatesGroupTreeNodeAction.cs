/*
 * Tree node action that decides how a states group CSV import is wired for OPC UA. The constructor
 * used fixes the target: the first stores a states group, the second a device, and the other field
 * stays null. When the base asks for a descriptor, CreateImportActionDescriptor checks the group
 * field and returns either a to-device or a to-group descriptor, forwarding only the callbacks
 * that descriptor uses.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.WizardControls.ConfigurationImport;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Configuration.OpcUa;

namespace ch.AlraBex.Lantaria.Client.Configurator
{
	/// <inheritdoc />
	/// <summary>
	/// Include/import StatesGroup tree node action.
	/// </summary>
	/// <seealso cref="T:ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions.ImportStatesGroupTreeNodeAction" />
	internal class OpcUaImportStatesGroupTreeNodeAction : ImportStatesGroupTreeNodeAction
	{
		#region Fields

		/// <summary>
		/// Set only by the first constructor; its null check picks the descriptor type.
		/// </summary>
		private readonly OpcUaStatesGroup _opcUaStatesGroup;

		/// <summary>
		/// Set only by the second constructor, and read only when building the to-device
		/// descriptor.
		/// </summary>
		private readonly OpcUaDevice _opcUaDevice;

		#endregion

		#region Constructors

		public OpcUaImportStatesGroupTreeNodeAction(
			Guid identifier,
			bool changeConfiguration,
			OpcUaStatesGroup opcUaStatesGroup,
			Action<LantariaStateEntity, IConfiguratorTreeFactory> addStateEntityHandler)
		: base(
			identifier,
			changeConfiguration,
			addStateEntityHandler)
		{
			_opcUaStatesGroup = opcUaStatesGroup;
		}

		public OpcUaImportStatesGroupTreeNodeAction(
			Guid identifier,
			bool changeConfiguration,
			Action<StatesGroup, IConfiguratorTreeFactory> addStatesGroupHandler,
			Action<StatesGroup, LantariaStateEntity, IConfiguratorTreeFactory> addStateEntityToSpecificStatesGroupHandler,
			OpcUaDevice opcUaDevice)
			: base(
				identifier,
				changeConfiguration,
				addStatesGroupHandler,
				addStateEntityToSpecificStatesGroupHandler)
		{
			_opcUaDevice = opcUaDevice;
		}

		#endregion

        #region Overrides

		/// 
		/// <see cref="ImportStatesGroupTreeNodeAction.CreateImportActionDescriptor(System.String,System.Action{ch.AlraBex.Lantaria.Common.Configuration.Items.States.LantariaStateEntity},System.Action{ch.AlraBex.Lantaria.Common.Configuration.States.StatesGroup},System.Action{ch.AlraBex.Lantaria.Common.Configuration.States.StatesGroup,ch.AlraBex.Lantaria.Common.Configuration.Items.States.LantariaStateEntity})"/>
		protected override ImportActionDescriptor 
		CreateImportActionDescriptor(
			string filename,
			Action<LantariaStateEntity> addStateEntity,
			Action<StatesGroup> addStatesGroup,
			Action<StatesGroup, LantariaStateEntity> addStateEntityToSpecificStatesGroup)
		{
			// For example, an action built with the device constructor has a null group, so it
			// yields the device descriptor, and addStateEntity goes unused.
			if (_opcUaStatesGroup == null)
			{
				return new ImportStatesGroupToDeviceActionDescriptor(
					filename,
					_opcUaDevice,
					addStatesGroup,
					addStateEntityToSpecificStatesGroup);
			}

			// Only addStateEntity is forwarded here. Action's contravariance lets the base-typed
			// callbacks fill the OPC UA typed parameters.
			return new ImportStatesGroupToStatesGroupActionDescriptor(
					filename,
					_opcUaStatesGroup,
					addStateEntity);
		}

		#endregion
	}

}
