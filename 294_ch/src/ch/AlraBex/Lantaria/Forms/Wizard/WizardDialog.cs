using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls;
using DevExpress.Utils;
using DevExpress.XtraWizard;

#pragma warning disable CA1416


namespace ch.AlraBex.Lantaria.Forms.Wizard
{
    public class WizardDialog : LantariaDialogBox
    {
        private bool m_showConfirmation;
        private WizardButton m_nextButton;
        private WizardButton m_finishButton;
        private System.ComponentModel.IContainer components;
        private WizardControl m_wizardControl;

        public WizardDialog.WizardUserControlCollection UserControls { get; }

        public BaseWizardUserControl SelectedUserControl
        {
            get => GetUserControl(this.m_wizardControl.SelectedPage);
            set => this.m_wizardControl.InvokeIfRequired(() => this.m_wizardControl.SelectedPage = value?.Page);
        }

        public bool DeactivatePageChangingEvent { get; set; }

        public int SelectedUserControlIndex
        {
            get => this.m_wizardControl.SelectedPageIndex;

            set => this.m_wizardControl.SelectedPageIndex = value;
        }

        public string NextText
        {
            get => this.m_wizardControl.NextText;

            set => this.m_wizardControl.NextText = value;
        }

        public string CancelText
        {
            get => this.m_wizardControl.CancelText;

            set => this.m_wizardControl.CancelText = value;
        }

        [System.ComponentModel.Browsable(false)]
        public WizardButton NextButton
        {
            get
            {
                if (this.IsInDesignMode())
                {
                    return null;
                }

                // The button is located by briefly setting NextText to a fresh GUID and finding
                // the WizardButton whose Text matches, then restoring the text. First throws if no
                // button picks up the text, and the found button is cached for later calls.
                if (this.m_nextButton == null)
                {
                    var guid = Guid.NewGuid().ToString();
                    var text = this.m_wizardControl.NextText;
                    this.m_wizardControl.NextText = guid;

                    this.m_nextButton =
                        this.GetAllControls<WizardButton>()
                            .First(c => c.Text == guid);

                    this.m_wizardControl.NextText = text;
                }

                return this.m_nextButton;
            }
        }

        public WizardButton FinishButton
        {
            get
            {
                if (this.IsInDesignMode())
                {
                    return null;
                }

                // Same GUID trick as NextButton, applied to FinishText. The caption is restored
                // right after the lookup so the user never sees the GUID.
                if (this.m_finishButton == null)
                {
                    var guid = Guid.NewGuid().ToString();
                    var text = this.m_wizardControl.FinishText;
                    this.m_wizardControl.FinishText = guid;

                    this.m_finishButton =
                        this.GetAllControls<WizardButton>()
                            .First(c => c.Text == guid);

                    this.m_wizardControl.FinishText = text;
                }

                return this.m_finishButton;
            }
        }
        public WizardDialog()
        {
            this.InitializeComponent();

            // The Tag gives code that only has the wizard control a way back to this dialog.
            this.m_wizardControl.Tag = this;

            this.CancelText = Winform.Properties.Resources.WizardDialog_CancelButtonText;
            this.UserControls = new WizardUserControlCollection(this);
        }

        public void SetNextUserControl()
        {
            this.m_wizardControl.SetNextPage();
        }

        public void SetPreviousUserControl()
        {
            this.m_wizardControl.SetPreviousPage();
        }

        public void SignalFatalError(IWin32Window owner, string errorMessage)
        {
            LantariaMessageBox.ShowError(owner, errorMessage);

            this.Close();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.ResizeToPanes();
        }

        /// <summary>
        /// The close box does not close the dialog directly here. It only sets a flag so that
        /// OnClosing asks for confirmation, and it returns false.
        /// </summary>
        protected override bool OnSystemCloseClicked()
        {
            this.m_showConfirmation = true;
            return false;
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);

            // The flag is set only by Cancel or the close box, so closes triggered by Finish or
            // SignalFatalError skip the confirmation. It is reset right away so that a declined
            // confirmation does not carry over to the next close.
            if (this.m_showConfirmation)
            {
                this.m_showConfirmation = false;

                if (this.SelectedUserControl.CancelConfirmationRequired)
                {
                    var question = LantariaMessageBox.ShowQuestionYesNo(
                        this,
                        this.Text,
                        Winform.Properties.Resources.WizardDialog_Canceling);

                    if (question == DialogResult.Yes)
                    {
                        this.SelectedUserControl.OnWizardCanceled(e);
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else
                {
                    this.SelectedUserControl.OnWizardCanceled(e);
                }
            }
        }

        /// <summary>
        /// The dialog grows to fit the largest MinimumSize among the pages, with a floor of
        /// 540x300. The window chrome, form margins, the fixed 16 px wizard margin on both sides,
        /// and the header and footer heights are then added. For example, with a Wizard97 style,
        /// chrome of 16x39, and zero margins, a 540x300 page needs a minimum size of
        /// 588x(300+39+32+65+44) = 588x480.
        /// </summary>
        private void ResizeToPanes()
        {
            Size tallestControl = new Size(540, 300);
            for (int index = 0; index < this.UserControls.Count; ++index)
            {
                var num1 = Math.Max(this.UserControls[index].MinimumSize.Width, tallestControl.Width);
                var num2 = Math.Max(this.UserControls[index].MinimumSize.Height, tallestControl.Height);
                tallestControl = new Size(num1, num2);
            }
            int num3 = this.Size.Width - this.ClientRectangle.Width;
            int num4 = this.Size.Height - this.ClientRectangle.Height;
            int num5 = this.Margin.Left + this.Margin.Right;
            int num6 = this.Margin.Top + this.Margin.Bottom;
            Size size1 = new Size(num3 + num5 + 2 * WizMargin, num4 + num6 + 2 * WizMargin + this.WizHeaderHeight + this.WizFooterHeight);
            this.MinimumSize = new Size(tallestControl.Width + size1.Width, tallestControl.Height + size1.Height);
            Size size2 = new Size(this.Size.Width - size1.Width, this.Size.Height - size1.Height);
            for (int index = 0; index < this.UserControls.Count; ++index)
            {
                this.UserControls[index].Size = size2;
                this.UserControls[index].MinimumSize = tallestControl;
                this.UserControls[index].Dock = DockStyle.Fill;
            }
            // The dialog is centred over the owner's client area, offset from the owner's
            // location. If there is no owner, the dialog keeps StartPosition CenterParent.
            if (this.Owner != null)
            {
                int x = (this.Owner.ClientRectangle.Width - this.Size.Width) / 2;
                int y = (this.Owner.ClientRectangle.Height - this.Size.Height) / 2;
                this.Location = new Point(this.Owner.Location.X + x, this.Owner.Location.Y + y);
            }
        }

        private static int WizMargin => 16;

        private int WizHeaderHeight
        {
            get
            {
                if (this.m_wizardControl.WizardStyle != WizardStyle.Wizard97)
                {
                    return 44;
                }
                return 65;
            }
        }

        private int WizFooterHeight
        {
            get
            {
                if (this.m_wizardControl.WizardStyle != WizardStyle.WizardAero)
                {
                    return 44;
                }
                return 38;
            }
        }

        private static BaseWizardUserControl GetUserControl(Control page)
        {
            return page?.Tag as BaseWizardUserControl;
        }

        private int GetControlIndex(Control control)
        {
            for (int index = 0; index < this.UserControls.Count; ++index)
            {
                if (this.UserControls[index] == control)
                {
                    return index;
                }
            }
            return -1;
        }

        private void OnCancelClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.m_showConfirmation = true;
        }

        /// <summary>
        /// Finish runs the same validate and deactivate path as Next, with the current page as both
        /// previous and target. Cancelling the event keeps the wizard open when validation fails or
        /// a page throws.
        /// </summary>
        private void OnFinishClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            BaseWizardUserControl userControl = GetUserControl(this.m_wizardControl.SelectedPage);

            var args = new WizardUserControlChangingEventArgs(userControl, userControl, Direction.Forward);
            this.OnUserControlChanging(args, true);
            e.Cancel = args.Cancel;
        }

        /// <summary>
        /// The handled flag is passed through a wrapper event argument and back unchanged. No
        /// subscriber can see the wrapper here.
        /// </summary>
        private void OnNextClick(object sender, DevExpress.XtraWizard.WizardCommandButtonClickEventArgs e)
        {
            var args = new WizardCommandButtonClickEventArgs(GetUserControl(e.Page))
            {
                Handled = e.Handled
            };
            e.Handled = args.Handled;
        }

        private void OnPrevClick(object sender, DevExpress.XtraWizard.WizardCommandButtonClickEventArgs e)
        {
            var args = new WizardCommandButtonClickEventArgs(GetUserControl(e.Page))
            {
                Handled = e.Handled
            };
            e.Handled = args.Handled;
        }

        private void OnPageChanged(object sender, WizardPageChangedEventArgs e)
        {
            var args =
                new WizardUserControlChangedEventArgs(
                    GetUserControl(e.PrevPage), GetUserControl(e.Page), e.Direction);
            // The handler is detached while the page reacts, so a page that changes the selection
            // during activation does not re-enter this method. It is reattached afterwards.
            this.m_wizardControl.SelectedPageChanged -= this.OnPageChanged;
            OnUserControlChanged(args);
            this.m_wizardControl.SelectedPageChanged += this.OnPageChanged;
        }

        private void OnPageChanging(object sender, WizardPageChangingEventArgs e)
        {
            // While the flag is set, every page change is cancelled, including those started in
            // code.
            if (this.DeactivatePageChangingEvent)
            {
                e.Cancel = true;
                return;
            }

            var args =
                new WizardUserControlChangingEventArgs(
                    GetUserControl(e.PrevPage), GetUserControl(e.Page), e.Direction)
                {
                    Cancel = e.Cancel
                };
            // The handler is detached for the same reason as in OnPageChanged, so a page that
            // switches pages during validation or deactivation does not recurse. Cancel and the
            // target page are copied back only after the handler is reattached.
            this.m_wizardControl.SelectedPageChanging -= this.OnPageChanging;
            this.OnUserControlChanging(args, false);
            this.m_wizardControl.SelectedPageChanging += this.OnPageChanging;
            e.Cancel = args.Cancel;
            // OnUserControlChanging may move the target past skipped panes, so the wizard is
            // redirected to the page it chose. A null user control yields a null page.
            e.Page = args.UserControl?.Page;
        }

        /// <summary>
        /// On forward moves the page being left must validate, and then it is deactivated. When
        /// isWizardFinished is true, every page is told the wizard finished. Any exception from
        /// these calls cancels the move instead of propagating. After that, the target index is
        /// adjusted past panes whose Skip is set.
        /// </summary>
        private void OnUserControlChanging(WizardUserControlChangingEventArgs e, bool isWizardFinished)
        {
            if (e.Direction == Direction.Forward)
            {
                // PrevUserControl must not be null on forward moves. This holds for OnFinishClick,
                // which passes the same control as both previous and target.
                if (!e.PrevUserControl.OnValidated())
                {
                    e.Cancel = true;
                }
                else
                {
                    try
                    {
                        e.PrevUserControl.OnDeactivated(e);

                        if (!e.Cancel && isWizardFinished)
                        {
                            foreach (BaseWizardPage page in this.m_wizardControl.Pages)
                            {
                                GetUserControl(page).OnWizardFinished(e);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        e.Cancel = true;
                    }
                }
            }
            if (e.Cancel)
            {
                return;
            }
            // If the target is not in UserControls (index -1), the page after the previous one is
            // used instead.
            int index1 = this.GetControlIndex(e.UserControl);
            if (index1 == -1)
            {
                index1 = this.GetControlIndex(e.PrevUserControl) + 1;
            }

            switch (e.Direction)
            {
                case Direction.Backward:
                    {
                        // Going back, skipped panes are passed over down to index 0. Index 0 is
                        // never skipped, even if flagged.
                        while (index1 > 0)
                        {
                            if (this.UserControls[index1] is WizardContentPaneBase controlAsPane && controlAsPane.Skip)
                            {
                                --index1;
                            }
                            else
                            {
                                break;
                            }
                        }
                        e.PrevUserControl.OnDeactivated(e);
                        e.UserControl = this.UserControls[index1];
                        break;
                    }
                case Direction.Forward:
                    {
                        // Going forward, the scan stops at Count - 2, so the last page is never
                        // passed over. Each skipped pane gets OnDeactivated as it is passed. For
                        // example, with 5 pages, a scan from index 1 stops at index 3 at the
                        // latest.
                        while (index1 < this.UserControls.Count - 2)
                        {
                            var controlAsPane = this.UserControls[index1] as WizardContentPaneBase;
                            if (controlAsPane == null || !controlAsPane.Skip)
                            {
                                break;
                            }
                            controlAsPane.OnDeactivated(e);
                            ++index1;
                        }
                        e.UserControl = this.UserControls[index1];
                        break;
                    }
            }

            // Each content pane can set its own Next caption. Other controls leave the current
            // text unchanged.
            if (e.UserControl is WizardContentPaneBase)
            {
                this.NextText = (e.UserControl as WizardContentPaneBase)!.NextButtonText;
            }
        }

        private static void OnUserControlChanged(WizardUserControlChangedEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException(nameof(e));
            }
            if (e.UserControl == null)
            {
                throw new ArgumentException(nameof(e.UserControl));
            }
            // After a page becomes active it is refreshed, notified, and then validated again. The
            // result of this validation is ignored.
            e.UserControl.Refresh();
            e.UserControl.OnActivatedChanged(e);
            e.UserControl.OnValidated();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_wizardControl = new DevExpress.XtraWizard.WizardControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_wizardControl)).BeginInit();
            this.SuspendLayout();
            //
            // m_wizardControl
            //
            this.m_wizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_wizardControl.Location = new System.Drawing.Point(0, 0);
            this.m_wizardControl.Name = "m_wizardControl";
            this.m_wizardControl.Size = new System.Drawing.Size(846, 460);
            this.m_wizardControl.SelectedPageChanged +=
                new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.OnPageChanged);
            this.m_wizardControl.SelectedPageChanging +=
                new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.OnPageChanging);
            this.m_wizardControl.CancelClick += this.OnCancelClick;
            this.m_wizardControl.FinishClick += this.OnFinishClick;
            this.m_wizardControl.NextClick += this.OnNextClick;
            this.m_wizardControl.PrevClick += this.OnPrevClick;
            //
            // WizardDialog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(846, 460);
            this.Controls.Add(this.m_wizardControl);
            this.Name = "WizardDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "WizardDialog";
            ((System.ComponentModel.ISupportInitialize)(this.m_wizardControl)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Each user control added here inserts its Page into the wizard at the same index, so the
        /// index of a control always equals the index of its wizard page.
        /// </summary>
        public class WizardUserControlCollection : CollectionBase, ICollection<BaseWizardUserControl>
        {
            private readonly WizardDialog m_dialog;

            public BaseWizardUserControl this[int index] => (BaseWizardUserControl)this.List[index];

            bool ICollection<BaseWizardUserControl>.IsReadOnly => this.List.IsReadOnly;

            internal WizardUserControlCollection(WizardDialog dialog)
            {
                if (dialog == null) throw new ArgumentNullException(nameof(dialog));
                this.m_dialog = dialog;
            }

            public void Insert(int index, BaseWizardUserControl item)
            {
                this.List.Insert(index, item);
            }

            public void Add(BaseWizardUserControl item)
            {
                this.List.Add(item);
            }

            public bool Remove(BaseWizardUserControl item)
            {
                try
                {
                    if (this.List.Contains(item))
                    {
                        this.List.Remove(item);
                        return true;
                    }
                    return false;
                }
                catch (Exception)
                {
                    return false;
                }
            }

            public int IndexOf(BaseWizardUserControl item)
            {
                return this.List.IndexOf(item);
            }

            public bool Contains(BaseWizardUserControl item)
            {
                return this.List.Contains(item);
            }

            void ICollection<BaseWizardUserControl>.CopyTo(BaseWizardUserControl[] array, int arrayIndex)
            {
                this.List.CopyTo(array, arrayIndex);
            }

            /// <summary>
            /// The enumeration works on a snapshot, so the collection can change while it is being
            /// iterated.
            /// </summary>
            public IEnumerator<BaseWizardUserControl> GetEnumerator()
            {
                var copy = new BaseWizardUserControl[this.List.Count];
                this.List.CopyTo(copy, 0);
                return copy.Cast<BaseWizardUserControl>().GetEnumerator();
            }

            /// <summary>
            /// OnClear clears only the wizard pages. The list itself is emptied by CollectionBase.
            /// </summary>
            protected override void OnClear()
            {
                this.m_dialog.m_wizardControl.Pages.Clear();
            }

            protected override void OnInsertComplete(int index, object value)
            {
                var userControl = (BaseWizardUserControl)value;
                var userPage = userControl.Page;
                this.m_dialog.m_wizardControl.Pages.Insert(index, userPage);
                userPage.Dock = System.Windows.Forms.DockStyle.Fill;
            }

            protected override void OnRemove(int index, object value)
            {
                // The previously selected index is reapplied after removal when it is still in
                // range. Otherwise the wizard picks the selection itself. BeginUpdate and
                // EndUpdate keep the removal and reselection as one visual update.
                var oldIndex = this.m_dialog.m_wizardControl.SelectedPageIndex;
                this.m_dialog.m_wizardControl.BeginUpdate();
                try
                {
                    var userControl = (BaseWizardUserControl)value;
                    this.m_dialog.m_wizardControl.Pages.Remove(userControl.Page);

                    if (this.m_dialog.m_wizardControl.Pages.Count > oldIndex
                        && oldIndex >= 0)
                    {
                        this.m_dialog.m_wizardControl.SelectedPageIndex = oldIndex;
                    }
                }
                finally
                {
                    this.m_dialog.m_wizardControl.EndUpdate();
                }
            }
        }
    }

    #region WizardUserControl

    public class WizardUserControl : BaseWizardUserControl
    {
        [System.ComponentModel.Browsable(false)]
        [Obsolete("Use the LongDescriptionText instead.")]
        public string DescriptionText
        {
            get => ((WizardPage)Page).DescriptionText;
            set => ((WizardPage)Page).DescriptionText = value;
        }

        public string ShortDescriptionText
        {
            get => Page.Text;
            set => Page.Text = value;
        }

        public string LongDescriptionText
        {
            get => ((WizardPage)Page).DescriptionText;
            set => ((WizardPage)Page).DescriptionText = value;
        }

        public WizardUserControl()
            : base(new WizardPage(), true)
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WizardUserControl
            // 
            this.Name = "WizardUserControl";
            this.Size = new System.Drawing.Size(540, 300);
            this.ResumeLayout(false);

        }
    }

    #endregion

    #region WizardUserControlChangedEventArgs

    public class WizardUserControlChangedEventArgs : WizardUserControlEventArgs
    {
        public Direction Direction { get; private set; }

        public BaseWizardUserControl PrevUserControl { get; private set; }

        protected internal WizardUserControlChangedEventArgs(BaseWizardUserControl prevUserControl,
                                                             BaseWizardUserControl userControl,
                                                             Direction direction)
            : base(userControl)
        {
            this.PrevUserControl = prevUserControl;
            this.Direction = direction;
        }
    }

    #endregion

    #region WizardUserControlChangingEventArs

    public class WizardUserControlChangingEventArgs : WizardUserControlChangedEventArgs
    {
        public bool Cancel { get; set; }

        /// <summary>
        /// This re-exposes UserControl with a public setter, so changing handlers can redirect
        /// navigation to another page.
        /// </summary>
        public new BaseWizardUserControl UserControl
        {
            get => base.UserControl;
            set => base.UserControl = value;
        }

        public WizardUserControlChangingEventArgs(BaseWizardUserControl prevUserControl, BaseWizardUserControl userControl, Direction direction)
            : base(prevUserControl, userControl, direction)
        {
        }
    }

    #endregion

    #region WizardUserControlEventArgs

    public class WizardUserControlEventArgs : EventArgs
    {
        public BaseWizardUserControl UserControl { get; protected set; }

        internal WizardUserControlEventArgs(BaseWizardUserControl userControl)
        {
            this.UserControl = userControl;
        }
    }

    #endregion
}

#pragma warning restore
