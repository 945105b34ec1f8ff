using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Database.Winform.Properties;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.Forms.Wizard;

namespace ch.AlraBex.Lantaria.DataManagement.Database.Winform
{
    internal class DataManagementDatabaseSelectionWizardControl : WizardContentPaneBase
    {
        private readonly DataRepositorySourceOptions m_sourceOptions;
        private readonly List<DatabaseDataRepositoryIdentifier> m_databases;
        private readonly ComboBox m_databaseComboBox;

        public DataManagementDatabaseSelectionWizardControl(
            DataRepositorySourceOptions sourceOptions,
            IEnumerable<DatabaseDataRepositoryIdentifier> databases,
            string shortDescription,
            bool showDatabaseComboBox)
            : base(shortDescription)
        {
            m_sourceOptions = sourceOptions;
            m_databases = databases.ToList();
            m_databaseComboBox = new ComboBox
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                Dock = DockStyle.Top,
                Visible = showDatabaseComboBox
            };
            m_databaseComboBox.Items.AddRange(m_databases.Cast<object>().ToArray());
            Controls.Add(m_databaseComboBox);
        }

        public override void OnActivatedChanged(WizardUserControlChangedEventArgs e)
        {
            var selected = m_sourceOptions.SourceDataRepositoryIdentifier as DatabaseDataRepositoryIdentifier;
            var index = selected != null ? m_databases.IndexOf(selected) : -1;
            m_databaseComboBox.SelectedIndex = index >= 0 ? index : (m_databases.Count > 0 ? 0 : -1);
            base.OnActivatedChanged(e);
        }

        public override bool OnValidated()
        {
            ClearErrors();
            var selected = m_databaseComboBox.SelectedItem as DatabaseDataRepositoryIdentifier;
            if (selected == null)
            {
                SetError(m_databaseComboBox, Resource.DatabaseSelection_NoDatabaseSelected);
                return false;
            }
            m_sourceOptions.SourceDataRepositoryIdentifier = selected;
            return base.OnValidated();
        }
    }
}
