// Stand-in for DevExpress.XtraEditors.Controls: editor buttons, combo items, editor event arguments and option enums
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraEditors.Controls
{
	public enum BorderStyles
	{
		Default,
		NoBorder,
		Simple,
		Flat,
		HotFlat,
		UltraFlat,
		Style3D,
		Office2003
	}

	public enum ButtonPredefines
	{
		Glyph,
		Close,
		Right,
		Left,
		Up,
		Down,
		Ellipsis,
		OK,
		Plus,
		Minus,
		Redo,
		Undo,
		Combo,
		SpinUp,
		SpinDown,
		SpinRight,
		SpinLeft,
		Delete,
		Clear,
		Search,
		DropDown
	}

	public enum CheckStyles
	{
		Default,
		Standard,
		Radio,
		UserDefined,
		Style16,
		UnsortedRadio,
		Inactive
	}

	public enum EditValueChangedFiringMode
	{
		Default,
		Buffered
	}

	public enum PictureSizeMode
	{
		Clip,
		Stretch,
		Zoom,
		Squeeze,
		StretchHorizontal,
		StretchVertical
	}

	public enum TextEditStyles
	{
		Standard,
		DisableTextEditor,
		HideTextEditor
	}

	public enum ShowDropDown
	{
		SingleClick,
		DoubleClick,
		Never
	}

	public enum ImageLocation
	{
		Default,
		TopLeft,
		TopCenter,
		TopRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		BottomLeft,
		BottomCenter,
		BottomRight
	}

	public class KeyShortcut
	{
		public KeyShortcut(Keys key)
		{
			Key = key;
		}

		public Keys Key { get; }

		public static KeyShortcut Empty { get; } = new KeyShortcut(Keys.None);
	}

	public class EditorButton
	{
		public EditorButton()
			: this(ButtonPredefines.Ellipsis)
		{
		}

		public EditorButton(ButtonPredefines kind)
		{
			Kind = kind;
			Caption = string.Empty;
			Visible = true;
			Enabled = true;
			Appearance = new AppearanceObject();
		}

		public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
			: this(kind)
		{
			Caption = caption;
			Width = width;
			Enabled = enabled;
			Visible = visible;
			IsLeft = isLeft;
			ImageLocation = imageLocation;
			Image = image;
			Shortcut = shortcut;
			if (appearance != null)
			{
				Appearance = appearance;
			}
			ToolTip = toolTip;
			Tag = tag;
			SuperTip = superTip;
		}

		public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, AppearanceObject appearanceHovered, AppearanceObject appearancePressed, AppearanceObject appearanceDisabled, string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
			: this(kind, caption, width, enabled, visible, isLeft, imageLocation, image, shortcut, appearance, toolTip, tag, superTip, enableImageTransparency)
		{
		}

		public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation, Image image)
			: this(kind, caption, width, enabled, visible, isLeft, imageLocation, image, null, null, null, null, null, true)
		{
		}

		public ButtonPredefines Kind { get; set; }

		public string Caption { get; set; }

		public int Width { get; set; } = -1;

		public bool Enabled { get; set; }

		public bool Visible { get; set; }

		public bool IsLeft { get; set; }

		public bool IsDefaultButton { get; set; }

		public ImageLocation ImageLocation { get; set; }

		public Image Image { get; set; }

		public KeyShortcut Shortcut { get; set; }

		public AppearanceObject Appearance { get; set; }

		public string ToolTip { get; set; }

		public object Tag { get; set; }

		public SuperToolTip SuperTip { get; set; }

		public int Index { get; internal set; }

		public string DisplayText
		{
			get
			{
				if (!string.IsNullOrEmpty(Caption))
				{
					return Caption;
				}
				switch (Kind)
				{
					case ButtonPredefines.Combo:
					case ButtonPredefines.Down:
					case ButtonPredefines.DropDown:
						return "\u25BE";
					case ButtonPredefines.Ellipsis:
						return "...";
					case ButtonPredefines.Close:
					case ButtonPredefines.Delete:
					case ButtonPredefines.Clear:
						return "x";
					case ButtonPredefines.Plus:
						return "+";
					case ButtonPredefines.Minus:
						return "-";
					case ButtonPredefines.OK:
						return "OK";
					default:
						return string.Empty;
				}
			}
		}
	}

	public class EditorButtonCollection : CollectionBase
	{
		public event CollectionChangeEventHandler CollectionChanged;

		public EditorButton this[int index] => (EditorButton)List[index];

		public int Add(EditorButton button)
		{
			return List.Add(button);
		}

		public void AddRange(EditorButton[] buttons)
		{
			foreach (EditorButton button in buttons)
			{
				Add(button);
			}
		}

		public void Insert(int index, EditorButton button)
		{
			List.Insert(index, button);
		}

		public void Remove(EditorButton button)
		{
			List.Remove(button);
		}

		public int IndexOf(EditorButton button)
		{
			return List.IndexOf(button);
		}

		public bool Contains(EditorButton button)
		{
			return List.Contains(button);
		}

		public int VisibleCount
		{
			get
			{
				int count = 0;
				foreach (EditorButton button in List)
				{
					if (button.Visible)
					{
						count++;
					}
				}
				return count;
			}
		}

		public void Assign(EditorButtonCollection source)
		{
			Clear();
			foreach (EditorButton button in source)
			{
				Add(button);
			}
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((EditorButton)value).Index = index;
			CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Add, value));
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Remove, value));
		}

		protected override void OnClearComplete()
		{
			CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
		}
	}

	public class ButtonPressedEventArgs : EventArgs
	{
		public ButtonPressedEventArgs(EditorButton button)
		{
			Button = button;
		}

		public EditorButton Button { get; }
	}

	public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

	public class ChangingEventArgs : CancelEventArgs
	{
		public ChangingEventArgs(object oldValue, object newValue)
		{
			OldValue = oldValue;
			NewValue = newValue;
		}

		public ChangingEventArgs(object oldValue, object newValue, bool cancel)
			: base(cancel)
		{
			OldValue = oldValue;
			NewValue = newValue;
		}

		public object OldValue { get; }

		public object NewValue { get; set; }
	}

	public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

	public class ConvertEditValueEventArgs : EventArgs
	{
		public ConvertEditValueEventArgs(object value)
		{
			Value = value;
		}

		public object Value { get; set; }

		public bool Handled { get; set; }
	}

	public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);

	public class CustomDisplayTextEventArgs : EventArgs
	{
		public CustomDisplayTextEventArgs(object value, string displayText)
		{
			Value = value;
			DisplayText = displayText;
		}

		public object Value { get; }

		public string DisplayText { get; set; }
	}

	public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

	public class BeforeShowMenuEventArgs : EventArgs
	{
		public BeforeShowMenuEventArgs(DXPopupMenu menu, Point location)
		{
			Menu = menu;
			Location = location;
		}

		public DXPopupMenu Menu { get; }

		public Point Location { get; set; }

		public bool RestoreMenu { get; set; }
	}

	public delegate void BeforeShowMenuEventHandler(object sender, BeforeShowMenuEventArgs e);

	public class ComboBoxItemCollection : CollectionBase
	{
		public event EventHandler CollectionChanged;

		public object this[int index]
		{
			get { return List[index]; }
			set { List[index] = value; }
		}

		public int Add(object item)
		{
			return List.Add(item);
		}

		public void AddRange(object[] items)
		{
			BeginUpdate();
			foreach (object item in items)
			{
				Add(item);
			}
			EndUpdate();
		}

		public void AddRange(ICollection items)
		{
			BeginUpdate();
			foreach (object item in items)
			{
				Add(item);
			}
			EndUpdate();
		}

		public void Insert(int index, object item)
		{
			List.Insert(index, item);
		}

		public void Remove(object item)
		{
			List.Remove(item);
		}

		public bool Contains(object item)
		{
			return List.Contains(item);
		}

		public int IndexOf(object item)
		{
			return List.IndexOf(item);
		}

		private int m_updateCount;

		public void BeginUpdate()
		{
			m_updateCount++;
		}

		public void EndUpdate()
		{
			if (--m_updateCount <= 0)
			{
				m_updateCount = 0;
				CollectionChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		protected override void OnInsertComplete(int index, object value)
		{
			if (m_updateCount == 0)
			{
				CollectionChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			if (m_updateCount == 0)
			{
				CollectionChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		protected override void OnClearComplete()
		{
			if (m_updateCount == 0)
			{
				CollectionChanged?.Invoke(this, EventArgs.Empty);
			}
		}
	}

	public class ComboBoxItem
	{
		public ComboBoxItem()
		{
		}

		public ComboBoxItem(object value)
		{
			Value = value;
		}

		public object Value { get; set; }

		public override string ToString()
		{
			return Value?.ToString() ?? string.Empty;
		}
	}

	public class ImageComboBoxItem : ComboBoxItem
	{
		public ImageComboBoxItem()
			: this(string.Empty, null, -1)
		{
		}

		public ImageComboBoxItem(object value)
			: this(value?.ToString(), value, -1)
		{
		}

		public ImageComboBoxItem(string description, object value)
			: this(description, value, -1)
		{
		}

		public ImageComboBoxItem(string description, int imageIndex)
			: this(description, null, imageIndex)
		{
		}

		public ImageComboBoxItem(object value, int imageIndex)
			: this(value?.ToString(), value, imageIndex)
		{
		}

		public ImageComboBoxItem(string description, object value, int imageIndex)
		{
			Description = description;
			Value = value;
			ImageIndex = imageIndex;
		}

		public string Description { get; set; }

		public int ImageIndex { get; set; }

		public override string ToString()
		{
			return Description ?? string.Empty;
		}
	}

	public partial class ImageComboBoxItemCollection : ComboBoxItemCollection
	{
		public new ImageComboBoxItem this[int index]
		{
			get { return (ImageComboBoxItem)List[index]; }
			set { List[index] = value; }
		}

		public int Add(ImageComboBoxItem item)
		{
			return base.Add(item);
		}

		public void AddRange(ImageComboBoxItem[] items)
		{
			base.AddRange(items);
		}

		public void AddEnum(Type enumType)
		{
			foreach (object value in Enum.GetValues(enumType))
			{
				Add(new ImageComboBoxItem(value.ToString(), value));
			}
		}

		public ImageComboBoxItem GetItem(object value)
		{
			foreach (object item in List)
			{
				ImageComboBoxItem comboItem = item as ImageComboBoxItem;
				if (comboItem != null && Equals(comboItem.Value, value))
				{
					return comboItem;
				}
			}
			return null;
		}
	}

	public class RadioGroupItem
	{
		public RadioGroupItem()
		{
		}

		public RadioGroupItem(object value, string description)
		{
			Value = value;
			Description = description;
		}

		public object Value { get; set; }

		public string Description { get; set; }

		public bool Enabled { get; set; } = true;

		public object Tag { get; set; }
	}

	public class RadioGroupItemCollection : CollectionBase
	{
		public RadioGroupItem this[int index] => (RadioGroupItem)List[index];

		public int Add(RadioGroupItem item)
		{
			return List.Add(item);
		}

		public void AddRange(RadioGroupItem[] items)
		{
			foreach (RadioGroupItem item in items)
			{
				Add(item);
			}
		}

		public int GetItemIndexByValue(object value)
		{
			for (int i = 0; i < List.Count; i++)
			{
				if (Equals(this[i].Value, value))
				{
					return i;
				}
			}
			return -1;
		}
	}

	public class CheckedListBoxItem
	{
		public CheckedListBoxItem(object value, string description, CheckState checkState)
		{
			Value = value;
			Description = description;
			CheckState = checkState;
		}

		public object Value { get; set; }

		public string Description { get; set; }

		public CheckState CheckState { get; set; }
	}
}

namespace DevExpress.XtraEditors.Mask
{
	public enum MaskType
	{
		None,
		DateTime,
		DateTimeAdvancingCaret,
		Numeric,
		RegEx,
		Regular,
		Simple,
		Custom
	}

	public enum AutoCompleteType
	{
		Default,
		None,
		Strong,
		Optimistic
	}

	public class MaskProperties
	{
		public MaskType MaskType { get; set; }

		public string EditMask { get; set; } = string.Empty;

		public bool UseMaskAsDisplayFormat { get; set; }

		public bool ShowPlaceHolders { get; set; } = true;

		public char PlaceHolder { get; set; } = '_';

		public bool IgnoreMaskBlank { get; set; } = true;

		public bool SaveLiteral { get; set; } = true;

		public AutoCompleteType AutoComplete { get; set; }

		public bool BeepOnError { get; set; }

		public bool IsValid(string text)
		{
			if (MaskType == MaskType.RegEx && !string.IsNullOrEmpty(EditMask))
			{
				return System.Text.RegularExpressions.Regex.IsMatch(text ?? string.Empty, "^(?:" + EditMask + ")$");
			}
			if (MaskType == MaskType.DateTime && !string.IsNullOrEmpty(EditMask) && !string.IsNullOrEmpty(text))
			{
				return DateTime.TryParseExact(text, EditMask, System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out DateTime _);
			}
			return true;
		}
	}
}
