using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Filters;
using ch.AlraBex.Lantaria.Client.Filters.Documents;
using ch.AlraBex.Lantaria.Client.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using DevExpress.XtraTab;

namespace ch.AlraBex.Lantaria.Client.Documents.EventList.Controls
{
	public class EventFilterDocument : FilterDocument
	{
		private readonly ConfigurationNodesCriterionControl m_configurationNodesCriterionControl;
		private readonly EventDefinitionCriterionControl m_eventDefinitionCriterionControl;
		private readonly CheckedListBox m_lstSeverities;
		private readonly CheckedListBox m_lstEventLevels;
		private readonly CheckedListBox m_lstAcknowledgement;
		private readonly XtraTabPage m_pageSeverities;
		private readonly XtraTabPage m_pageEventLevels;
		private readonly XtraTabPage m_pageAcknowledgement;
		private readonly XtraTabPage m_pageEventDefinitions;

		public EventFilterDocument()
		{
			m_configurationNodesCriterionControl = new ConfigurationNodesCriterionControl { Dock = DockStyle.Fill };
			m_grpEntitiesSelection.Controls.Add(m_configurationNodesCriterionControl);
			m_grpEntitiesSelection.Text = Properties.Resources.Hierarchy;

			m_lstSeverities = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
			foreach (SeverityLevel severityLevel in SeverityLevel.AllSeverities)
			{
				m_lstSeverities.Items.Add(severityLevel);
			}
			m_pageSeverities = new XtraTabPage { Text = Properties.Resources.Severity };
			m_pageSeverities.Controls.Add(m_lstSeverities);

			m_lstEventLevels = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
			foreach (LantariaEventLevel eventLevel in Enum.GetValues(typeof(LantariaEventLevel)))
			{
				m_lstEventLevels.Items.Add(eventLevel);
			}
			m_pageEventLevels = new XtraTabPage { Text = Properties.Resources.Event_Type };
			m_pageEventLevels.Controls.Add(m_lstEventLevels);

			m_lstAcknowledgement = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
			m_lstAcknowledgement.Items.Add(Properties.Resources.Acknowledged_Yes);
			m_lstAcknowledgement.Items.Add(Properties.Resources.Acknowledged_No);
			m_pageAcknowledgement = new XtraTabPage { Text = Properties.Resources.Acknowledgement };
			m_pageAcknowledgement.Controls.Add(m_lstAcknowledgement);

			m_eventDefinitionCriterionControl = new EventDefinitionCriterionControl { Dock = DockStyle.Fill };
			m_pageEventDefinitions = new XtraTabPage { Text = Properties.Resources.Event_Information };
			m_pageEventDefinitions.Controls.Add(m_eventDefinitionCriterionControl);

			m_tabCriteriaSelection.TabPages.AddRange(new[] { m_pageSeverities, m_pageEventLevels, m_pageAcknowledgement, m_pageEventDefinitions });
		}

		public override void ShowModelInView(Filter filter)
		{
			base.ShowModelInView(filter);
			EventFilter eventFilter = filter as EventFilter;
			if (eventFilter == null)
			{
				return;
			}
			for (int i = 0; i < m_lstSeverities.Items.Count; i++)
			{
				m_lstSeverities.SetItemChecked(i, eventFilter.SeverityCriterion.SeverityLevels.Contains((SeverityLevel)m_lstSeverities.Items[i]));
			}
			for (int i = 0; i < m_lstEventLevels.Items.Count; i++)
			{
				m_lstEventLevels.SetItemChecked(i, eventFilter.EventLevelCriterion.EventLevels.Contains((LantariaEventLevel)m_lstEventLevels.Items[i]));
			}
			m_lstAcknowledgement.SetItemChecked(0, eventFilter.AcknowledgementCriterion.Acknowledged);
			m_lstAcknowledgement.SetItemChecked(1, eventFilter.AcknowledgementCriterion.NotAcknowledged);
			m_eventDefinitionCriterionControl.ShowModelInView(eventFilter.EventDefinitionCriterion);
			m_configurationNodesCriterionControl.ShowModelInView(eventFilter.ConfigurationNodeCriterion);
		}

		public override void ApplyViewToModel(Filter filter)
		{
			base.ApplyViewToModel(filter);
			EventFilter eventFilter = filter as EventFilter;
			if (eventFilter == null)
			{
				return;
			}
			eventFilter.SeverityCriterion.SetSeverityLevels(m_lstSeverities.CheckedItems.Cast<SeverityLevel>().ToList());
			eventFilter.EventLevelCriterion.SetEventLevels(m_lstEventLevels.CheckedItems.Cast<LantariaEventLevel>().ToList());
			eventFilter.AcknowledgementCriterion.Acknowledged = m_lstAcknowledgement.GetItemChecked(0);
			eventFilter.AcknowledgementCriterion.NotAcknowledged = m_lstAcknowledgement.GetItemChecked(1);
			m_eventDefinitionCriterionControl.ApplyViewToModel(eventFilter.EventDefinitionCriterion);
			m_configurationNodesCriterionControl.ApplyViewToModel(eventFilter.ConfigurationNodeCriterion);
		}

		public void ApplyViewOnConfigurationChanged()
		{
			m_configurationNodesCriterionControl.HandleConfigurationChanged();
		}

		protected override void OnConfigurationChanged()
		{
			base.OnConfigurationChanged();
			m_configurationNodesCriterionControl.SetConfiguration(Configuration);
			m_eventDefinitionCriterionControl.SetConfiguration(Configuration);
		}
	}
}
