// Stand-in for DevExpress.XtraLayout: a layout control that places each item's control at the item's bounds
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraLayout.Utils
{
	public enum LayoutVisibility
	{
		Always,
		Never,
		OnlyInCustomization,
		OnlyInRuntime
	}

	public struct Padding
	{
		public Padding(int left, int right, int top, int bottom)
		{
			Left = left;
			Right = right;
			Top = top;
			Bottom = bottom;
		}

		public int Left { get; set; }

		public int Right { get; set; }

		public int Top { get; set; }

		public int Bottom { get; set; }
	}
}

namespace DevExpress.XtraLayout
{
	public enum SizeConstraintsType
	{
		Default,
		SupportHorzAlignment,
		Custom
	}

	public class BaseLayoutItemOptionsToolTip
	{
		public string ToolTip { get; set; }
	}

	public class OptionsCustomizationForm
	{
		public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
	}

	public partial class BaseLayoutItem : Component, ISupportInitialize
	{
		private Point m_location;
		private Size m_size;
		private DevExpress.XtraLayout.Utils.LayoutVisibility m_visibility;

		public string Name { get; set; }

		public string Text { get; set; }

		public string CustomizationFormText { get; set; }

		public bool TextVisible { get; set; } = true;

		public LayoutControlGroup Parent { get; internal set; }

		public Point Location
		{
			get { return m_location; }
			set
			{
				m_location = value;
				OnBoundsChanged();
			}
		}

		public Size Size
		{
			get { return m_size; }
			set
			{
				m_size = value;
				OnBoundsChanged();
			}
		}

		public Rectangle Bounds => new Rectangle(m_location, m_size);

		public int Height => m_size.Height;

		public Size MinSize { get; set; }

		public Size MaxSize { get; set; }

		public SizeConstraintsType SizeConstraintsType { get; set; }

		public BaseLayoutItemOptionsToolTip OptionsToolTip { get; } = new BaseLayoutItemOptionsToolTip();

		public DevExpress.XtraLayout.Utils.LayoutVisibility Visibility
		{
			get { return m_visibility; }
			set
			{
				m_visibility = value;
				OnBoundsChanged();
			}
		}

		public bool Visible => m_visibility != DevExpress.XtraLayout.Utils.LayoutVisibility.Never && m_visibility != DevExpress.XtraLayout.Utils.LayoutVisibility.OnlyInCustomization;

		public virtual LayoutControl Owner => Parent?.Owner;

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			OnBoundsChanged();
		}

		protected virtual void OnBoundsChanged()
		{
			Owner?.PerformItemsLayout();
		}

		internal virtual void Arrange(Point offset)
		{
		}
	}

	public partial class LayoutControlItem : BaseLayoutItem
	{
		private Control m_control;

		public Control Control
		{
			get { return m_control; }
			set
			{
				m_control = value;
				OnBoundsChanged();
			}
		}

		public ContentAlignment ControlAlignment { get; set; } = ContentAlignment.MiddleLeft;

		public ContentAlignment ImageAlignment { get; set; } = ContentAlignment.MiddleLeft;

		public DevExpress.Utils.Locations TextLocation { get; set; }

		public Size TextSize { get; set; }

		public int TextToControlDistance { get; set; }

		internal override void Arrange(Point offset)
		{
			if (m_control == null)
			{
				return;
			}
			m_control.Visible = Visible;
			int textWidth = TextVisible ? TextSize.Width + TextToControlDistance : 0;
			m_control.SetBounds(offset.X + Location.X + textWidth, offset.Y + Location.Y, Math.Max(0, Size.Width - textWidth), Size.Height);
		}
	}

	public class LayoutGroupItemCollection : CollectionBase
	{
		private readonly LayoutControlGroup m_owner;

		public LayoutGroupItemCollection(LayoutControlGroup owner)
		{
			m_owner = owner;
		}

		public BaseLayoutItem this[int index] => (BaseLayoutItem)List[index];

		public int Add(BaseLayoutItem item)
		{
			item.Parent = m_owner;
			int index = List.Add(item);
			m_owner.Owner?.PerformItemsLayout();
			return index;
		}

		public void AddRange(BaseLayoutItem[] items)
		{
			foreach (BaseLayoutItem item in items)
			{
				Add(item);
			}
		}

		public void Remove(BaseLayoutItem item)
		{
			List.Remove(item);
			item.Parent = null;
		}
	}

	public partial class LayoutControlGroup : BaseLayoutItem
	{
		public LayoutControlGroup()
		{
			Items = new LayoutGroupItemCollection(this);
		}

		public LayoutGroupItemCollection Items { get; }

		public DefaultBoolean EnableIndentsWithoutBorders { get; set; }

		public bool GroupBordersVisible { get; set; } = true;

		public DevExpress.XtraLayout.Utils.Padding Padding { get; set; }

		internal LayoutControl RootOwner { get; set; }

		public override LayoutControl Owner => RootOwner ?? base.Owner;

		internal override void Arrange(Point offset)
		{
			Point inner = new Point(offset.X + Location.X + Padding.Left, offset.Y + Location.Y + Padding.Top);
			foreach (BaseLayoutItem item in Items)
			{
				item.Arrange(inner);
			}
		}
	}

	public partial class LayoutControl : Panel, ISupportInitialize, IStyleController
	{
		private LayoutControlGroup m_root;
		private int m_initCount;

		public LayoutControlGroup Root
		{
			get { return m_root; }
			set
			{
				if (m_root != null)
				{
					m_root.RootOwner = null;
				}
				m_root = value;
				if (m_root != null)
				{
					m_root.RootOwner = this;
				}
				PerformItemsLayout();
			}
		}

		public bool AllowCustomization { get; set; } = true;

		public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();

		public void BeginInit()
		{
			m_initCount++;
		}

		public void EndInit()
		{
			if (m_initCount > 0)
			{
				m_initCount--;
			}
			PerformItemsLayout();
		}

		internal void PerformItemsLayout()
		{
			if (m_initCount > 0 || m_root == null)
			{
				return;
			}
			m_root.Arrange(Point.Empty);
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			PerformItemsLayout();
		}
	}
}
