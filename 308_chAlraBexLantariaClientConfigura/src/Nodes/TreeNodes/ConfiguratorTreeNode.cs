/*
 * Base of the configurator tree nodes. It exposes name, icon, parent and children through abstract
 * members and raises child and name events for tree views. It also builds the node's context-menu
 * commands lazily. Activation goes through one static handler shared by all nodes, and
 * activation-state changes are broadcast through a static event gated by a static flag.
 * UpdateCanExecute enables the built commands from the edit-configuration authorization for the
 * current connection and each action's CanExecute, moving to the UI thread when required.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Utils.Interfaces;
using ch.AlraBex.Lantaria.Controls.Binding;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes
{
	public abstract class ConfiguratorTreeNode : IConfiguratorTreeNode, IGroupNode, IDisposable
	{
		#region fields
		private static readonly Logger _logger = LoggerProvider.GetLogger("ch.AlraBex.Lantaria.Client.Configurator.Common");
		/// <summary>
		/// Built on the first read of CustomCommandContexts. Until then, UpdateCanExecute does
		/// nothing.
		/// </summary>
		private NCommandContext[] _customCommandContexts;
		#endregion

		#region public events
		[Obsolete("This event is used in a quick and dirty solution to have the dynamic update of the active state in the Configurator trees.")]
		internal static event EventHandler ActivationStateChanged;

		public event EventHandler<EventArgs<IConfiguratorTreeNode>> ChildAdded;
		public event EventHandler<EventArgs<IConfiguratorTreeNode>> ChildRemoved;
		public event EventHandler ChildSorted;
		public event EventHandler NameUpdated;
		public event EventHandler NodeDeleting;
		#endregion

		#region public properties
		string IGroupNode.Name => Name;

		public abstract string Name
		{
			get;
		}

		public virtual string TypeName => string.Empty;

		public abstract Image Icon
		{
			get;
		}

		IConfiguratorTreeNode IConfiguratorTreeNode.Parent => Parent;

		public ConfiguratorTreeNode Parent => GetParent<ConfiguratorTreeNode>();

		public IConfiguratorTreeNode[] Children => GetChildren<IConfiguratorTreeNode>().ToArray();

		/// <summary>
		/// Shared by all nodes. ActivateNode throws while no handler is set.
		/// </summary>
		public static Action<ConfiguratorTreeNode> ActivationHandler
		{
			get;
			set;
		}

		public abstract bool IsExpandedByDefault
		{
			get;
		}

		public abstract string DocumentTypeKey
		{
			get;
		}

		/// <summary>
		/// When false, NotifyActivationStateChanged raises nothing. It starts as true.
		/// </summary>
		[Obsolete("This property is used in a quick and dirty solution to have the dynamic update of the active state in the Configurator trees.")]
		public static bool MustNotifyActivationStateChanged { get; set; } = true;

		public virtual bool CanCopy => false;


		public virtual bool CanPaste => false;


		public virtual bool CanDelete => false;

		public NCommandContext[] CustomCommandContexts
		{
			get
			{
				if (_customCommandContexts == null)
				{
					_customCommandContexts = BuildCustomCommandContexts();
				}
				return _customCommandContexts;
			}
		}

		/// <summary>
		/// The group-node parent is always null, whatever the tree parent is.
		/// </summary>
		IConfigurationNode IGroupNode.Parent => null;

		public ConfigurationView View
		{
			get;
			private set;
		}

		public virtual int SortIndex => 0;

		#endregion

		#region constructor
		protected ConfiguratorTreeNode(ConfigurationView view)
		{
			View = view;
		}
		#endregion

		#region public methods
		public void ActivateNode()
		{
			if (ActivationHandler == null)
			{
				throw new InvalidOperationException("The node '" + Name + "' can't be activated because no activation handler is registered.");
			}
			ActivationHandler(this);
		}

		public abstract ConfiguratorDocumentClientControl CreateDocumentClient();

		/// <summary>
		/// The default binding copies the current name once and does not follow later renames.
		/// </summary>
		public virtual void BindName(IBindable control)
		{
			control.NotifyType(typeof(string));
			control.Value = Name;
		}

		public virtual void UnbindName(IBindable control)
		{
			control.OnUnbind();
		}

		public void NotifyNameUpdated()
		{
			NameUpdated?.Invoke(this,EventArgs.Empty);
		}

		public virtual void Dispose()
		{
			// The document is closed and NodeDeleting is raised before View is cleared, so
			// handlers can still read View.
			DocumentManager.CloseDocument(this);
			NodeDeleting?.Invoke(this, EventArgs.Empty);
			View = null;
			if (_customCommandContexts != null && _customCommandContexts.Length != 0)
			{
				_customCommandContexts = null;
			}
		}

		public virtual void Copy()
		{
			throw new NotSupportedException();
		}

		public virtual bool Paste()
		{
			throw new NotSupportedException();
		}

		public virtual void Delete()
		{
			throw new NotSupportedException();
		}

		public void UpdateCanExecute()
		{
			void execute()
			{
				// Authorization is checked once per call. Only top-level contexts are visited, and
				// a context whose Tag holds no action is enabled whenever the user is authorized.
				var connectionAlias = ConfigurationSourceHelper.SourcePrefix;
				var checkByConnection = RoleBasedAuthorizer.IsAuthorized(Constants.EditConfiguration, connectionAlias);
				foreach (var ctx in _customCommandContexts)
				{
					var action = ctx.Properties.Tag as IConfiguratorTreeNodeAction;
					ctx.SetEnabled(checkByConnection && (action?.CanExecute() ?? true));
				}
			}
			if (_customCommandContexts == null || _customCommandContexts.Length == 0)
			{
				return;
			}

			// The first command of the first context supplies the top-level control. If that
			// control needs invoking, execute is queued on its thread. Otherwise execute runs
			// here, and an InvalidOperationException is logged as a warning.
			NCommand firstOrDefault = _customCommandContexts.First().GetCommands().FirstOrDefault();
			if (firstOrDefault?.TopLevelParent != null && firstOrDefault.TopLevelParent.InvokeRequired)
			{
				firstOrDefault.TopLevelParent.BeginInvoke(execute);
			}
			else
			{
				try
				{
					execute();
				}
				catch (InvalidOperationException exc)
				{
					_logger.Warning(exc);
				}
			}
		}
		#endregion

		#region private methods
		protected abstract T GetParent<T>() where T : IConfiguratorTreeNode;

		protected abstract IEnumerable<T> GetChildren<T>();

		protected virtual NCommandContext[] BuildCustomCommandContexts()
		{
			return new NCommandContext[0];
		}

		protected void NotifyChildAdded(ConfiguratorTreeNode addedChild)
		{
			ChildAdded?.Invoke(this, new EventArgs<IConfiguratorTreeNode>(addedChild));
		}

		protected void NotifyChildRemoved(ConfiguratorTreeNode removedChild)
		{
			ChildRemoved?.Invoke(this, new EventArgs<IConfiguratorTreeNode>(removedChild));
		}

		protected void NotifyChildSorted()
		{
			ChildSorted?.Invoke(this, EventArgs.Empty);
		}

		[Obsolete(
			"This method is used in a quick and dirty solution to have the dynamic update of the active state in the Configurator trees.")]
		protected void NotifyActivationStateChanged()
		{
			// The event is raised only when there are subscribers and the static flag is true.
			if (ActivationStateChanged != null && MustNotifyActivationStateChanged)
			{
				ActivationStateChanged(this, EventArgs.Empty);
			}
		}
		#endregion
	}
}
