using System;
using System.ComponentModel;
using System.Drawing;

using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace ch.AlraBex.Lantaria.Controls
{
	[UserRepositoryItem("RegisterIconTextEdit")]
	public class RepositoryItemIconTextEdit : RepositoryItemTextEdit
	{
		private static readonly object s_iconSelection = new object();

		private object m_imageList;

		private int m_imageIndex = -1;

		static RepositoryItemIconTextEdit()
		{
			RegisterIconTextEdit();
		}

		public static void RegisterIconTextEdit()
		{
			EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo("IconTextEdit", typeof(IconTextEdit), typeof(RepositoryItemIconTextEdit), typeof(IconTextEditViewInfo), new IconTextEditPainter(), true));
		}

		public override string EditorTypeName => "IconTextEdit";

		public event EventHandler<IconSelectionEventArgs> IconSelection
		{
			add
			{
				Events.AddHandler(s_iconSelection, value);
			}
			remove
			{
				Events.RemoveHandler(s_iconSelection, value);
			}
		}

		[DefaultValue(null)]
		public object ImageList
		{
			get
			{
				return m_imageList;
			}
			set
			{
				if (m_imageList != value)
				{
					m_imageList = value;
					OnPropertiesChanged();
				}
			}
		}

		[DefaultValue(-1)]
		public int ImageIndex
		{
			get
			{
				return m_imageIndex;
			}
			set
			{
				if (m_imageIndex != value)
				{
					m_imageIndex = value;
					OnPropertiesChanged();
				}
			}
		}

		public override void Assign(RepositoryItem item)
		{
			BeginUpdate();
			try
			{
				base.Assign(item);
				RepositoryItemIconTextEdit source = item as RepositoryItemIconTextEdit;
				if (source != null)
				{
					m_imageList = source.ImageList;
					m_imageIndex = source.ImageIndex;
				}
			}
			finally
			{
				EndUpdate();
			}
		}

		protected internal virtual void NotifyIconSelection(IconSelectionEventArgs e)
		{
			EventHandler<IconSelectionEventArgs> handler = (EventHandler<IconSelectionEventArgs>)Events[s_iconSelection];
			if (handler != null)
			{
				handler(this, e);
			}
		}
	}

	public class IconTextEditViewInfo : TextEditViewInfo
	{
		public IconTextEditViewInfo(RepositoryItem item)
			: base(item)
		{
		}

		public new RepositoryItemIconTextEdit Item => base.Item as RepositoryItemIconTextEdit;

		public object ImageList => Item?.ImageList;

		public int ImageIndex => Item == null ? -1 : Item.ImageIndex;

		public Rectangle IconRect { get; private set; }

		public override void CalcViewInfo(Graphics g)
		{
			base.CalcViewInfo(g);
			int size = ContentRect.Height;
			IconRect = new Rectangle(ContentRect.X, ContentRect.Y, size, size);
			MaskBoxRect = new Rectangle(ContentRect.X + size + 2, ContentRect.Y, Math.Max(0, ContentRect.Width - size - 2), ContentRect.Height);
		}
	}
}
