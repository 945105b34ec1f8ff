// Stand-in for Nevron UI WinForm controls: each derives from the matching Windows Forms control and keeps the palette as plain values
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nevron.GraphicsCore;

namespace Nevron.UI.WinForm.Controls
{
	public class NForm : Form
	{
		public NForm()
		{
			Palette.Copy(NUIManager.Palette);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NPalette Palette { get; } = new NPalette();

		public bool Sizable
		{
			get
			{
				return FormBorderStyle == FormBorderStyle.Sizable || FormBorderStyle == FormBorderStyle.SizableToolWindow;
			}
			set
			{
				FormBorderStyle = value ? FormBorderStyle.Sizable : FormBorderStyle.FixedDialog;
			}
		}

		public bool UseCustomFrame { get; set; }

		public NFrameAppearance FrameAppearance { get; set; }

		public bool SystemMenu
		{
			get
			{
				return ControlBox;
			}
			set
			{
				ControlBox = value;
			}
		}

		public bool ShowCaptionImage
		{
			get
			{
				return ShowIcon;
			}
			set
			{
				ShowIcon = value;
			}
		}

		public virtual void ApplyPalette(NPalette palette)
		{
			if (palette != null && palette != Palette)
			{
				Palette.Copy(palette);
			}
			Invalidate(true);
		}
	}

	public class NButtonProperties
	{
		public int BorderOffset { get; set; }

		public bool ShowFocusRect { get; set; } = true;
	}

	public class NButton : Button
	{
		public NButtonProperties ButtonProperties { get; } = new NButtonProperties();

		public NBorder Border { get; } = new NBorder();

		public NPalette Palette { get; } = new NPalette();

		public PaletteInheritance PaletteInheritance { get; set; } = PaletteInheritance.All;

		public bool Transparent { get; set; }

		public bool TransparentBackground { get; set; }
	}

	[Flags]
	public enum PaletteInheritance
	{
		None = 0,
		Appearance = 1,
		All = 0xFFFF
	}

	public class NTextBox : TextBox
	{
		public PaletteInheritance PaletteInheritance { get; set; } = PaletteInheritance.All;

		public NBorder Border { get; } = new NBorder();

		public string ErrorMessage { get; set; } = string.Empty;

		public bool DisplayErrorMessage { get; set; }

		public NPalette Palette { get; } = new NPalette();

		public bool Transparent { get; set; }
	}

	public class NRichTextBox : RichTextBox
	{
		public NPalette Palette { get; } = new NPalette();
	}

	public class NCheckBox : CheckBox
	{
		public bool EnableSkinning { get; set; } = true;

		public NButtonProperties ButtonProperties { get; } = new NButtonProperties();

		public NPalette Palette { get; } = new NPalette();

		public bool Transparent { get; set; }

		public bool TransparentBackground { get; set; }
	}

	public class NRadioButton : RadioButton
	{
		public NButtonProperties ButtonProperties { get; } = new NButtonProperties();

		public NPalette Palette { get; } = new NPalette();

		public bool Transparent { get; set; }

		public bool TransparentBackground { get; set; }
	}

	public class NNumericUpDown : NumericUpDown
	{
		public NPalette Palette { get; } = new NPalette();
	}

	public partial class NDataGridView : DataGridView
	{
		public NPalette Palette { get; } = new NPalette();
	}

	public class NSplitter : Splitter
	{
		public Orientation Orientation => Dock == DockStyle.Top || Dock == DockStyle.Bottom ? Orientation.Horizontal : Orientation.Vertical;

		public NPalette Palette { get; } = new NPalette();
	}

	public class NVScrollBar : VScrollBar
	{
		private int m_lastValue;

		public new event ScrollBarEventHandler ValueChanged;

		protected override void OnValueChanged(EventArgs e)
		{
			base.OnValueChanged(e);
			ValueChanged?.Invoke(this, new ScrollBarEventArgs(this, m_lastValue, Value));
			m_lastValue = Value;
		}
	}

	public class NHScrollBar : HScrollBar
	{
		private int m_lastValue;

		public new event ScrollBarEventHandler ValueChanged;

		protected override void OnValueChanged(EventArgs e)
		{
			base.OnValueChanged(e);
			ValueChanged?.Invoke(this, new ScrollBarEventArgs(this, m_lastValue, Value));
			m_lastValue = Value;
		}
	}

	public class NProgressBarProperties
	{
		private readonly ProgressBar m_owner;

		internal NProgressBarProperties(ProgressBar owner)
		{
			m_owner = owner;
		}

		public int Minimum
		{
			get
			{
				return m_owner.Minimum;
			}
			set
			{
				m_owner.Minimum = value;
			}
		}

		public int Maximum
		{
			get
			{
				return m_owner.Maximum;
			}
			set
			{
				m_owner.Maximum = value;
			}
		}

		public int Value
		{
			get
			{
				return m_owner.Value;
			}
			set
			{
				m_owner.Value = value;
			}
		}

		public int Step
		{
			get
			{
				return m_owner.Step;
			}
			set
			{
				m_owner.Step = value;
			}
		}

		public bool ShowText { get; set; }

		public string TextFormat { get; set; }
	}

	public class NProgressBar : ProgressBar
	{
		public NProgressBar()
		{
			Properties = new NProgressBarProperties(this);
		}

		public NProgressBarProperties Properties { get; }

		public NBorder Border { get; } = new NBorder();

		public NPalette Palette { get; } = new NPalette();
	}

	public class NWaitingBarProperties
	{
		public string Text { get; set; } = string.Empty;

		public int WaitSize { get; set; }
	}

	public class NWaitingBar : ProgressBar
	{
		public NWaitingBarProperties Properties { get; } = new NWaitingBarProperties();

		public PaletteInheritance PaletteInheritance { get; set; } = PaletteInheritance.All;

		public void ApplyPalette(NPalette palette)
		{
			if (palette != null && palette != Palette)
			{
				Palette.Copy(palette);
			}
			Invalidate();
		}

		public NWaitingBar()
		{
			Style = ProgressBarStyle.Marquee;
		}

		public void BeginWait()
		{
			Running = true;
		}

		public void EndWait()
		{
			Running = false;
		}

		public NPalette Palette { get; } = new NPalette();

		public bool Running
		{
			get
			{
				return Style == ProgressBarStyle.Marquee && MarqueeAnimationSpeed > 0;
			}
			set
			{
				MarqueeAnimationSpeed = value ? 100 : 0;
			}
		}

		public void Start()
		{
			Running = true;
		}

		public void Stop()
		{
			Running = false;
		}
	}

	public class NBorder
	{
		public BorderStyle3D Style { get; set; }

		public Color Color { get; set; }
	}

	public class NUIPanel : Panel
	{
		public NBorder Border { get; } = new NBorder();

		public bool UseCustomScrollBars { get; set; }

		public NPalette Palette { get; } = new NPalette();
	}

	public class NGroupBox : GroupBox
	{
		public NPalette Palette { get; } = new NPalette();

		public Image Image { get; set; }

		public ImageList ImageList { get; set; }

		public int ImageIndex { get; set; } = -1;

		protected virtual Image GetImage()
		{
			if (Image != null)
			{
				return Image;
			}
			if (ImageList != null && ImageIndex >= 0 && ImageIndex < ImageList.Images.Count)
			{
				return ImageList.Images[ImageIndex];
			}
			return null;
		}

		protected virtual Rectangle GetImageRect()
		{
			Image image = GetImage();
			return image != null ? new Rectangle(6, 0, image.Width, image.Height) : new Rectangle(6, 0, 16, 16);
		}

		protected virtual void DrawImage(Graphics g)
		{
			Image image = GetImage();
			if (image != null)
			{
				g.DrawImage(image, GetImageRect());
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			DrawImage(e.Graphics);
		}
	}

	public class NColorButton : Button
	{
		private Color m_color = Color.Black;

		public NPalette Palette { get; } = new NPalette();

		public Color Color
		{
			get
			{
				return m_color;
			}
			set
			{
				if (m_color != value)
				{
					m_color = value;
					BackColor = value;
					OnColorChanged(EventArgs.Empty);
				}
			}
		}

		public event EventHandler ColorChanged;

		protected virtual void OnColorChanged(EventArgs e)
		{
			ColorChanged?.Invoke(this, e);
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			using ColorDialog colorDialog = new ColorDialog
			{
				Color = Color
			};
			if (colorDialog.ShowDialog(this) == DialogResult.OK)
			{
				Color = colorDialog.Color;
			}
		}
	}

	public class NFolderLookup : TextBox
	{
		public NPalette Palette { get; } = new NPalette();

		public string Description { get; set; }

		public NBorder Border { get; } = new NBorder();

		public Environment.SpecialFolder RootFolder { get; set; } = Environment.SpecialFolder.Desktop;

		public bool ShowNewFolderButton { get; set; } = true;

		public void Browse()
		{
			using FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog
			{
				SelectedPath = Text,
				Description = Description ?? string.Empty,
				RootFolder = RootFolder,
				ShowNewFolderButton = ShowNewFolderButton
			};
			if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
			{
				Text = folderBrowserDialog.SelectedPath;
			}
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			Browse();
		}
	}

	public class NListBoxItem : NLightUIItem
	{
		public NListBoxItem()
		{
		}

		public NListBoxItem(object text)
		{
			Text = text?.ToString();
		}

		public NListBoxItem(int imageIndex, object text)
			: this(text)
		{
			ImageIndex = imageIndex;
		}

		public NListBoxItem(string text, int imageIndex, bool isChecked, int level, Size size)
		{
			Text = text;
			ImageIndex = imageIndex;
			Checked = isChecked;
			Level = level;
			Size = size;
		}

		public bool Checked { get; set; }

		internal NListBoxItemCollection Collection { get; set; }

		public int Index => Collection != null ? Collection.IndexOf(this) : -1;

		public int Level { get; set; }

		public Size Size { get; set; }
	}

	public class NListBoxItemCollection : IList
	{
		private readonly IList m_items;

		internal NListBoxItemCollection(IList items)
		{
			m_items = items;
		}

		public NListBoxItem this[int index]
		{
			get
			{
				return m_items[index] as NListBoxItem;
			}
			set
			{
				m_items[index] = Own(value);
			}
		}

		public NListBoxItem this[string text] => m_items.OfType<NListBoxItem>().FirstOrDefault(i => i.Text == text);

		public void SetIndex(int index, int newIndex)
		{
			object item = m_items[index];
			m_items.RemoveAt(index);
			m_items.Insert(Math.Min(Math.Max(newIndex, 0), m_items.Count), item);
		}

		object IList.this[int index]
		{
			get
			{
				return m_items[index];
			}
			set
			{
				m_items[index] = value;
			}
		}

		public int Count => m_items.Count;

		public bool IsReadOnly => false;

		public bool IsFixedSize => false;

		object ICollection.SyncRoot => m_items.SyncRoot;

		bool ICollection.IsSynchronized => false;

		private object Own(object item)
		{
			if (item is NListBoxItem listBoxItem)
			{
				listBoxItem.Collection = this;
			}
			return item;
		}

		public int Add(object item)
		{
			return m_items.Add(Own(item));
		}

		public void AddRange(object[] items)
		{
			foreach (object item in items)
			{
				m_items.Add(Own(item));
			}
		}

		public void Insert(int index, object item)
		{
			m_items.Insert(index, Own(item));
		}

		public void Remove(object item)
		{
			m_items.Remove(item);
		}

		public void RemoveAt(int index)
		{
			m_items.RemoveAt(index);
		}

		public void Clear()
		{
			m_items.Clear();
		}

		public bool Contains(object item)
		{
			return m_items.Contains(item);
		}

		public int IndexOf(object item)
		{
			return m_items.IndexOf(item);
		}

		public void CopyTo(Array array, int index)
		{
			m_items.CopyTo(array, index);
		}

		public IEnumerator GetEnumerator()
		{
			return m_items.GetEnumerator();
		}
	}

	public class NListBoxProperties
	{
		public bool ColumnOnLeft { get; set; } = true;

		public int ColumnWidth { get; set; }

		public ImageList ImageList { get; set; }

		public bool CheckBoxes { get; set; }

		public bool Sorted { get; set; }

		public bool ScrollAlwaysVisible { get; set; }

		public string CheckBoxDataMember { get; set; }

		public object DataSource { get; set; }

		public string DisplayMember { get; set; }
	}

	public class NListBoxItemRenderer
	{
		public StringFormat StringFormat { get; } = new StringFormat(StringFormat.GenericDefault);
	}

	public class NComboBox : ComboBox
	{
		public NComboBox()
		{
			Items = new NListBoxItemCollection(base.Items);
		}

		public new NListBoxItemCollection Items { get; }

		public NListBoxProperties ListProperties { get; } = new NListBoxProperties();

		public NPalette Palette { get; } = new NPalette();

		public PaletteInheritance PaletteInheritance { get; set; } = PaletteInheritance.All;

		public void ApplyPalette(NPalette palette)
		{
			if (palette != null && palette != Palette)
			{
				Palette.Copy(palette);
			}
			Invalidate();
		}

		public NListBoxItemRenderer Renderer { get; } = new NListBoxItemRenderer();

		public ComboBox EditControl => this;

		public int DropDownItems
		{
			get
			{
				return MaxDropDownItems;
			}
			set
			{
				MaxDropDownItems = value;
			}
		}

		public event EventHandler BeforeDrop;

		public event EventHandler CloseDrop;

		protected override void OnDropDown(EventArgs e)
		{
			BeforeDrop?.Invoke(this, e);
			base.OnDropDown(e);
		}

		protected override void OnDropDownClosed(EventArgs e)
		{
			base.OnDropDownClosed(e);
			CloseDrop?.Invoke(this, e);
		}

		public bool Editable
		{
			get
			{
				return DropDownStyle != ComboBoxStyle.DropDownList;
			}
			set
			{
				DropDownStyle = value ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
			}
		}

		public ImageList ImageList
		{
			get
			{
				return ListProperties.ImageList;
			}
			set
			{
				ListProperties.ImageList = value;
			}
		}

		public void FillFromEnum(Type enumType)
		{
			Items.Clear();
			foreach (object value in Enum.GetValues(enumType))
			{
				Items.Add(value);
			}
		}
	}
}
