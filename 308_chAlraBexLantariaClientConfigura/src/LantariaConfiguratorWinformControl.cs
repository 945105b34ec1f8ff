using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Controls.Binding;
using System;
using System.Linq;
using System.Windows.Forms;
using LantariaRole = ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
	/// <summary>
	/// Class use as base class to wrap winform controls.
	/// </summary>
	internal abstract class LantariaConfiguratorWinformControlBase : ILantariaConfigView, IDisposable
	{
		/// <summary>The manager</summary>
		private readonly ControlsManager m_manager = null;

		/// <summary>The control</summary>
		private readonly System.Windows.Forms.Control m_control = null;

		/// <summary>The authorized roles</summary>
		private readonly LantariaRole[] m_authorizedRoles = null;

		/// <summary>The enabled base state</summary>
		private bool m_enabledBaseState = false;

		/// <summary>The is executing update control state</summary>
		private bool m_isExecutingUpdateControlState = false;

		/// <summary>
		/// Gets the control.
		/// </summary>
		/// <value>
		/// The control.
		/// </value>
		public System.Windows.Forms.Control Control
		{
			get
			{
				return m_control;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LantariaConfiguratorWinformControlBase"/> class.
		/// </summary>
		/// <param name="control">The control.</param>
		/// <param name="authorizedRoles">The authorized roles.</param>
		/// <param name="manager">The manager.</param>
		/// <exception cref="ArgumentNullException">
		/// null
		/// or
		/// null
		/// </exception>
		public LantariaConfiguratorWinformControlBase(System.Windows.Forms.Control control, LantariaRole[] authorizedRoles, ControlsManager manager)
		{
			if (control == null)
			{
				throw new ArgumentNullException(nameof(control));
			}
			if (manager == null)
			{
				throw new ArgumentNullException("manager");
			}
			// The manager is kept so that default roles and the authorisation prefix are read when
			// rights are applied, not here.
			m_manager = manager;
			m_control = control;
			// A null role list is allowed and means the manager's default roles apply.
			m_authorizedRoles = authorizedRoles;
			// The enabled state before any access check is the base state that access rights can
			// only narrow.
			m_enabledBaseState = control.Enabled;
			// Enabled changes made by other code update the base state through this handler until
			// Dispose unsubscribes it.
			m_control.EnabledChanged += OnEnabledChanged;
		}

		/// <summary>
		/// Binds the specified object.
		/// </summary>
		/// <param name="obj">The object.</param>
		public virtual void Bind(IConfiguratorGraphNode obj)
		{
		}

		/// <summary>
		/// Unbinds the specified object.
		/// </summary>
		/// <param name="obj">The object.</param>
		public virtual void Unbind(IConfiguratorGraphNode obj)
		{
		}

		/// <summary>
		/// Applies the user's access rights.
		/// </summary>
		public void ApplyAccessRights()
		{
			// The flag stops OnEnabledChanged from treating the changes made below as a new base
			// state, which would otherwise re-enter this method.
			m_isExecutingUpdateControlState = true;
			// The manager's defaults are read on every call, so changes to them take effect the
			// next time rights are applied.
			LantariaRole[] rolesList = (m_authorizedRoles != null) ? m_authorizedRoles : m_manager.DefaultAuthorizedRoles.ToArray();
			// The control ends up enabled if the user holds any listed role. With an empty list
			// the loop never runs and Enabled keeps whatever value it already had.
			foreach (LantariaRole lantariaRole in rolesList)
			{
				// A control whose base state is disabled stays disabled whatever the user's roles
				// are.
				m_control.Enabled = m_enabledBaseState && LantariaPrincipal.IsCurrentInRole(AccessRightsUtility.ConstructRoleName(m_manager.AuthorisationPrefix, lantariaRole.ToString()));
				// The first matching role decides. Later roles are not checked, because they could
				// only set Enabled to false again.
				if (m_control.Enabled)
				{
					break;
				}
			}
			// Any exception from the role check skips this reset and leaves the flag set, so later
			// external changes stop updating the base state.
			m_isExecutingUpdateControlState = false;
		}

		/// <summary>
		/// Clears the user's access rights applied to this control.
		/// </summary>
		public void ClearAccessRights()
		{
			// The flag again keeps the restore from being taken for an external change.
			m_isExecutingUpdateControlState = true;
			// This restores the base state and ignores roles entirely.
			m_control.Enabled = m_enabledBaseState;
			m_isExecutingUpdateControlState = false;
		}

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			if (m_control != null)
			{
				// Unsubscribing keeps the control from holding this wrapper alive through its
				// event list.
				m_control.EnabledChanged -= OnEnabledChanged;
			}
		}

		/// <summary>
		/// Called when control enabled property changes.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void OnEnabledChanged(System.Object sender, System.EventArgs e)
		{
			// Only changes made outside ApplyAccessRights and ClearAccessRights, while the parent is enabled, reach this branch.
			if (!m_isExecutingUpdateControlState && (m_control.Parent == null || m_control.Parent.Enabled))
			{
				// An external change is taken as the new base state, and access rights are then
				// applied on top of it. For example, enabling the control from code still leaves
				// it disabled for a user with no matching role.
				m_enabledBaseState = m_control.Enabled;
				ApplyAccessRights();
			}
		}
	}

	/// <summary>
	/// Class use to handled winform controls.
	/// </summary>
	/// <seealso cref="ch.AlraBex.Lantaria.Client.Configurator.Common.LantariaConfiguratorWinformControlBase" />
	internal class LantariaConfiguratorWinformControl : LantariaConfiguratorWinformControlBase
	{
		/// <summary>The binding consumer</summary>
		private readonly IBindingConsumer m_bindingConsumer = null;

		/// <summary>The property name</summary>
		private readonly string m_propertyName = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="LantariaConfiguratorWinformControl"/> class.
		/// </summary>
		/// <param name="control">The control.</param>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="authorizedRoles">The authorized roles.</param>
		/// <param name="manager">The manager.</param>
		/// <exception cref="ArgumentException">Control is not a binding consumer.</exception>
		/// <exception cref="ArgumentNullException">propertyName</exception>
		public LantariaConfiguratorWinformControl(System.Windows.Forms.Control control, string propertyName, LantariaRole[] authorizedRoles, ControlsManager manager) : base(control, authorizedRoles, manager)
		{
			// Binding goes through the control itself, so a control that is not a binding consumer
			// is rejected here rather than failing at Bind.
			if (!(control is IBindingConsumer bindingConsumer))
			{
				throw new ArgumentException("Control is not a binding consumer.", nameof(control));
			}
			if (propertyName == null)
			{
				throw new ArgumentNullException(nameof(propertyName));
			}
			m_bindingConsumer = bindingConsumer;
			m_propertyName = propertyName;
		}

		/// <summary>
		/// Binds the specified source.
		/// </summary>
		/// <param name="source">The source.</param>
		public override void Bind(IConfiguratorGraphNode source)
		{
			// The property name is set before the source, so the consumer already knows the name
			// when the source arrives.
			m_bindingConsumer.BindingPropertyName = m_propertyName;
			m_bindingConsumer.BindingSource = source;
		}

		/// <summary>
		/// Unbinds the specified source.
		/// </summary>
		/// <param name="source">The source.</param>
		public override void Unbind(IConfiguratorGraphNode source)
		{
			// Unbinding only clears the source, and the property name stays set for the next Bind.
			m_bindingConsumer.BindingSource = null;
		}
	}

	/// <summary>
	/// Class use to handle control bindings.
	/// </summary>
	internal class LantariaConfiguratorControlBinding : ILantariaConfigView, IDisposable
	{
		/// <summary>The binding consumer</summary>
		private readonly IBindingConsumer m_bindingConsumer = null;

		/// <summary>The property name</summary>
		private readonly string m_propertyName = null;

		/// <summary>
		/// Gets the control.
		/// </summary>
		/// <value>
		/// The control.
		/// </value>
		public System.Windows.Forms.Control Control
		{
			get
			{
				// This wrapper has no control of its own, so access-rights handling and Dispose do
				// nothing.
				return null;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LantariaConfiguratorControlBinding"/> class.
		/// </summary>
		/// <param name="bindingConsumer">The binding consumer.</param>
		/// <param name="propertyName">Name of the property.</param>
		/// <exception cref="ArgumentNullException">
		/// bindingConsumer
		/// or
		/// propertyName
		/// </exception>
		public LantariaConfiguratorControlBinding(IBindingConsumer bindingConsumer, string propertyName)
		{
			if (bindingConsumer == null)
			{
				throw new ArgumentNullException(nameof(bindingConsumer));
			}
			if (propertyName == null)
			{
				throw new ArgumentNullException(nameof(propertyName));
			}
			m_bindingConsumer = bindingConsumer;
			m_propertyName = propertyName;
		}

		/// <summary>
		/// Binds the specified source.
		/// </summary>
		/// <param name="source">The source.</param>
		public void Bind(IConfiguratorGraphNode source)
		{
			// As in the control wrapper, the name is set before the source.
			m_bindingConsumer.BindingPropertyName = m_propertyName;
			m_bindingConsumer.BindingSource = source;
		}

		/// <summary>
		/// Unbinds the specified source.
		/// </summary>
		/// <param name="source">The source.</param>
		public void Unbind(IConfiguratorGraphNode source)
		{
			m_bindingConsumer.BindingSource = null;
		}

		/// <summary>
		/// Applies the user's access rights.
		/// </summary>
		public void ApplyAccessRights()
		{
		}

		/// <summary>
		/// Clears the user's access rights applied to this control.
		/// </summary>
		public void ClearAccessRights()
		{
		}

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
		}
	}

	/// <summary>
	/// Class use to handle LANTARIA binding control.
	/// </summary>
	internal class LantariaConfiguratorLantariaControl : ILantariaConfigView, IDisposable
	{
		/// <summary>The control</summary>
		private readonly System.Windows.Forms.Control m_control = null;

		/// <summary>The bound property name</summary>
		private readonly string m_boundPropertyName = null;

		/// <summary>The bound object type</summary>
		private readonly Type m_boundObjectType = null;

		/// <summary>The binding type</summary>
		private readonly BindingType m_bindingType = BindingType.None;

		/// <summary>The roles</summary>
		private readonly System.Collections.Generic.IEnumerable<LantariaRole> m_roles = null;

		/// <summary>The enabled base state</summary>
		private bool m_enabledBaseState = false;

		/// <summary>The is executing update control state</summary>
		private bool m_isExecutingUpdateControlState = false;

		/// <summary>
		/// Gets the control.
		/// </summary>
		/// <value>
		/// The control.
		/// </value>
		public System.Windows.Forms.Control Control
		{
			get
			{
				return m_control;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LantariaConfiguratorLantariaControl"/> class.
		/// </summary>
		/// <param name="control">The control.</param>
		/// <param name="boundPropertyName">Name of the bound property.</param>
		/// <param name="boundObjectType">Type of the bound object.</param>
		/// <param name="bindingType">Type of the binding.</param>
		/// <param name="roles">The roles.</param>
		/// <exception cref="ArgumentNullException">
		/// null
		/// or
		/// null
		/// </exception>
		/// <exception cref="InvalidOperationException">
		/// </exception>
		/// <exception cref="InvalidOperationException">Can only bind an IBindable</exception>
		public LantariaConfiguratorLantariaControl(System.Windows.Forms.Control control, string boundPropertyName, Type boundObjectType, BindingType bindingType, System.Collections.Generic.IEnumerable<LantariaRole> roles)
		{
			if (control == null)
			{
				throw new ArgumentNullException(nameof(control));
			}
			// This check runs while m_bindingType still holds its initial None, so it never
			// throws. The bindable check that takes effect is the one in Bind.
			if (!(control is IBindable) && m_bindingType != BindingType.None)
			{
				throw new InvalidOperationException();
			}
			m_control = control;
			m_bindingType = BindingType.None;
			m_roles = roles;
			// The handler is attached before the base state is read, so both come from the same
			// control.
			m_control.EnabledChanged += OnEnabledChanged;
			m_enabledBaseState = control.Enabled;
			m_bindingType = bindingType;
			m_boundPropertyName = boundPropertyName;
			m_boundObjectType = boundObjectType;
		}

		/// <summary>
		/// Binds the specified source.
		/// </summary>
		/// <param name="source">The source.</param>
		/// <exception cref="InvalidOperationException">
		/// </exception>
		public void Bind(IConfiguratorGraphNode source)
		{
			// With BindingType.None, binding is a no-op, so the control needs no IBindable.
			if (m_bindingType != BindingType.None)
			{
				IBindable bindable = m_control as IBindable;
				if (bindable == null)
				{
					throw new InvalidOperationException();
				}
				switch (m_bindingType)
				{
					case BindingType.ReadOnly:
						// Passing true makes a read-only binding. The ReadWrite branch omits this
						// argument.
						Binder.Bind(source.ConfigurationObject, m_boundPropertyName, m_boundObjectType, bindable, true);
						return;
					case BindingType.ReadWrite:
						Binder.Bind(source.ConfigurationObject, m_boundPropertyName, m_boundObjectType, bindable);
						return;
					default:
						throw new NotSupportedException();
				}
			}
		}

		/// <summary>
		/// Unbinds the specified source.
		/// </summary>
		/// <param name="source">The source.</param>
		/// <exception cref="InvalidOperationException"></exception>
		/// <exception cref="NotSupportedException"></exception>
		public void Unbind(IConfiguratorGraphNode source)
		{
			if (m_bindingType != BindingType.None)
			{
				IBindable bindable = m_control as IBindable;
				if (bindable == null)
				{
					throw new InvalidOperationException();
				}
				switch (m_bindingType)
				{
					case BindingType.ReadOnly:
					case BindingType.ReadWrite:
						// Read-only and read-write bindings are removed the same way, with the
						// same name, type and control used in Bind.
						Binder.Unbind(source.ConfigurationObject, m_boundPropertyName, m_boundObjectType, bindable);
						return;
					default:
						throw new NotSupportedException();
				}
			}
		}

		/// <summary>
		/// Applies the user's access rights.
		/// </summary>
		public void ApplyAccessRights()
		{
			m_isExecutingUpdateControlState = true;
			// Roles here are checked under ConfigurationSourceHelper.SourcePrefix, not the
			// manager's prefix. A null role collection throws here, while an empty one leaves
			// Enabled unchanged.
			foreach (LantariaRole lantariaRole in m_roles)
			{
				m_control.Enabled = m_enabledBaseState && LantariaPrincipal.IsCurrentInRole(AccessRightsUtility.ConstructRoleName(ConfigurationSourceHelper.SourcePrefix, lantariaRole.ToString()));
				if (m_control.Enabled)
				{
					break;
				}
			}
			m_isExecutingUpdateControlState = false;
		}

		/// <summary>
		/// Clears the user's access rights applied to this control.
		/// </summary>
		public void ClearAccessRights()
		{
			m_isExecutingUpdateControlState = true;
			m_control.Enabled = m_enabledBaseState;
			m_isExecutingUpdateControlState = false;
		}

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			if (m_control != null)
			{
				// A new delegate for the same instance method is equal to the one added, so the
				// removal succeeds.
				m_control.EnabledChanged -= new System.EventHandler(OnEnabledChanged);
			}
		}

		/// <summary>
		/// Called when [enabled changed].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void OnEnabledChanged(System.Object sender, System.EventArgs e)
		{
			if (!m_isExecutingUpdateControlState)
			{
				m_enabledBaseState = m_control.Enabled;
				ApplyAccessRights();
			}
		}
	}
}
