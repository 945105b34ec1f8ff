/*
 * A docking toolbar that filters an NTreeList by text: the user types or picks a search string, an
 * operator and one of the visible columns, and a string filter is set as that column's
 * VisibleFilter. Each change first calls RemoveFilters, which clears the filter on every column,
 * so at most one column is filtered at a time. m_filter holds the last filter applied, letting
 * text changes skip rebuilding when nothing differs. Setting TreeList clears filters and refills
 * the column list, and the controls stay disabled until a tree list is set.
 */
namespace ch.AlraBex.Lantaria.Controls.TreeList
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Resources;
    using System.Windows.Forms;
    
    using Nevron.UI;
    using Nevron.UI.WinForm.Controls;
    
    using ch.AlraBex.Lantaria.Controls.Properties;

    [Serializable]
    public class LantariaTreeListStringFilterToolBar : NDockingToolbar
    {
        private NTreeList m_treeList;
        private NTreeListColumnStringFilter m_filter;
        /// <summary>
        /// Maps each operator's displayed label back to its enum value, because the operator combo
        /// holds only the label strings.
        /// </summary>
        private readonly Dictionary<string, CommonStringOptions> m_options;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList m_imageList;
        private NCommand m_cmdSearch;
        private NCommand m_cmdOperator;
        private NCommand m_cmdColumn;
        private NComboBoxCommand m_cbxSearch;
        private NComboBoxCommand m_cbxOperator;
        private NComboBoxCommand m_cbxColumn;
        private NCommand m_cmdClear;

        public NTreeList TreeList
        {
            get
            {
                return m_treeList;
            }
            set
            {
                // Filters are cleared on the old tree list before it is replaced, so it is not
                // left filtered.
                RemoveFilters();
                m_treeList = value;
                ClearColumnsComboBox();
                FillColumsComboBox();
                UpdateCommandEnabled();
            }
        }

        public LantariaTreeListStringFilterToolBar()
        {
            InitializeComponent();

            // Must be created before FillOperatorsComboBox, which adds every operator to it.
            m_options = new Dictionary<string, CommonStringOptions>();

            FillOperatorsComboBox();

            m_cbxSearch.HostedControl.SelectedIndexChanged += OnSearchSelectedChanged;
            m_cbxSearch.HostedControl.EditControl.TextChanged += OnSearchTextChanged;
            m_cbxSearch.HostedControl.Leave += OnSearchLeave;
            m_cbxSearch.HostedControl.EditControl.MouseClick += OnSearchMouseClick;
            m_cbxSearch.ListProperties.ColumnOnLeft = false;
            // A blank first entry in the search history; picking it gives empty text, which
            // removes all filters.
            m_cbxSearch.Items.Add(string.Empty);


            m_cbxColumn.HostedControl.SelectedIndexChanged += OnSelectedColumnChanged;
            m_cbxColumn.ListProperties.ColumnOnLeft = false;

            UpdateCommandEnabled();
        }

        private void UpdateCommandEnabled()
        {
            var enabled = (m_treeList != null);
            m_cbxSearch.Enabled = enabled;
            m_cbxOperator.Enabled = enabled;
            m_cbxColumn.Enabled = enabled;
            m_cmdClear.Enabled = enabled;
        }

        private void FillOperatorsComboBox()
        {
            // Labels come from resource strings named "CommonStringOptions_" plus the enum name;
            // if one is missing, the name in brackets is shown, e.g. "[Contains]".
            var resource = new ResourceManager(typeof(Resources));
            
            foreach (CommonStringOptions options in Enum.GetValues(typeof(CommonStringOptions)))
            {
                var text = resource.GetString("CommonStringOptions_" + options.ToString());

                if (string.IsNullOrEmpty(text))
                {
                    text = "[" + options + "]";
                }

                // Dictionary.Add throws ArgumentException if two operators resolve to the same
                // label.
                m_options.Add(text, options);

                m_cbxOperator.Items.Add(text);
                // Contains is preselected as the default operator.
                if (options == CommonStringOptions.Contains)
                {
                    m_cbxOperator.HostedControl.SelectedItem = text;
                }
            }
        }

        private void FillColumsComboBox()
        {
            if (m_treeList != null)
            {
                // Only visible columns are offered, by header text, which GetSelectedColumn later
                // uses to find the column again.
                foreach (var column in m_treeList.Columns.Cast<NTreeListColumn>().Where(c => c.Visible))
                {
                    m_cbxColumn.Items.Add(column.Header.Text);
                }

                if (m_cbxColumn.Items.Count > 0)
                {
                    // The first listed column becomes the default; an empty list leaves no
                    // selection, so no filter can be applied.
                    m_cbxColumn.HostedControl.SelectedIndex = 0;
                }
            }
        }

        private void ClearColumnsComboBox()
        {
            m_cbxColumn.Items.Clear();
        }

        private string GetSelectedSearch()
        {
            return m_cbxSearch.HostedControl.Text;
        }

        private CommonStringOptions? GetSelectedOption()
        {
            var text = m_cbxOperator.HostedControl.SelectedItem as string;
            if (!string.IsNullOrEmpty(text) && m_options.ContainsKey(text))
            {
                return m_options[text];
            }
            return null;
        }

        private NTreeListColumn GetSelectedColumn()
        {
            if (m_treeList != null)
            {
                var headerText = m_cbxColumn.HostedControl.SelectedItem as string;
                if (!string.IsNullOrEmpty(headerText))
                {
                    return GetColumnByHeaderText(headerText);
                }
            }
            return null;
        }

        /// <summary>
        /// With duplicate header texts the first matching column wins.
        /// </summary>
        private NTreeListColumn GetColumnByHeaderText(string headerText)
        {
            return m_treeList.Columns
                .Cast<NTreeListColumn>()
                .Where(c => c.Header.Text == headerText)
                .FirstOrDefault();
        }

        private bool HasToUpdateFilter()
        {
            var text = GetSelectedSearch();
            var option = GetSelectedOption();

            // A rebuild is needed when no filter is active, the text differs, or a selected
            // operator differs from the active one; a null operator alone does not force it.
            return (m_filter == null || m_filter.Text != text || (option != null && m_filter.Options != option.Value));
        }

        private void CreateAndApplyFilter()
        {
            var text = GetSelectedSearch();
            var option = GetSelectedOption();
            var column = GetSelectedColumn();

            // With empty text, no operator or no column found, nothing is applied, so the tree
            // stays unfiltered after the preceding RemoveFilters.
            if (text.Length > 0 && option != null && column != null)
            {
                m_filter = new NTreeListColumnStringFilter(text, false, option.Value);
                column.VisibleFilter = m_filter;
            }
        }

        private void RemoveFilters()
        {
            if (m_treeList != null)
            {
                foreach (NTreeListColumn column in m_treeList.Columns)
                {
                    column.VisibleFilter = null;
                }
            }
            // Resetting m_filter makes the next HasToUpdateFilter call return true.
            m_filter = null;
        }

        /// <summary>
        /// Example: with an active filter for "a", typing "ab" differs from it, so "ab" goes to the
        /// top of the history, the old filter is removed and a new one applied; clearing the text
        /// only removes filters.
        /// </summary>
        private void OnSearchTextChanged(object sender, EventArgs e)
        {
            if (HasToUpdateFilter())
            {
                var text = GetSelectedSearch();
                if (text.Length > 0)
                {
                    // Each new search string is added once, at the top of the history list.
                    if (!m_cbxSearch.HostedControl.Items.Contains(text))
                    {
                        m_cbxSearch.HostedControl.Items.Insert(0, text);
                    }
                    RemoveFilters();
                    CreateAndApplyFilter();
                    return;
                }

                RemoveFilters();
            }
        }

        private void OnSearchSelectedChanged(object sender, EventArgs e)
        {
            // Picking a history entry runs the same path as typing it.
            OnSearchTextChanged(sender, e);
        }

        private void OnSearchLeave(object sender, EventArgs e)
        {
            // Unlike typing, leaving rebuilds the filter without checking HasToUpdateFilter, so an
            // operator change made since the last text change takes effect here.
            if (GetSelectedSearch().Length > 0)
            {
                RemoveFilters();
                CreateAndApplyFilter();
            }
            else
            {
                RemoveFilters();
            }
        }

        private void OnClearClick(object sender, CommandEventArgs e)
        {
             // Filters are removed explicitly here as well, not left to the text-change handler.
             m_cbxSearch.HostedControl.Text = string.Empty;
             RemoveFilters();
        }

        /// <summary>
        /// The operator combo has no handler of its own; only column changes, text changes and
        /// leaving rebuild the filter.
        /// </summary>
        private void OnSelectedColumnChanged(object sender, EventArgs e)
        {
            RemoveFilters();
            CreateAndApplyFilter();
        }

        private void OnSearchMouseClick(object sender, MouseEventArgs e)
        {
            // After selecting all text, focus is moved to the first selectable control on the
            // parent NForm and then back to the edit box.
            m_cbxSearch.HostedControl.EditControl.SelectAll();

            var form = this.GetParent<NForm>();
            if (form != null)
            {
                var all = form.GetAllControls<Control>();
                var control = all.Where(c => c.CanSelect).FirstOrDefault();
                if (control != null)
                {
                    control.Select();
                }
                else
                {
                    // With no selectable control on the form, a temporary control is added only to
                    // take focus, then removed.
                    control = new System.Windows.Forms.Control();
                    form.Controls.Add(control);
                    control.Select();
                    form.Controls.Remove(control);
                }
            }
            m_cbxSearch.HostedControl.Focus();
            m_cbxSearch.HostedControl.EditControl.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the image list, which is disposed only when disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LantariaTreeListStringFilterToolBar));
            this.m_imageList = new System.Windows.Forms.ImageList(this.components);
            this.m_cmdSearch = new Nevron.UI.WinForm.Controls.NCommand();
            this.m_cmdOperator = new Nevron.UI.WinForm.Controls.NCommand();
            this.m_cmdColumn = new Nevron.UI.WinForm.Controls.NCommand();
            this.m_cbxSearch = new Nevron.UI.WinForm.Controls.NComboBoxCommand();
            this.m_cbxOperator = new Nevron.UI.WinForm.Controls.NComboBoxCommand();
            this.m_cbxColumn = new Nevron.UI.WinForm.Controls.NComboBoxCommand();
            this.m_cmdClear = new Nevron.UI.WinForm.Controls.NCommand();
            this.SuspendLayout();
            // 
            // m_imageList
            // 
            this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
            this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_imageList.Images.SetKeyName(0, "EditClear_16.png");
            // 
            // m_cmdSearch
            // 
            this.m_cmdSearch.Properties.Selectable = false;
            this.m_cmdSearch.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Never;
            this.m_cmdSearch.Properties.Style = Nevron.UI.WinForm.Controls.CommandStyle.Default;
            this.m_cmdSearch.Properties.Text = resources.GetString("m_cmdSearch.Properties.Text");
            this.m_cmdSearch.Properties.TooltipHeading = false;
            this.m_cmdSearch.Properties.TooltipImage = false;
            this.m_cmdSearch.Properties.TooltipShortcut = false;
            // 
            // m_cmdOperator
            // 
            this.m_cmdOperator.Properties.Selectable = false;
            this.m_cmdOperator.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Never;
            this.m_cmdOperator.Properties.Style = Nevron.UI.WinForm.Controls.CommandStyle.Default;
            this.m_cmdOperator.Properties.Text = resources.GetString("m_cmdOperator.Properties.Text");
            this.m_cmdOperator.Properties.TooltipHeading = false;
            this.m_cmdOperator.Properties.TooltipImage = false;
            this.m_cmdOperator.Properties.TooltipShortcut = false;
            // 
            // m_cmdColumn
            // 
            this.m_cmdColumn.Properties.Selectable = false;
            this.m_cmdColumn.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Never;
            this.m_cmdColumn.Properties.Style = Nevron.UI.WinForm.Controls.CommandStyle.Default;
            this.m_cmdColumn.Properties.Text = resources.GetString("m_cmdColumn.Properties.Text");
            this.m_cmdColumn.Properties.TooltipHeading = false;
            this.m_cmdColumn.Properties.TooltipImage = false;
            this.m_cmdColumn.Properties.TooltipShortcut = false;
            // 
            // m_cbxSearch
            // 
            this.m_cbxSearch.ControlText = "";
            this.m_cbxSearch.Editable = true;
            this.m_cbxSearch.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Never;
            // 
            // m_cbxOperator
            // 
            this.m_cbxOperator.ControlText = "";
            this.m_cbxOperator.Items.AddRange(new object[] {
            new Nevron.UI.WinForm.Controls.NListBoxItem(null, -1, false, 0, new System.Drawing.Size(0, 0))});
            this.m_cbxOperator.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Never;
            // 
            // m_cbxColumn
            // 
            this.m_cbxColumn.ControlText = "";
            this.m_cbxColumn.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Never;
            // 
            // m_cmdClear
            // 
            this.m_cmdClear.Properties.ImageIndex = 0;
            this.m_cmdClear.Properties.ImageList = this.m_imageList;
            this.m_cmdClear.Properties.Style = Nevron.UI.WinForm.Controls.CommandStyle.ImageOnly;
            this.m_cmdClear.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.OnClearClick);
            // 
            // LantariaTreeListStringFilterToolBar
            // 
            this.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.m_cmdSearch,
            this.m_cbxSearch,
            this.m_cmdOperator,
            this.m_cbxOperator,
            this.m_cmdColumn,
            this.m_cbxColumn,
            this.m_cmdClear});
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }
        #endregion
    }
}
