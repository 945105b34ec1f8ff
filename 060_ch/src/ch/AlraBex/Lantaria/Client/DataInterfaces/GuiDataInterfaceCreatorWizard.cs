/*
 * Builds and runs a WizardDialog that creates data interfaces through one of several GUI
 * factories. The constructor makes a factory from each factory-factory that passes the filter and
 * sorts them. With more than one factory, a type selection page comes first; with exactly one,
 * that factory's steps are inserted directly. An optional completion page goes at the end. When a
 * factory is chosen, or its WizardSteps change, the pages after the selection page are rebuilt, at
 * offset 1 if that page exists and 0 otherwise. ShowDialog then has the selected factory create
 * the interfaces and rejects the batch if any of them is unreachable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Forms.Wizard;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Factory;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Properties;
using ch.AlraBex.Lantaria.Client.DataInterfaces.WizardControls;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces
{
    using Resources = ch.AlraBex.Lantaria.Client.DataInterfaces.Properties.Resources;
    public class GuiDataInterfaceCreatorWizard : IDisposable
    {
        /// <summary>
        /// Orders factories by higher SortIndex first, then by Name ordinally.
        /// </summary>
        private static readonly IComparer<IGuiDataInterfaceFactory> m_factoriesSorter = new DataInterfaceFactorySorter();
        private readonly WizardDialog m_wizardDialog;
        private readonly DataInterfaceTypeSelectionWizardControl m_dataInterfaceTypeSelectionControl;
        private readonly CompletionWizardUserControl m_completionControl;
        private readonly IGuiDataInterfaceFactory[] m_factories;

        /// <summary>
        /// The setter moves the WizardStepsChanged subscription from the old factory to the new
        /// one. Assign through the property, not the field, or step changes will reach the wrong
        /// handler.
        /// </summary>
        private IGuiDataInterfaceFactory m_selectedFactory;
        private IEnumerable<IDataInterface> m_dataInterfaces;

        private IGuiDataInterfaceFactory SelectedFactory
        {
            get { return m_selectedFactory; }
            set
            {
                if (m_selectedFactory is not null)
                {
                    m_selectedFactory.WizardStepsChanged -= OnWizardStepsChanged;
                }

                m_selectedFactory = value;

                if (m_selectedFactory is not null)
                {
                    m_selectedFactory.WizardStepsChanged += OnWizardStepsChanged;
                }

            }
        }

        /// <summary>
        /// Created on first read and cached, so later reads return the same instances instead of
        /// calling CreateDataInterfaces again. A factory must already be selected.
        /// </summary>
        public IEnumerable<IDataInterface> CreatedDataInterfaces
        {
            get
            {
                if (m_dataInterfaces is null)
                {
                    m_dataInterfaces = m_selectedFactory.CreateDataInterfaces();

                    if (m_dataInterfaces is null)
                    {
                        throw new ApplicationException("The created data interfaces must not be null.");
                    }
                }

                return m_dataInterfaces;
            }
        }

        /// <summary>
        /// This overload and the identifier-only one accept every factory-factory and keep the
        /// finish step.
        /// </summary>
        public GuiDataInterfaceCreatorWizard() : this(f => true, [])
        {
        }

        public GuiDataInterfaceCreatorWizard(IEnumerable<IDataInterfaceIdentifier> usedDataInterfaceIdentifiers) : this(f => true, usedDataInterfaceIdentifiers)
        {
        }

        public GuiDataInterfaceCreatorWizard(Func<IGuiDataInterfaceFactoryFactory, bool> filter, bool includeFinishStep = true) : this(filter, [], includeFinishStep)
        {
        }

        public GuiDataInterfaceCreatorWizard(Func<IGuiDataInterfaceFactoryFactory, bool> filter, IEnumerable<IDataInterfaceIdentifier> usedDataInterfaceIdentifiers, bool includeFinishStep = true)
        {
            m_wizardDialog = new WizardDialog()
            {
                Text = Resources.DataInterfaceCreatorWizard_Title,
                StartPosition = FormStartPosition.CenterParent
            };

            // Each factory receives the dialog and the identifiers already in use.
            var factories = GuiDataInterfaceFactoryFactoryProvider.DataInterfacesFactoryFactories.Where(filter).Select(f => f.Create(m_wizardDialog, usedDataInterfaceIdentifiers)).ToList();
            factories.Sort(m_factoriesSorter);
            m_factories = factories.ToArray();

            // With zero factories no steps are added. An OK result then becomes Cancel in
            // ShowDialog, because no factory is selected.
            if (m_factories.Length > 1)
            {
                // The sorted list is reversed, so the buttons run from the lowest SortIndex down
                // to the highest. For example, indices 3, 1, 2 sort to 3, 2, 1 and are shown as 1,
                // 2, 3.
                m_dataInterfaceTypeSelectionControl = new DataInterfaceTypeSelectionWizardControl(Enumerable.Reverse(m_factories), OnWizardControlChanging);
                m_wizardDialog.UserControls.Add(m_dataInterfaceTypeSelectionControl);
            }
            else if (m_factories.Length == 1)
            {
                SelectedFactory = m_factories[0];
                UpdateDataInterfaceWizardControls(SelectedFactory);
            }

            // Added after any factory steps, so the completion page is the last page.
            if (includeFinishStep)
            {
                m_completionControl = new CompletionWizardUserControl
                {
                    AllowBack = true,
                    AllowCancel = true,
                    Title = Resources.DataInterfaceCreatorWizard_ReaderSuccessTitle,
                    FinishText = Resources.DataInterfaceCreatorWizard_ReaderSuccessText
                };

                m_wizardDialog.UserControls.Add(m_completionControl);
            }
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            var result = m_wizardDialog.ShowDialog(owner);
            
            // Without a factory nothing was created, so finishing counts as cancelling.
            if (result == DialogResult.OK && m_selectedFactory is null)
            {
                return DialogResult.Cancel;
            }

            if (result == DialogResult.OK)
            {
                // The factory is told about success before the interfaces are created.
                m_selectedFactory.HandleWizardSucceeded();

                using (_ = new WaitCursor())
                {
                    var createdDataInterfaces = CreatedDataInterfaces;

                    // One unreachable interface rejects the whole batch: every created interface
                    // is disposed, an error is shown and Cancel is returned.
                    if (createdDataInterfaces.Any(i => !i.IsReachable()))
                    {
                        createdDataInterfaces.ForEach(d => d.Dispose());
                        LantariaMessageBox.ShowError(Resources.WizardDialog_DataSourceInaccessible);
                        return DialogResult.Cancel;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Releases the dialog and every factory. Created data interfaces are left to the caller.
        /// </summary>
        public void Dispose()
        {
            m_wizardDialog.Dispose();

            foreach (var factory in m_factories)
            {
                factory.Dispose();
            }
        }

        /// <summary>
        /// Step changes from a factory that is no longer selected are ignored.
        /// </summary>
        private void OnWizardStepsChanged(IGuiDataInterfaceFactory guiDataInterfaceFactory, IEnumerable<BaseWizardUserControl> baseWizardUserControls)
        {
            if (guiDataInterfaceFactory == SelectedFactory)
            {
                UpdateWizardsSteps();
            }
        }

        /// <summary>
        /// Leaving the selection page always removes the completion page. If a different factory
        /// was chosen, its steps replace the old ones and navigation is redirected to its first
        /// step. Navigating to the selection page re-appends the completion page at the end if it
        /// is missing.
        /// </summary>
        private void OnWizardControlChanging(WizardDialog sender, WizardUserControlChangingEventArgs args)
        {
            if (args.PrevUserControl == m_dataInterfaceTypeSelectionControl)
            {
                m_wizardDialog.UserControls.Remove(m_completionControl);

                var selectedFactory = m_dataInterfaceTypeSelectionControl.SelectedFactory;

                if (m_selectedFactory != selectedFactory)
                {
                    SelectedFactory = selectedFactory;
                    args.UserControl = UpdateDataInterfaceWizardControls(SelectedFactory);
                }
            }
            else if (m_completionControl is not null && args.UserControl == m_dataInterfaceTypeSelectionControl && !m_wizardDialog.UserControls.Contains(m_completionControl))
            {
                m_wizardDialog.UserControls.Insert(m_wizardDialog.UserControls.Count, m_completionControl);
            }
        }

        /// <summary>
        /// Removes every page from insertIndex onward. With a selection page, the minimum is 2 and
        /// the index is 1, so four pages shrink to just the selection page; with a single factory,
        /// all pages are cleared. The factory's steps are then inserted in order. Returns the first
        /// step, or null when the factory has none.
        /// </summary>
        private BaseWizardUserControl UpdateDataInterfaceWizardControls(IGuiDataInterfaceFactory factory)
        {
            var minimumNumberOfUserControls = m_factories.Length > 1 ? 2 : 1;
            var insertIndex = m_factories.Length > 1 ? 1 : 0;

            while (m_wizardDialog.UserControls.Count >= minimumNumberOfUserControls)
            {
                m_wizardDialog.UserControls.RemoveAt(insertIndex);
            }

            BaseWizardUserControl firstWizardStep = null;

            if (factory.WizardSteps.Any())
            {
                firstWizardStep = factory.WizardSteps.First();

                foreach (var step in factory.WizardSteps)
                {
                    m_wizardDialog.UserControls.Insert(insertIndex++, step);
                }
            }

            return firstWizardStep;
        }

        /// <summary>
        /// Keeps the longest common prefix of the current pages and the new steps, and replaces
        /// only the rest. Example with offset 1: pages [select, A, B, C] and new steps [A, D] give
        /// length 1, so B and C are removed and D is inserted, leaving [select, A, D]. A completion
        /// page after the prefix is removed along with the rest.
        /// </summary>
        private void UpdateWizardsSteps()
        {
            var offset = m_factories.Length > 1 ? 1 : 0;

            // This is a lazy view of the live collection; it is only enumerated in the prefix
            // loop, before any removal.
            var oldSteps = m_wizardDialog.UserControls.Skip(offset);
            var newSteps = SelectedFactory.WizardSteps;

            var length = 0;

            while (length < oldSteps.Count() && length < newSteps.Count() && oldSteps.ElementAt(length) == newSteps.ElementAt(length))
            {
                length++;
            }

            while (m_wizardDialog.UserControls.Count > offset + length)
            {
                m_wizardDialog.UserControls.RemoveAt(offset + length);
            }

            var i = 0;

            foreach (var step in newSteps.Skip(length))
            {
                m_wizardDialog.UserControls.Insert(offset + length + (i++), step);
            }

            // Next and Finish visibility follow whether the current page is now the last one.
            var last = m_wizardDialog.SelectedUserControlIndex == m_wizardDialog.UserControls.Count-1;

            m_wizardDialog.NextButton.Visible = !last;
            m_wizardDialog.FinishButton.Visible = last;
        }

        /// <summary>
        /// For example, SortIndex 5 comes before 2. With equal indices, the ordinal name comparison
        /// puts "B" before "a".
        /// </summary>
        private sealed class DataInterfaceFactorySorter : Comparer<IGuiDataInterfaceFactory>
        {
            public override int Compare(IGuiDataInterfaceFactory x, IGuiDataInterfaceFactory y)
            {
                // Inverse index comparison, and then sort by the name.
                if (x.SortIndex != y.SortIndex)
                {
                    return y.SortIndex.CompareTo(x.SortIndex);
                }

                return string.Compare(x.Name, y.Name, StringComparison.Ordinal);
            }
        }
    }
}
