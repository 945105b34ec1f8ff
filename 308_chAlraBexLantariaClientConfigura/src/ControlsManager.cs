using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using LantariaRole = ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
	public class ControlsManager : IControlsManager, IDisposable
	{
		private sealed class Entry
		{
			public Control Control;

			public object Owner;

			public string PropertyName;

			public ILantariaConfigView View;
		}

		private sealed class AccessRightsControl : LantariaConfiguratorWinformControlBase
		{
			public AccessRightsControl(Control control, LantariaRole[] authorizedRoles, ControlsManager manager)
				: base(control, authorizedRoles, manager)
			{
			}
		}

		private readonly List<Entry> m_entries = new List<Entry>();

		public IEnumerable<Control> Controls => m_entries.Select(e => e.Control).Where(c => c != null).Distinct().ToArray();

		public LantariaRole[] DefaultAuthorizedRoles { get; set; } = new LantariaRole[0];

		public string AuthorisationPrefix => ConfigurationSourceHelper.SourcePrefix;

		public void RegisterControl(Control control, params LantariaRole[] authorizedRoles)
		{
			Add(control, control, null, new AccessRightsControl(control, authorizedRoles, this));
		}

		public void RegisterControl(Control control)
		{
			Add(control, control, null, new AccessRightsControl(control, null, this));
		}

		public void RegisterBindingConsumer(IBindingConsumer bindingConsumer, string propertyName)
		{
			Add(bindingConsumer as Control, bindingConsumer, propertyName, new LantariaConfiguratorControlBinding(bindingConsumer, propertyName));
		}

		public void RegisterControl(Control control, string propertyName)
		{
			Add(control, control, propertyName, new LantariaConfiguratorWinformControl(control, propertyName, null, this));
		}

		public void RegisterControl(Control control, string propertyName, params LantariaRole[] authorizedRoles)
		{
			Add(control, control, propertyName, new LantariaConfiguratorWinformControl(control, propertyName, authorizedRoles, this));
		}

		[Obsolete]
		public void RegisterControl(Control control, string propertyName, Type objectType, BindingType bindingType, params LantariaRole[] enabledRoles)
		{
			Add(control, control, propertyName, new LantariaConfiguratorLantariaControl(control, propertyName, objectType, bindingType, enabledRoles));
		}

		public void UnregisterControl(Control control)
		{
			Remove(e => e.Owner == control);
		}

		public void UnregisterBindingConsumer(IBindingConsumer bindingConsumer, string propertyName)
		{
			Remove(e => e.Owner == bindingConsumer && e.PropertyName == propertyName);
		}

		public void UnregisterControl(Control control, string propertyName)
		{
			Remove(e => e.Owner == control && e.PropertyName == propertyName);
		}

		public Control GetErrorControl(string propertyName)
		{
			return m_entries.FirstOrDefault(e => e.PropertyName == propertyName)?.Control;
		}

		public void ApplyAccessRights()
		{
			foreach (Entry entry in m_entries.ToArray())
			{
				entry.View.ApplyAccessRights();
			}
		}

		public void ClearAccessRights()
		{
			foreach (Entry entry in m_entries.ToArray())
			{
				entry.View.ClearAccessRights();
			}
		}

		public void BindAllControls(IConfiguratorGraphNode node)
		{
			foreach (Entry entry in m_entries.ToArray())
			{
				entry.View.Bind(node);
			}
		}

		public void UnbindAllControls(IConfiguratorGraphNode node)
		{
			foreach (Entry entry in m_entries.ToArray())
			{
				entry.View.Unbind(node);
			}
		}

		public void Dispose()
		{
			Remove(e => true);
		}

		private void Add(Control control, object owner, string propertyName, ILantariaConfigView view)
		{
			m_entries.Add(new Entry
			{
				Control = control,
				Owner = owner,
				PropertyName = propertyName,
				View = view
			});
		}

		private void Remove(Func<Entry, bool> match)
		{
			foreach (Entry entry in m_entries.Where(match).ToArray())
			{
				m_entries.Remove(entry);
				entry.View.Dispose();
			}
		}
	}
}
