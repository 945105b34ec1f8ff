// Stand-in for DevExpress.XtraWizard: a wizard control that shows one page at a time with Back/Next/Finish/Cancel buttons
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraWizard
{
	public enum Direction
	{
		Forward,
		Backward
	}

	public enum WizardStyle
	{
		Wizard97,
		WizardAero
	}

	public class BaseWizardPage : Panel
	{
		private bool m_allowBack = true;
		private bool m_allowNext = true;
		private bool m_allowFinish = true;
		private bool m_allowCancel = true;

		public BaseWizardPage()
		{
			Dock = DockStyle.Fill;
		}

		public WizardControl Owner { get; internal set; }

		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value; Owner?.UpdateButtons(); }
		}

		public bool AllowBack
		{
			get { return m_allowBack; }
			set { m_allowBack = value; Owner?.UpdateButtons(); }
		}

		public bool AllowNext
		{
			get { return m_allowNext; }
			set { m_allowNext = value; Owner?.UpdateButtons(); }
		}

		public bool AllowFinish
		{
			get { return m_allowFinish; }
			set { m_allowFinish = value; Owner?.UpdateButtons(); }
		}

		public bool AllowCancel
		{
			get { return m_allowCancel; }
			set { m_allowCancel = value; Owner?.UpdateButtons(); }
		}
	}

	public class WizardPage : BaseWizardPage
	{
		public string DescriptionText { get; set; }
	}

	public class WelcomeWizardPage : BaseWizardPage
	{
		public string IntroductionText { get; set; }

		public string ProceedText { get; set; }
	}

	public class CompletionWizardPage : BaseWizardPage
	{
		public string FinishText { get; set; }

		public string ProceedText { get; set; }
	}

	public class WizardButton : Button
	{
		public WizardButton()
		{
			UseVisualStyleBackColor = true;
		}
	}

	public class WizardCommandButtonClickEventArgs : EventArgs
	{
		public WizardCommandButtonClickEventArgs(BaseWizardPage page)
		{
			Page = page;
		}

		public BaseWizardPage Page { get; }

		public bool Handled { get; set; }
	}

	public delegate void WizardCommandButtonClickEventHandler(object sender, WizardCommandButtonClickEventArgs e);

	public class WizardPageChangedEventArgs : EventArgs
	{
		public WizardPageChangedEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction)
		{
			PrevPage = prevPage;
			Page = page;
			Direction = direction;
		}

		public BaseWizardPage PrevPage { get; }

		public BaseWizardPage Page { get; set; }

		public Direction Direction { get; }
	}

	public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);

	public class WizardPageChangingEventArgs : WizardPageChangedEventArgs
	{
		public WizardPageChangingEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction)
			: base(prevPage, page, direction)
		{
		}

		public bool Cancel { get; set; }
	}

	public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);

	public class WizardPageCollection : CollectionBase
	{
		private readonly WizardControl m_owner;

		public WizardPageCollection(WizardControl owner)
		{
			m_owner = owner;
		}

		public BaseWizardPage this[int index] => (BaseWizardPage)List[index];

		public int Add(BaseWizardPage page)
		{
			return List.Add(page);
		}

		public void AddRange(BaseWizardPage[] pages)
		{
			foreach (BaseWizardPage page in pages)
			{
				Add(page);
			}
		}

		public void Insert(int index, BaseWizardPage page)
		{
			List.Insert(index, page);
		}

		public void Remove(BaseWizardPage page)
		{
			List.Remove(page);
		}

		public int IndexOf(BaseWizardPage page)
		{
			return List.IndexOf(page);
		}

		public bool Contains(BaseWizardPage page)
		{
			return List.Contains(page);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			m_owner.OnPageAdded((BaseWizardPage)value);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			m_owner.OnPageRemoved((BaseWizardPage)value);
		}

		protected override void OnClear()
		{
			foreach (BaseWizardPage page in List)
			{
				page.Owner = null;
			}
		}

		protected override void OnClearComplete()
		{
			m_owner.OnPagesCleared();
		}
	}

	public class WizardControl : Control, ISupportInitialize
	{
		private readonly Panel m_pagePanel;
		private readonly FlowLayoutPanel m_buttonPanel;
		private readonly WizardButton m_backButton;
		private readonly WizardButton m_nextButton;
		private readonly WizardButton m_finishButton;
		private readonly WizardButton m_cancelButton;
		private readonly Dictionary<BaseWizardPage, BaseWizardPage> m_nextPages = new Dictionary<BaseWizardPage, BaseWizardPage>();
		private readonly Dictionary<BaseWizardPage, BaseWizardPage> m_previousPages = new Dictionary<BaseWizardPage, BaseWizardPage>();
		private BaseWizardPage m_selectedPage;
		private int m_updateCount;

		public WizardControl()
		{
			Pages = new WizardPageCollection(this);
			m_pagePanel = new Panel { Dock = DockStyle.Fill };
			m_buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Padding = new Padding(6) };
			m_cancelButton = new WizardButton { Text = "Cancel" };
			m_finishButton = new WizardButton { Text = "Finish" };
			m_nextButton = new WizardButton { Text = "Next >" };
			m_backButton = new WizardButton { Text = "< Back" };
			m_buttonPanel.Controls.AddRange(new Control[] { m_cancelButton, m_finishButton, m_nextButton, m_backButton });
			Controls.Add(m_pagePanel);
			Controls.Add(m_buttonPanel);
			m_backButton.Click += delegate { GoBack(); };
			m_nextButton.Click += delegate { GoNext(); };
			m_finishButton.Click += delegate { OnFinish(); };
			m_cancelButton.Click += delegate { OnCancel(); };
		}

		public event WizardCommandButtonClickEventHandler NextClick;

		public event WizardCommandButtonClickEventHandler PrevClick;

		public event CancelEventHandler FinishClick;

		public event CancelEventHandler CancelClick;

		public event WizardPageChangedEventHandler SelectedPageChanged;

		public event WizardPageChangingEventHandler SelectedPageChanging;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public WizardPageCollection Pages { get; }

		public WizardStyle WizardStyle { get; set; }

		public string NextText
		{
			get { return m_nextButton.Text; }
			set { m_nextButton.Text = value; }
		}

		public string PreviousText
		{
			get { return m_backButton.Text; }
			set { m_backButton.Text = value; }
		}

		public string FinishText
		{
			get { return m_finishButton.Text; }
			set { m_finishButton.Text = value; }
		}

		public string CancelText
		{
			get { return m_cancelButton.Text; }
			set { m_cancelButton.Text = value; }
		}

		public string Title { get; set; }

		public Image Image { get; set; }

		public bool UseCancelButton
		{
			get { return m_cancelButton.Visible; }
			set { m_cancelButton.Visible = value; }
		}

		public bool UseFinishButton
		{
			get { return m_finishButton.Visible; }
			set { m_finishButton.Visible = value; }
		}

		public bool UseAcceptButton { get; set; } = true;

		public bool UseCancelButtonAsEscape { get; set; } = true;

		public int SelectedPageIndex
		{
			get { return m_selectedPage == null ? -1 : Pages.IndexOf(m_selectedPage); }
			set { SelectedPage = value >= 0 && value < Pages.Count ? Pages[value] : null; }
		}

		public BaseWizardPage SelectedPage
		{
			get
			{
				return m_selectedPage;
			}
			set
			{
				if (value == m_selectedPage)
				{
					return;
				}
				int oldIndex = SelectedPageIndex;
				int newIndex = value == null ? -1 : Pages.IndexOf(value);
				ChangePage(value, newIndex >= oldIndex ? Direction.Forward : Direction.Backward);
			}
		}

		public void BeginUpdate()
		{
			m_updateCount++;
			SuspendLayout();
		}

		public void EndUpdate()
		{
			ResumeLayout();
			if (--m_updateCount <= 0)
			{
				m_updateCount = 0;
				ShowSelectedPage();
			}
		}

		public void BeginInit()
		{
			BeginUpdate();
		}

		public void EndInit()
		{
			EndUpdate();
		}

		public void SetNextPage()
		{
			GoNext();
		}

		public void SetPreviousPage()
		{
			GoBack();
		}

		internal void OnPageAdded(BaseWizardPage page)
		{
			page.Owner = this;
			if (m_selectedPage == null)
			{
				m_selectedPage = page;
			}
			ShowSelectedPage();
		}

		internal void OnPageRemoved(BaseWizardPage page)
		{
			page.Owner = null;
			if (m_selectedPage == page)
			{
				m_selectedPage = Pages.Count > 0 ? Pages[0] : null;
			}
			ShowSelectedPage();
		}

		internal void OnPagesCleared()
		{
			m_selectedPage = null;
			ShowSelectedPage();
		}

		internal void UpdateButtons()
		{
			int index = SelectedPageIndex;
			BaseWizardPage page = m_selectedPage;
			m_backButton.Enabled = page != null && page.AllowBack && index > 0;
			m_nextButton.Enabled = page != null && page.AllowNext && index >= 0 && index < Pages.Count - 1;
			m_finishButton.Enabled = page != null && page.AllowFinish && index == Pages.Count - 1;
			m_cancelButton.Enabled = page == null || page.AllowCancel;
		}

		private void GoNext()
		{
			WizardCommandButtonClickEventArgs args = new WizardCommandButtonClickEventArgs(m_selectedPage);
			NextClick?.Invoke(this, args);
			if (args.Handled)
			{
				return;
			}
			int index = SelectedPageIndex;
			if (index >= 0 && index < Pages.Count - 1)
			{
				ChangePage(Pages[index + 1], Direction.Forward);
			}
		}

		private void GoBack()
		{
			WizardCommandButtonClickEventArgs args = new WizardCommandButtonClickEventArgs(m_selectedPage);
			PrevClick?.Invoke(this, args);
			if (args.Handled)
			{
				return;
			}
			int index = SelectedPageIndex;
			if (index > 0)
			{
				ChangePage(Pages[index - 1], Direction.Backward);
			}
		}

		private void OnFinish()
		{
			CancelEventArgs args = new CancelEventArgs();
			FinishClick?.Invoke(this, args);
			Form form = FindForm();
			if (!args.Cancel && form != null && form.Modal)
			{
				form.DialogResult = DialogResult.OK;
			}
		}

		private void OnCancel()
		{
			CancelEventArgs args = new CancelEventArgs();
			CancelClick?.Invoke(this, args);
			Form form = FindForm();
			if (!args.Cancel && form != null && form.Modal)
			{
				form.DialogResult = DialogResult.Cancel;
			}
		}

		private void ChangePage(BaseWizardPage page, Direction direction)
		{
			BaseWizardPage previous = m_selectedPage;
			WizardPageChangingEventArgs changing = new WizardPageChangingEventArgs(previous, page, direction);
			SelectedPageChanging?.Invoke(this, changing);
			if (changing.Cancel)
			{
				return;
			}
			m_selectedPage = changing.Page;
			ShowSelectedPage();
			SelectedPageChanged?.Invoke(this, new WizardPageChangedEventArgs(previous, m_selectedPage, direction));
		}

		private void ShowSelectedPage()
		{
			if (m_updateCount > 0)
			{
				return;
			}
			m_pagePanel.SuspendLayout();
			m_pagePanel.Controls.Clear();
			if (m_selectedPage != null)
			{
				m_selectedPage.Dock = DockStyle.Fill;
				m_pagePanel.Controls.Add(m_selectedPage);
			}
			m_pagePanel.ResumeLayout();
			UpdateButtons();
		}
	}
}
