using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class TablePlotPropertiesController : IPlotPropertiesController
    {
        private readonly TablePlot m_tablePlot;
        private readonly TablePlotPropertiesDialog m_propertiesDialog;
        private readonly List<IPlotPropertiesController> m_subControllers = new List<IPlotPropertiesController>();

        public TablePlotPropertiesController(TablePlot tablePlot, TablePlotPropertiesDialog propertiesDialog)
        {
            if (tablePlot == null)
            {
                throw new ArgumentNullException(nameof(tablePlot));
            }

            if (propertiesDialog == null)
            {
                throw new ArgumentNullException(nameof(propertiesDialog));
            }

            m_tablePlot = tablePlot;
            m_propertiesDialog = propertiesDialog;

            AddGeneralTab();
            AddPhysicalQuantityTabs();
        }

        public void ApplyChanges()
        {
            m_subControllers.ForEach(c => c.ApplyChanges());
        }

        public void UpdateGui()
        {
            m_subControllers.ForEach(c => c.UpdateGui());
        }

        public bool CheckErrors()
        {
            bool result = false;
            m_subControllers.ForEach(c => result |= c.CheckErrors());
            return result;
        }

        public void SetFocusToFirstFieldWithError()
        {
            m_subControllers.FirstOrDefault(c => c.CheckErrors())?.SetFocusToFirstFieldWithError();
        }

        public void Dispose()
        {
            m_subControllers.ForEach(c => c.Dispose());
            m_subControllers.Clear();
        }

        private void AddGeneralTab()
        {
            var generalPane = new TablePlotPropertiesGeneralPane { Dock = DockStyle.Fill };
            generalPane.TablePlot = m_tablePlot;
            var generalTab = new XtraTabPage { Text = m_tablePlot.TablePlotViewModel.TablePlotModel.Name };
            generalTab.Controls.Add(generalPane);
            m_propertiesDialog.AddTab(generalTab);
            AddSubController(generalPane.Controller);
        }

        private void AddPhysicalQuantityTabs()
        {
            foreach (PhysicalQuantityInfo physicalQuantityInfo in m_tablePlot.TablePlotViewModel.TablePlotModel.PhysicalQuantityInfos)
            {
                var physicalQuantityTab = new TablePlotPropertiesPhysicalQuantityTab(new PhysicalQuantityPropertiesItem(physicalQuantityInfo))
                {
                    Text = physicalQuantityInfo.PhysicalQuantity.Name
                };
                m_propertiesDialog.AddTab(physicalQuantityTab);
                AddSubController(physicalQuantityTab.Pane.Controller);
            }
        }

        private void AddSubController(IPlotPropertiesController controller)
        {
            if (controller != null)
            {
                m_subControllers.Add(controller);
            }
        }
    }
}
