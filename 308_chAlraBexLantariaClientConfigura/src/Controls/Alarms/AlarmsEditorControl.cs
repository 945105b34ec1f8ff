/*
 * Shows an owner entity's alarms as tab pages. For each alarm, the alarm's type yields its editor
 * controls, and each editor is registered, bound to the alarm and placed on its own page, tagged
 * with that editor. The dictionary records the pages per alarm so that UnbindAlarms can unbind
 * each editor and remove its page. ApplyAccessRights reaches the editors through each page's first
 * child control.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using DevExpress.XtraTab;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms
{
    public partial class AlarmsEditorControl : UserControl
    {
        /// <summary>
        /// This holds the pages created for each alarm; an alarm whose type yields no editors gets
        /// no entry.
        /// </summary>
        private readonly Dictionary<IAlarm, List<XtraTabPage>> m_pagesByAlarm = new();

        public AlarmsEditorControl()
        {
            InitializeComponent();
        }

        #region Public methods

        public void BindAlarms(IAlarmsOwner entity)
        {
            // Tabs are added in ascending Type.SortIndex order, which becomes their on-screen
            // order.
            foreach (IAlarm alarm in entity.Alarms.OrderBy(a => a.Type.SortIndex))
            {
                CreateAndAddTabPages(alarm);
            }
        }

        public void UnbindAlarms(IAlarmsOwner entity)
        {
            foreach (XtraTabPage page in m_pagesByAlarm.SelectMany(a => a.Value).ToArray())
            {
                ((AlarmEditorControl)page.Tag).Unbind();
                m_tabsControl.TabPages.Remove(page);
            }

            // Clearing allows the alarms to be bound again, because Dictionary.Add in
            // CreateAndAddTabPages throws for an alarm that is still recorded.
            m_pagesByAlarm.Clear();
        }

        public void ApplyAccessRights()
        {
            // Only pages whose first child control is an AlarmEditorControl are affected; pages
            // with any other first child, or with no children, are skipped.
            foreach (var alarmEditor in m_tabsControl.TabPages
                                                     .Select(p => p.Controls.Cast<Control>().FirstOrDefault() as AlarmEditorControl)
                                                     .Where(c => c != null))
            {
                alarmEditor!.ApplyAccessRights();
            }
        }

        #endregion Public methods

        private void CreateAndAddTabPages(IAlarm alarm)
        {
            if (AlarmEditorFactoryManager.TryCreateControl(alarm.Type, out IEnumerable<AlarmEditorControl>? alarmEditors))
            {
                var pages = new List<XtraTabPage>();

                foreach (AlarmEditorControl alarmEditor in alarmEditors)
                {
                    alarmEditor.RegisterControls();
                    alarmEditor.Bind(alarm);
                    alarmEditor.Dock = DockStyle.Fill;

                    var tabPage = new XtraTabPage
                    {
                        Tag = alarmEditor,
                        Text = alarmEditor.EditorName,
                    };
                    tabPage.Controls.Add(alarmEditor);

                    m_tabsControl.TabPages.Add(tabPage);

                    pages.Add(tabPage);
                }

                m_pagesByAlarm.Add(alarm, pages);
            }
        }
    }
}
