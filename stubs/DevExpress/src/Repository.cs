// Stand-in for DevExpress.XtraEditors.Repository: editor settings objects that create and configure the editors
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Registrator;

namespace DevExpress.XtraEditors.Repository
{
	public partial class RepositoryItem : Component, ISupportInitialize
	{
		private int m_updateCount;
		private bool m_changedInUpdate;

		public RepositoryItem()
		{
			Appearance = new AppearanceObject();
			AppearanceDisabled = new AppearanceObject();
			AppearanceFocused = new AppearanceObject();
			AppearanceReadOnly = new AppearanceObject();
			LookAndFeel = new UserLookAndFeel(this);
			DisplayFormat = new FormatInfo();
			EditFormat = new FormatInfo();
		}

		public event EventHandler PropertiesChanged;

		public event EventHandler EditValueChanged;

		public event ChangingEventHandler EditValueChanging;

		public event ConvertEditValueEventHandler FormatEditValue;

		public event ConvertEditValueEventHandler ParseEditValue;

		public event CustomDisplayTextEventHandler CustomDisplayText;

		public event EventHandler Click;

		public event EventHandler DoubleClick;

		public event KeyEventHandler KeyDown;

		public event KeyPressEventHandler KeyPress;

		public event System.ComponentModel.CancelEventHandler Validating;

		public virtual string EditorTypeName => "BaseEdit";

		public AppearanceObject Appearance { get; }

		public AppearanceObject AppearanceDisabled { get; }

		public AppearanceObject AppearanceFocused { get; }

		public AppearanceObject AppearanceReadOnly { get; }

		public UserLookAndFeel LookAndFeel { get; }

		public FormatInfo DisplayFormat { get; }

		public FormatInfo EditFormat { get; }

		public bool AutoHeight { get; set; } = true;

		public bool ReadOnly { get; set; }

		public bool Enabled { get; set; } = true;

		public bool AllowFocused { get; set; } = true;

		public string Name { get; set; }

		public object Tag { get; set; }

		public string NullText { get; set; } = string.Empty;

		public DefaultBoolean AllowNullInput { get; set; }

		public BorderStyles BorderStyle { get; set; }

		public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }

		public int EditValueChangedDelay { get; set; }

		public ContextMenuStrip ContextMenuStrip { get; set; }

		public BaseEdit OwnerEdit { get; internal set; }

		public bool IsLockUpdate => m_updateCount > 0;

		public virtual BaseEdit CreateEditor()
		{
			EditorClassInfo info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
			BaseEdit editor = info != null ? info.CreateEditor() : new BaseEdit();
			return editor;
		}

		public virtual void Assign(RepositoryItem item)
		{
			if (item == null)
			{
				return;
			}
			BeginUpdate();
			try
			{
				Appearance.Assign(item.Appearance);
				AutoHeight = item.AutoHeight;
				ReadOnly = item.ReadOnly;
				Enabled = item.Enabled;
				NullText = item.NullText;
				AllowNullInput = item.AllowNullInput;
				BorderStyle = item.BorderStyle;
				Name = item.Name;
				Tag = item.Tag;
				DisplayFormat.FormatType = item.DisplayFormat.FormatType;
				DisplayFormat.FormatString = item.DisplayFormat.FormatString;
				EditFormat.FormatType = item.EditFormat.FormatType;
				EditFormat.FormatString = item.EditFormat.FormatString;
				Events.AddHandlers(item.Events);
			}
			finally
			{
				EndUpdate();
			}
		}

		public virtual string GetDisplayText(FormatInfo format, object editValue)
		{
			string text;
			if (editValue == null || editValue is DBNull)
			{
				text = NullText;
			}
			else
			{
				ConvertEditValueEventArgs args = new ConvertEditValueEventArgs(editValue);
				FormatEditValue?.Invoke(this, args);
				text = (format ?? DisplayFormat).GetDisplayText(args.Value);
			}
			if (CustomDisplayText != null)
			{
				CustomDisplayTextEventArgs args = new CustomDisplayTextEventArgs(editValue, text);
				CustomDisplayText(this, args);
				text = args.DisplayText;
			}
			return text;
		}

		public string GetDisplayText(object editValue)
		{
			return GetDisplayText(DisplayFormat, editValue);
		}

		public void BeginUpdate()
		{
			m_updateCount++;
		}

		public void EndUpdate()
		{
			if (--m_updateCount <= 0)
			{
				m_updateCount = 0;
				if (m_changedInUpdate)
				{
					m_changedInUpdate = false;
					OnPropertiesChanged();
				}
			}
		}

		public void CancelUpdate()
		{
			if (m_updateCount > 0)
			{
				m_updateCount--;
			}
		}

		public virtual void BeginInit()
		{
			BeginUpdate();
		}

		public virtual void EndInit()
		{
			EndUpdate();
		}

		protected virtual void OnPropertiesChanged()
		{
			if (m_updateCount > 0)
			{
				m_changedInUpdate = true;
				return;
			}
			PropertiesChanged?.Invoke(this, EventArgs.Empty);
			OwnerEdit?.OnRepositoryItemChanged();
		}

		protected void RaisePropertiesChanged(EventArgs e)
		{
			OnPropertiesChanged();
		}

		internal void RaiseEditValueChanging(ChangingEventArgs e)
		{
			EditValueChanging?.Invoke(OwnerEdit, e);
		}

		internal void RaiseEditValueChanged(EventArgs e)
		{
			EditValueChanged?.Invoke(OwnerEdit, e);
		}

		internal object RaiseParseEditValue(object value)
		{
			if (ParseEditValue == null)
			{
				return value;
			}
			ConvertEditValueEventArgs args = new ConvertEditValueEventArgs(value);
			ParseEditValue(OwnerEdit, args);
			return args.Value;
		}

		internal void RaiseClick(EventArgs e)
		{
			Click?.Invoke(OwnerEdit, e);
		}

		internal void RaiseDoubleClick(EventArgs e)
		{
			DoubleClick?.Invoke(OwnerEdit, e);
		}

		internal void RaiseKeyDown(KeyEventArgs e)
		{
			KeyDown?.Invoke(OwnerEdit, e);
		}

		internal void RaiseKeyPress(KeyPressEventArgs e)
		{
			KeyPress?.Invoke(OwnerEdit, e);
		}

		internal void RaiseValidating(System.ComponentModel.CancelEventArgs e)
		{
			Validating?.Invoke(OwnerEdit, e);
		}
	}

	public partial class RepositoryItemTextEdit : RepositoryItem
	{
		private TextEditStyles m_textEditStyle;
		private int m_maxLength;
		private char m_passwordChar;

		public RepositoryItemTextEdit()
		{
			Mask = new MaskProperties();
		}

		public event BeforeShowMenuEventHandler BeforeShowMenu;

		public override string EditorTypeName => "TextEdit";

		public MaskProperties Mask { get; }

		public virtual TextEditStyles TextEditStyle
		{
			get { return m_textEditStyle; }
			set { m_textEditStyle = value; OnPropertiesChanged(); }
		}

		public int MaxLength
		{
			get { return m_maxLength; }
			set { m_maxLength = value; OnPropertiesChanged(); }
		}

		public char PasswordChar
		{
			get { return m_passwordChar; }
			set { m_passwordChar = value; OnPropertiesChanged(); }
		}

		public bool UseSystemPasswordChar { get; set; }

		public CharacterCasing CharacterCasing { get; set; }

		public bool HideSelection { get; set; }

		public string NullValuePrompt { get; set; }

		public bool NullValuePromptShowForEmptyValue { get; set; }

		public bool ValidateOnEnterKey { get; set; }

		public bool AllowMouseWheel { get; set; } = true;

		public bool ShowNullValuePromptWhenFocused { get; set; }

		public override void Assign(RepositoryItem item)
		{
			base.Assign(item);
			RepositoryItemTextEdit source = item as RepositoryItemTextEdit;
			if (source != null)
			{
				m_textEditStyle = source.TextEditStyle;
				m_maxLength = source.MaxLength;
				m_passwordChar = source.PasswordChar;
				UseSystemPasswordChar = source.UseSystemPasswordChar;
				CharacterCasing = source.CharacterCasing;
				NullValuePrompt = source.NullValuePrompt;
				Mask.MaskType = source.Mask.MaskType;
				Mask.EditMask = source.Mask.EditMask;
				Mask.UseMaskAsDisplayFormat = source.Mask.UseMaskAsDisplayFormat;
			}
		}

		internal bool RaiseBeforeShowMenu(BeforeShowMenuEventArgs e)
		{
			BeforeShowMenu?.Invoke(OwnerEdit, e);
			return BeforeShowMenu != null;
		}
	}

	public partial class RepositoryItemButtonEdit : RepositoryItemTextEdit
	{
		public RepositoryItemButtonEdit()
		{
			Buttons = new EditorButtonCollection();
			Buttons.Add(new EditorButton());
			Buttons.CollectionChanged += delegate { OnPropertiesChanged(); };
		}

		public event ButtonPressedEventHandler ButtonClick;

		public event ButtonPressedEventHandler ButtonPressed;

		public override string EditorTypeName => "ButtonEdit";

		public EditorButtonCollection Buttons { get; }

		public BorderStyles ButtonsStyle { get; set; }

		public override void Assign(RepositoryItem item)
		{
			base.Assign(item);
			RepositoryItemButtonEdit source = item as RepositoryItemButtonEdit;
			if (source != null && source != this)
			{
				Buttons.Assign(source.Buttons);
				ButtonsStyle = source.ButtonsStyle;
			}
		}

		internal void RaiseButtonClick(ButtonPressedEventArgs e)
		{
			ButtonPressed?.Invoke(OwnerEdit, e);
			ButtonClick?.Invoke(OwnerEdit, e);
		}
	}

	public class RepositoryItemPopupBase : RepositoryItemButtonEdit
	{
		public RepositoryItemPopupBase()
		{
			Buttons[0].Kind = ButtonPredefines.Combo;
		}

		public event EventHandler Popup;

		public event EventHandler Closed;

		public ShowDropDown ShowDropDown { get; set; }

		public bool ShowPopupShadow { get; set; }

		public int DropDownRows { get; set; } = 7;

		internal void RaisePopup()
		{
			Popup?.Invoke(OwnerEdit, EventArgs.Empty);
		}

		internal void RaiseClosed()
		{
			Closed?.Invoke(OwnerEdit, EventArgs.Empty);
		}
	}

	public class RepositoryItemComboBox : RepositoryItemPopupBase
	{
		public RepositoryItemComboBox()
		{
			Items = CreateItemCollection();
			Items.CollectionChanged += delegate { OnPropertiesChanged(); };
		}

		public event EventHandler SelectedIndexChanged;

		public event EventHandler SelectedValueChanged;

		public override string EditorTypeName => "ComboBoxEdit";

		public ComboBoxItemCollection Items { get; }

		public bool Sorted { get; set; }

		public bool AutoComplete { get; set; } = true;

		public bool CycleOnDblClick { get; set; } = true;

		public bool UseCtrlScroll { get; set; }

		protected virtual ComboBoxItemCollection CreateItemCollection()
		{
			return new ComboBoxItemCollection();
		}

		public override void Assign(RepositoryItem item)
		{
			base.Assign(item);
			RepositoryItemComboBox source = item as RepositoryItemComboBox;
			if (source != null && source != this)
			{
				Items.Clear();
				Items.AddRange(source.Items);
				Sorted = source.Sorted;
			}
		}

		internal void RaiseSelectedIndexChanged()
		{
			SelectedIndexChanged?.Invoke(OwnerEdit, EventArgs.Empty);
			SelectedValueChanged?.Invoke(OwnerEdit, EventArgs.Empty);
		}
	}

	public class RepositoryItemMRUEdit : RepositoryItemComboBox
	{
		public override string EditorTypeName => "MRUEdit";

		public int MaxItemCount { get; set; } = 10;

		public bool AllowRemoveMRUItems { get; set; } = true;
	}

	public partial class RepositoryItemImageComboBox : RepositoryItemComboBox
	{
		public override string EditorTypeName => "ImageComboBoxEdit";

		public new ImageComboBoxItemCollection Items => (ImageComboBoxItemCollection)base.Items;

		public object SmallImages { get; set; }

		public object LargeImages { get; set; }

		public HorzAlignment GlyphAlignment { get; set; }

		protected override ComboBoxItemCollection CreateItemCollection()
		{
			return new ImageComboBoxItemCollection();
		}

		public override string GetDisplayText(FormatInfo format, object editValue)
		{
			ImageComboBoxItem item = Items.GetItem(editValue);
			if (item != null)
			{
				return item.Description;
			}
			return base.GetDisplayText(format, editValue);
		}
	}

	public partial class RepositoryItemCheckEdit : RepositoryItem
	{
		public bool AutoWidth { get; set; }

		private string m_caption = string.Empty;
		private CheckStyles m_checkStyle;

		public event EventHandler CheckedChanged;

		public event EventHandler CheckStateChanged;

		public override string EditorTypeName => "CheckEdit";

		public string Caption
		{
			get { return m_caption; }
			set { m_caption = value ?? string.Empty; OnPropertiesChanged(); }
		}

		public CheckStyles CheckStyle
		{
			get { return m_checkStyle; }
			set { m_checkStyle = value; OnPropertiesChanged(); }
		}

		public int RadioGroupIndex { get; set; } = -1;

		public bool AllowGrayed { get; set; }

		public HorzAlignment GlyphAlignment { get; set; }

		public HorzAlignment GlyphVAlignment { get; set; }

		public object ValueChecked { get; set; } = true;

		public object ValueUnchecked { get; set; } = false;

		public object ValueGrayed { get; set; }

		public bool FullFocusRect { get; set; }

		public override void Assign(RepositoryItem item)
		{
			base.Assign(item);
			RepositoryItemCheckEdit source = item as RepositoryItemCheckEdit;
			if (source != null)
			{
				m_caption = source.Caption;
				m_checkStyle = source.CheckStyle;
				RadioGroupIndex = source.RadioGroupIndex;
				AllowGrayed = source.AllowGrayed;
				GlyphAlignment = source.GlyphAlignment;
				ValueChecked = source.ValueChecked;
				ValueUnchecked = source.ValueUnchecked;
				ValueGrayed = source.ValueGrayed;
			}
		}

		public override string GetDisplayText(FormatInfo format, object editValue)
		{
			if (Equals(editValue, ValueChecked))
			{
				return bool.TrueString;
			}
			if (Equals(editValue, ValueUnchecked))
			{
				return bool.FalseString;
			}
			return base.GetDisplayText(format, editValue);
		}

		internal void RaiseCheckedChanged()
		{
			CheckedChanged?.Invoke(OwnerEdit, EventArgs.Empty);
			CheckStateChanged?.Invoke(OwnerEdit, EventArgs.Empty);
		}
	}

	public class RepositoryItemMemoEdit : RepositoryItemTextEdit
	{
		public override string EditorTypeName => "MemoEdit";

		public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;

		public bool WordWrap { get; set; } = true;

		public bool AcceptsReturn { get; set; } = true;

		public bool AcceptsTab { get; set; }

		public int LinesCount { get; set; }
	}

	public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
	{
		public RepositoryItemSpinEdit()
		{
			Buttons[0].Kind = ButtonPredefines.SpinUp;
		}

		public override string EditorTypeName => "SpinEdit";

		public decimal MinValue { get; set; }

		public decimal MaxValue { get; set; } = 100;

		public decimal Increment { get; set; } = 1;

		public bool IsFloatValue { get; set; } = true;

		public override void Assign(RepositoryItem item)
		{
			base.Assign(item);
			RepositoryItemSpinEdit source = item as RepositoryItemSpinEdit;
			if (source != null)
			{
				MinValue = source.MinValue;
				MaxValue = source.MaxValue;
				Increment = source.Increment;
				IsFloatValue = source.IsFloatValue;
			}
		}
	}

	public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
	{
		public RepositoryItemTimeEdit()
		{
			Buttons[0].Kind = ButtonPredefines.SpinUp;
			Mask.MaskType = MaskType.DateTime;
			Mask.EditMask = "T";
		}

		public override string EditorTypeName => "TimeEdit";
	}

	public partial class RepositoryItemPictureEdit : RepositoryItem
	{
		public override string EditorTypeName => "PictureEdit";

		public PictureSizeMode SizeMode { get; set; }

		public HorzAlignment PictureAlignment { get; set; }

		public bool ShowMenu { get; set; } = true;

		public object NullImage { get; set; }

		public bool ShowZoomSubMenu { get; set; }

		public DefaultBoolean ShowEditMenuItem { get; set; }

		public override string GetDisplayText(FormatInfo format, object editValue)
		{
			return string.Empty;
		}
	}

	public class RepositoryItemProgressBar : RepositoryItem
	{
		public override string EditorTypeName => "ProgressBarControl";

		public int Minimum { get; set; }

		public int Maximum { get; set; } = 100;

		public int Step { get; set; } = 10;

		public bool ShowTitle { get; set; }

		public bool PercentView { get; set; } = true;

		public Color StartColor { get; set; }

		public Color EndColor { get; set; }
	}

	public class RepositoryItemMarqueeProgressBar : RepositoryItem
	{
		public override string EditorTypeName => "MarqueeProgressBarControl";

		public bool Stopped { get; set; }

		public int MarqueeAnimationSpeed { get; set; } = 100;

		public bool ShowTitle { get; set; }

		public Color StartColor { get; set; }

		public Color EndColor { get; set; }
	}

	public class RepositoryItemRadioGroup : RepositoryItem
	{
		public event EventHandler SelectedIndexChanged;

		public override string EditorTypeName => "RadioGroup";

		public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();

		public int Columns { get; set; }

		internal void RaiseSelectedIndexChanged()
		{
			SelectedIndexChanged?.Invoke(OwnerEdit, EventArgs.Empty);
		}
	}

	public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
	{
		public override string EditorTypeName => "HyperLinkEdit";

		public string Caption { get; set; }

		public bool SingleClick { get; set; }
	}

	public partial class RepositoryItemDateEdit : RepositoryItemPopupBase
	{
		public override string EditorTypeName => "DateEdit";

		public DateTime MinValue { get; set; } = DateTime.MinValue;

		public DateTime MaxValue { get; set; } = DateTime.MaxValue;
	}

	public class RepositoryItemCollection : CollectionBase
	{
		public RepositoryItem this[int index] => (RepositoryItem)List[index];

		public int Add(RepositoryItem item)
		{
			if (List.Contains(item))
			{
				return List.IndexOf(item);
			}
			return List.Add(item);
		}

		public void AddRange(RepositoryItem[] items)
		{
			foreach (RepositoryItem item in items)
			{
				Add(item);
			}
		}

		public void Remove(RepositoryItem item)
		{
			List.Remove(item);
		}

		public bool Contains(RepositoryItem item)
		{
			return List.Contains(item);
		}
	}

	public class PersistentRepository : Component
	{
		public PersistentRepository()
		{
		}

		public PersistentRepository(IContainer container)
		{
			container?.Add(this);
		}

		public RepositoryItemCollection Items { get; } = new RepositoryItemCollection();
	}
}
