/*
 * Base user control for parameter panes bound to a hierarchical tree node. Setting Node registers
 * controls once and unbinds the previous node. It then clears access rights, binds the new node
 * and applies access rights, with change listening suspended around both the unbind and bind
 * steps. Subclasses hook in through the virtual Register, Bind, Unbind and OnNodeChanged methods.
 * A controls manager, whose default read-write role is Installer, tracks the registered controls
 * for binding, access rights and error display.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Controls.Binding;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;

public class ParameterBasePane : UserControl
{
	/// <summary>
	/// Bindable sink that ignores the value it receives and raises ValueChangedPulsed on every set.
	/// Its ValueChanged accessors are empty, so it never reports changes back to the binder.
	/// </summary>
	protected class BindingListener : IBindable
	{
		event BindableValueChangedHandler IBindable.ValueChanged
		{
			add
			{
			}
			remove
			{
			}
		}

		object IBindable.Value
		{
			set
			{
				this.ValueChangedPulsed?.Invoke(this, EventArgs.Empty);
			}
		}

		public event EventHandler ValueChangedPulsed;

		void IBindable.NotifyType(Type type)
		{
		}

		void IBindable.OnUnbind()
		{
		}
	}

	private bool _areControlsRegistered;

	private IHierarchicalTreeNode _node;

	private readonly ErrorProvider _errorProvider;

	private readonly IControlsManager _controlsManager;

	private IContainer components;

	public IHierarchicalTreeNode Node
	{
		get
		{
			return _node;
		}
		set
		{
			// Registration also happens in OnLoad. This flag makes whichever runs first do it and
			// the other skip it.
			if (!_areControlsRegistered)
			{
				RegisterControls();
				_areControlsRegistered = true;
			}
			// Assigning the same node again does nothing beyond the registration above.
			if (_node != value)
			{
				if (_node != null)
				{
					Helper.IsListeningChanges = false;
					try
					{
						UnbindParameters();
					}
					finally
					{
						// Listening is switched back on even if unbinding throws. It is set to
						// true rather than restored to its earlier value.
						Helper.IsListeningChanges = true;
					}
				}
				_node = value;
				if (_node != null)
				{
					Helper.IsListeningChanges = false;
					try
					{
						ClearAccessRights();
						BindParameters();
						ApplyAccessRights();
					}
					finally
					{
						Helper.IsListeningChanges = true;
					}
				}
				// OnNodeChanged also runs when the node becomes null.
				OnNodeChanged();
			}
		}
	}

	public IControlsManager ControlsManager => _controlsManager;

	protected LantariaRole[] ReadWriteLantariaRoles => ControlsManager.DefaultAuthorizedRoles;

    public ErrorProvider ErrorProvider => _errorProvider;

	protected ParameterBasePane()
	{
		InitializeComponent();
		_errorProvider = new ErrorProvider();
		ControlsManager obj = new ControlsManager
		{
			DefaultAuthorizedRoles = new LantariaRole[1] { LantariaRole.Installer }
		};
		_controlsManager = obj;
	}

	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		if (!base.DesignMode)
		{
			if (!_areControlsRegistered)
			{
				RegisterControls();
				_areControlsRegistered = true;
			}
			ApplyAccessRights();
		}
	}

	public virtual void ShowError(string propertyName, string message)
	{
		Control errorControl = _controlsManager.GetErrorControl(propertyName);
		if (errorControl != null)
		{
			// When the control sits inside a tab page, that page is selected first so the error
			// icon is visible.
			if (errorControl.GetParent<NTabPage>() is NTabPage nTabPage)
			{
				((NTabControl)nTabPage.Parent).SelectedTab = nTabPage;
			}
			_errorProvider.SetError(errorControl, message);
		}
	}

	public virtual void ClearErrors()
	{
		foreach (Control control in _controlsManager.Controls)
		{
			// An empty message clears ErrorProvider's error on each registered control.
			_errorProvider.SetError(control, "");
		}
	}

	public virtual void ApplyAccessRights()
	{
		_controlsManager.ApplyAccessRights();
	}

	public virtual void ClearAccessRights()
	{
		_controlsManager.ClearAccessRights();
	}

	protected virtual void BindParameters()
	{
		_controlsManager.BindAllControls(_node.GraphNode);
	}

	protected virtual void UnbindParameters()
	{
		_controlsManager.UnbindAllControls(_node.GraphNode);
	}

	protected virtual void RegisterControls()
	{
	}

	protected static void UpdateEnabledState(Control control, bool enabled)
	{
		// Enabled is written only when it differs, which avoids a redundant set.
		if (control.Enabled != enabled)
		{
			control.Enabled = enabled;
		}
	}

	protected T GetObject<T>() where T : class, IConfigurationNode
	{
		// Returns null when no node is bound or when its object is not of type T.
		return _node?.Object as T;
	}

	protected T GetGraphNode<T>() where T : class
	{
		return _node?.GraphNode as T;
	}

	protected virtual void OnNodeChanged()
	{
	}

    protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(ParameterBasePane));
		SuspendLayout();
		resources.ApplyResources(this, "$this");
		base.AutoScaleMode = AutoScaleMode.Font;
		base.Name = "ParameterBasePane";
		ResumeLayout(performLayout: false);
	}
}
