// Stand-in for DevExpress.XtraTab: a tab control and its pages on the Windows Forms tab control
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
	public class XtraTabPage : TabPage
	{
		public XtraTabPage()
		{
		}

		public XtraTabPage(string text)
			: base(text)
		{
		}

		public bool PageVisible { get; set; } = true;
	}

	public class XtraTabPageCollection : System.Collections.Generic.IEnumerable<XtraTabPage>
	{
		private readonly XtraTabControl m_owner;

		public XtraTabPageCollection(XtraTabControl owner)
		{
			m_owner = owner;
		}

		public int Count => m_owner.BaseTabPages.Count;

		public XtraTabPage this[int index] => (XtraTabPage)m_owner.BaseTabPages[index];

		public void Add(XtraTabPage page)
		{
			m_owner.BaseTabPages.Add(page);
		}

		public XtraTabPage Add(string text)
		{
			XtraTabPage page = new XtraTabPage(text);
			Add(page);
			return page;
		}

		public void AddRange(XtraTabPage[] pages)
		{
			foreach (XtraTabPage page in pages)
			{
				Add(page);
			}
		}

		public void Remove(XtraTabPage page)
		{
			m_owner.BaseTabPages.Remove(page);
		}

		public void Clear()
		{
			m_owner.BaseTabPages.Clear();
		}

		public bool Contains(XtraTabPage page)
		{
			return m_owner.BaseTabPages.Contains(page);
		}

		public System.Collections.Generic.IEnumerator<XtraTabPage> GetEnumerator()
		{
			return System.Linq.Enumerable.Cast<XtraTabPage>(m_owner.BaseTabPages).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public partial class XtraTabControl : TabControl, ISupportInitialize
	{
		public XtraTabControl()
		{
			TabPages = new XtraTabPageCollection(this);
		}

		internal TabPageCollection BaseTabPages => base.TabPages;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new XtraTabPageCollection TabPages { get; }

		public XtraTabPage SelectedTabPage
		{
			get { return SelectedTab as XtraTabPage; }
			set { SelectedTab = value; }
		}

		public int SelectedTabPageIndex
		{
			get { return SelectedIndex; }
			set { SelectedIndex = value; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
