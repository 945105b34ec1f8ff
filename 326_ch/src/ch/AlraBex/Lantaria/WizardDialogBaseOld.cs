using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria
{
    public class WizardDialogBaseOld : Form {
        private readonly List<WizardContentPaneBaseOld> m_panes = new List<WizardContentPaneBaseOld>();
        private WizardContentPaneBaseOld m_currentPane;
        private Panel m_panelContent;
        private Label m_lblShortDescription;
        private Label m_lblLongDescription;
        private Button m_btnBack;
        private Button m_btnNext;
        private Button m_btnFinish;
        private Button m_btnCancel;

        public event EventHandler NextExecuted;

        public WizardDialogBaseOld() {
            InitializeComponent();
        }

        public WizardDialogBaseOld(params WizardContentPaneBaseOld[] panes) : this() {
            foreach (var pane in panes) {
                AddPane(pane);
            }
        }

        [Browsable(false)]
        public IList<WizardContentPaneBaseOld> Panes => m_panes.AsReadOnly();

        [Browsable(false)]
        public WizardContentPaneBaseOld CurrentPane {
            get { return m_currentPane; }
            set {
                if (value == null) {
                    throw new ArgumentNullException(nameof(value));
                }
                if (!m_panes.Contains(value)) {
                    AddPane(value);
                }
                if (m_currentPane != null) {
                    m_panelContent.Controls.Remove(m_currentPane);
                }
                m_currentPane = value;
                m_currentPane.Dock = DockStyle.Fill;
                m_panelContent.Controls.Add(m_currentPane);
                m_lblShortDescription.Text = m_currentPane.PaneShortDescription;
                m_lblLongDescription.Text = m_currentPane.PaneLongDescription;
                m_btnNext.Text = m_currentPane.NextButtonText;
                m_currentPane.OnSelected();
                UpdateButtons();
            }
        }

        public bool IsNextButtonEnabled {
            get { return m_btnNext.Enabled; }
            set { m_btnNext.Enabled = value; }
        }

        public bool IsFinishButtonEnabled {
            get { return m_btnFinish.Enabled; }
            set { m_btnFinish.Enabled = value; }
        }

        public void AddPane(WizardContentPaneBaseOld pane) {
            if (pane == null) {
                throw new ArgumentNullException(nameof(pane));
            }
            pane.WizardDialog = this;
            m_panes.Add(pane);
        }

        public void UpdateButtons() {
            if (m_currentPane == null) {
                return;
            }
            var index = m_panes.IndexOf(m_currentPane);
            m_btnBack.Enabled = GetPane(index, -1) != null && m_currentPane.AllowBack();
            m_btnNext.Enabled = GetPane(index, 1) != null && m_currentPane.AllowNext() && m_currentPane.CanMoveForward;
            m_btnFinish.Enabled = m_currentPane.AllowFinish();
            m_btnCancel.Enabled = m_currentPane.AllowCancel();
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            if (m_currentPane == null && m_panes.Count > 0) {
                var first = GetPane(-1, 1);
                CurrentPane = first ?? m_panes[0];
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e) {
            if (DialogResult != DialogResult.OK && m_currentPane != null && e.CloseReason == CloseReason.UserClosing) {
                if (!m_currentPane.AllowCancel() || !m_currentPane.Cancel()) {
                    e.Cancel = true;
                }
            }
            base.OnFormClosing(e);
        }

        private WizardContentPaneBaseOld GetPane(int index, int step) {
            for (var i = index + step; i >= 0 && i < m_panes.Count; i += step) {
                if (!m_panes[i].Skip) {
                    return m_panes[i];
                }
            }
            return null;
        }

        private void OnBackClick(object sender, EventArgs e) {
            var pane = GetPane(m_panes.IndexOf(m_currentPane), -1);
            if (pane != null) {
                CurrentPane = pane;
            }
        }

        private void OnNextClick(object sender, EventArgs e) {
            if (!m_currentPane.Validate()) {
                return;
            }
            m_currentPane.SaveChanges();
            var pane = GetPane(m_panes.IndexOf(m_currentPane), 1);
            if (pane != null) {
                CurrentPane = pane;
            }
            NextExecuted?.Invoke(this, EventArgs.Empty);
        }

        private void OnFinishClick(object sender, EventArgs e) {
            if (!m_currentPane.Validate()) {
                return;
            }
            foreach (var pane in m_panes) {
                pane.SaveChanges();
            }
            foreach (var pane in m_panes) {
                pane.Finish();
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnCancelClick(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent() {
            this.m_lblShortDescription = new Label();
            this.m_lblLongDescription = new Label();
            this.m_panelContent = new Panel();
            this.m_btnBack = new Button();
            this.m_btnNext = new Button();
            this.m_btnFinish = new Button();
            this.m_btnCancel = new Button();
            this.SuspendLayout();
            this.m_lblShortDescription.Dock = DockStyle.Top;
            this.m_lblShortDescription.Font = new Font(this.Font, FontStyle.Bold);
            this.m_lblShortDescription.Height = 20;
            this.m_lblLongDescription.Dock = DockStyle.Top;
            this.m_lblLongDescription.Height = 36;
            this.m_panelContent.Dock = DockStyle.Fill;
            this.m_btnBack.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.m_btnBack.Size = new Size(75, 23);
            this.m_btnBack.Text = "< &Back";
            this.m_btnBack.Click += this.OnBackClick;
            this.m_btnNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.m_btnNext.Size = new Size(75, 23);
            this.m_btnNext.Text = Winform.Properties.Resources.NextButtonDefaultText;
            this.m_btnNext.Click += this.OnNextClick;
            this.m_btnFinish.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.m_btnFinish.Size = new Size(75, 23);
            this.m_btnFinish.Text = "&Finish";
            this.m_btnFinish.Click += this.OnFinishClick;
            this.m_btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.m_btnCancel.Size = new Size(75, 23);
            this.m_btnCancel.Text = Winform.Properties.Resources.WizardDialog_CancelButtonText;
            this.m_btnCancel.Click += this.OnCancelClick;
            var buttonPanel = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            this.m_btnBack.Location = new Point(228, 8);
            this.m_btnNext.Location = new Point(309, 8);
            this.m_btnFinish.Location = new Point(390, 8);
            this.m_btnCancel.Location = new Point(471, 8);
            buttonPanel.Controls.AddRange(new Control[] { this.m_btnBack, this.m_btnNext, this.m_btnFinish, this.m_btnCancel });
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(558, 413);
            this.Controls.Add(this.m_panelContent);
            this.Controls.Add(this.m_lblLongDescription);
            this.Controls.Add(this.m_lblShortDescription);
            this.Controls.Add(buttonPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "WizardDialogBaseOld";
            this.ResumeLayout(false);
        }
    }
}
