/*
 * Provides a base editor for one alarm that connects its child controls to the alarm through a
 * controls manager. A derived editor overrides the protected RegisterControls hook to add its
 * controls. Callers then use RegisterControls, Bind and ApplyAccessRights, and later Unbind. Bind
 * and Unbind both get the alarm's graph node from ConfiguratorGraphFactory.GetNode, passing a
 * lambda that builds an AlarmConfiguratorGraphNode. Unbind and EditorName work on the alarm kept
 * by the last Bind.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Properties;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms
{
	public class AlarmEditorControl : UserControl
	{
		private IAlarm m_alarm;
		private readonly IControlsManager m_controlsManager;
		private IContainer components;

		/// <summary>
		/// Reads the type name of the bound alarm, so it depends on Bind having stored one; before
		/// that m_alarm is null.
		/// </summary>
		public virtual string EditorName
		{
			get
			{
				return m_alarm.Type.Name;
			}
		}
		
		protected AlarmEditorControl()
		{
			InitializeComponent();
			// Unless a control is given other roles, only LANTARIA_CONFIGURATOR is authorized.
			m_controlsManager = new ControlsManager
			{
				DefaultAuthorizedRoles = new LantariaRole[]
				{
					LantariaRole.Configurator
				}
			};
		}
		
		public virtual void Bind(IAlarm alarm)
		{
			m_alarm = alarm;
			m_controlsManager.BindAllControls(ConfiguratorGraphFactory.GetNode<IAlarm, IConfiguratorGraphNode>(alarm, (IAlarm a) =>
			                                                                                          {
				return new AlarmConfiguratorGraphNode(a);
			}));
		}
		
		public virtual void Unbind()
		{
			m_controlsManager.UnbindAllControls(ConfiguratorGraphFactory.GetNode<IAlarm, IConfiguratorGraphNode>(m_alarm, (IAlarm a) =>
			                                                                                          {
				return new AlarmConfiguratorGraphNode(a);
			}));
		}
		
		public void RegisterControls()
		{
			RegisterControls(m_controlsManager);
		}
		
		public void ApplyAccessRights()
		{
			m_controlsManager.ApplyAccessRights();
		}
		
		/// <summary>
		/// Empty hook; derived editors register their controls with the manager passed in.
		/// </summary>
		protected virtual void RegisterControls(IControlsManager controlsManager)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
		}
	}
}
