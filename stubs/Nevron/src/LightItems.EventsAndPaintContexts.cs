// Stand-in for Nevron UI light items: event data, notify codes, containers and paint contexts used by the client tree controls
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nevron.GraphicsCore;

namespace Nevron.UI.WinForm.Controls
{
	public enum NLightUINotifyCode
	{
		None = 0,
		TextChanged = 1,
		ImageChanged = 2,
		EnabledChanged = 3,
		CheckStateChanged = 4,
		SelectionChanged = 5,
		LeftMouseDown = 6,
		RightMouseDown = 7,
		ColumnSortModeChanged = 8,
		ColumnAfterInteractiveResize = 9,
		ColumnWidthChanged = 10,
		ItemCheckStateChangedInternal = 11,
		ColumnBeginDrag = 12
	}

	public enum ItemDragDropMode
	{
		None = 0,
		DragCopy = 1,
		DragMove = 2,
		Bring = 3
	}

	public enum ItemVisualState
	{
		Default,
		Normal,
		Hot,
		Selected,
		HotSelected
	}

	public enum InteractiveState
	{
		Normal,
		Hot,
		Pressed,
		Disabled
	}

	public enum FillStyle
	{
		Solid,
		Gradient,
		Hatch,
		None
	}

	public class NLightUIItemVisualState
	{
		public Color BackColor { get; set; } = Color.Empty;

		public Color ForeColor { get; set; } = Color.Empty;

		public Color BorderColor { get; set; } = Color.Empty;
	}

	public class NLightUIItemEventArgs : EventArgs
	{
		public NLightUIItemEventArgs(NLightUIItem item)
		{
			Item = item;
		}

		public NLightUIItem Item { get; }
	}

	public delegate void NLightUIItemEventHandler(object sender, NLightUIItemEventArgs e);

	public class NLightUIItemDragDropEventArgs : NLightUIItemEventArgs
	{
		public NLightUIItemDragDropEventArgs(NLightUIItem item, NPoint mousePosition)
			: base(item)
		{
			MousePosition = mousePosition;
		}

		public NPoint MousePosition { get; }

		public NLightUIItem Target { get; set; }

		public NLightUIItem DragOverItem => Target;

		public bool Handled { get; set; }

		public DragDropEffects Effect { get; set; }

		public bool Cancel { get; set; }
	}

	public class NLightUIPaintContext
	{
		public NLightUIPaintContext(Graphics graphics, Rectangle clipRectangle)
		{
			Graphics = graphics;
			ClipRectangle = clipRectangle;
		}

		public Graphics Graphics { get; }

		public Rectangle ClipRectangle { get; }
	}

	public class NTreeListPaintContext : NLightUIPaintContext
	{
		public NTreeListPaintContext(Graphics graphics, Rectangle clipRectangle)
			: base(graphics, clipRectangle)
		{
		}

		public NTreeListPaintContext(Graphics graphics, Rectangle clipRectangle, NTreeList treeList)
			: this(graphics, clipRectangle)
		{
			TreeList = treeList;
			ItemsViewRectangle = treeList.ViewRectangle;
		}

		public NTreeList TreeList { get; }

		public NRectangle ItemsViewRectangle { get; }
	}

	public class NTreeListColumnNotifyData : NLightUIItemNotifyData
	{
		public NTreeListColumnNotifyData(NTreeListColumn column, int notifyCode)
			: base(null, notifyCode)
		{
			Column = column;
		}

		public NTreeListColumn Column { get; }
	}

	public interface INLightUIItemContainer
	{
		void Suspend();

		void Resume();

		void Resume(bool update);

		bool IsDescendant(NLightUIItem item);

		void OnClearing();

		void OnFiltered();

		void OnItemIndexChanged(int index, NLightUIItem oldValue, NLightUIItem newValue);

		void OnCleared();

		void OnItemInserted(NLightUIItem item);

		void OnItemRemoved(NLightUIItem item);
	}

	public interface INReferenceProvider
	{
		object ProvideReference(Type referenceType);
	}

	public interface INInteractiveControl
	{
		InteractiveState State { get; set; }

		void ProcessMouseMove(MouseEventArgs e);

		void ProcessMouseLeave(EventArgs e);
	}

	public class NFillInfo
	{
		public Color Color { get; set; } = Color.Empty;

		public FillStyle FillStyle { get; set; }
	}

	public class QueryCommandUIStateEventArgs : CancelEventArgs
	{
		public QueryCommandUIStateEventArgs(NCommand command)
		{
			Command = command;
		}

		public NCommand Command { get; }
	}

	public class NShortcut
	{
		public NShortcut(int key, int modifiers)
		{
			Key = key;
			Modifiers = modifiers;
		}

		public NShortcut(Keys key, Keys modifiers)
			: this((int)key, (int)modifiers)
		{
		}

		public int Key { get; }

		public int Modifiers { get; }
	}
}

namespace Nevron.GraphicsCore
{
	public struct NRectangle
	{
		public NRectangle(int x, int y, int width, int height)
		{
			X = x;
			Y = y;
			Width = width;
			Height = height;
		}

		public NRectangle(NPoint location, NSize size)
			: this(location.X, location.Y, size.Width, size.Height)
		{
		}

		public NRectangle(Rectangle rectangle)
			: this(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height)
		{
		}

		public int X { get; set; }

		public int Y { get; set; }

		public int Width { get; set; }

		public int Height { get; set; }

		public NPoint Location => new NPoint(X, Y);

		public NSize Size => new NSize(Width, Height);

		public NPoint Center => new NPoint(X + Width / 2, Y + Height / 2);

		public bool IsEmpty => Width <= 0 || Height <= 0;

		public bool Contains(NPoint point)
		{
			return point.X >= X && point.X < X + Width && point.Y >= Y && point.Y < Y + Height;
		}

		public bool Contains(int x, int y)
		{
			return Contains(new NPoint(x, y));
		}

		public bool Contains(NRectangle rectangle)
		{
			return rectangle.X >= X && rectangle.Y >= Y && rectangle.X + rectangle.Width <= X + Width && rectangle.Y + rectangle.Height <= Y + Height;
		}

		public Rectangle ToRectangle()
		{
			return new Rectangle(X, Y, Width, Height);
		}
	}

	public static class NGraphicsCoreExtensions
	{
		public static Point ToPoint(this NPoint point)
		{
			return new Point(point.X, point.Y);
		}

		public static Size ToSize(this NSize size)
		{
			return new Size(size.Width, size.Height);
		}
	}

	public static class NLayoutHelper
	{
		public static Rectangle CenterRect(Rectangle rect, Size size)
		{
			return new Rectangle(rect.X + (rect.Width - size.Width) / 2, rect.Y + (rect.Height - size.Height) / 2, size.Width, size.Height);
		}

		public static NRectangle CenterRect(NRectangle rect, Size size)
		{
			return new NRectangle(CenterRect(rect.ToRectangle(), size));
		}
	}
}
