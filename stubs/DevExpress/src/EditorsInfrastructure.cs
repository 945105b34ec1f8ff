// Stand-in for DevExpress.XtraEditors.Registrator, .Drawing, .ViewInfo, .DXErrorProvider and DevExpress.LookAndFeel: editor registry, plain view info and painter holders, error provider
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Registrator
{
	[AttributeUsage(AttributeTargets.Class)]
	public class UserRepositoryItemAttribute : Attribute
	{
		public UserRepositoryItemAttribute(string registerMethodName)
		{
			RegisterMethodName = registerMethodName;
		}

		public string RegisterMethodName { get; }
	}

	public class EditorClassInfo
	{
		public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible)
			: this(name, editorType, propertiesType, viewInfoType, painter, designTimeVisible, null)
		{
		}

		public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible, Image image)
		{
			Name = name;
			EditorType = editorType;
			PropertiesType = propertiesType;
			ViewInfoType = viewInfoType;
			Painter = painter;
			DesignTimeVisible = designTimeVisible;
			Image = image;
		}

		public string Name { get; }

		public Type EditorType { get; }

		public Type PropertiesType { get; }

		public Type ViewInfoType { get; }

		public BaseEditPainter Painter { get; }

		public bool DesignTimeVisible { get; }

		public Image Image { get; }

		public BaseEdit CreateEditor()
		{
			return (BaseEdit)Activator.CreateInstance(EditorType);
		}

		public RepositoryItem CreateRepositoryItem()
		{
			return (RepositoryItem)Activator.CreateInstance(PropertiesType);
		}

		public BaseEditViewInfo CreateViewInfo(RepositoryItem item)
		{
			return (BaseEditViewInfo)Activator.CreateInstance(ViewInfoType, item);
		}
	}

	public class EditorClassInfoCollection : CollectionBase
	{
		public EditorClassInfo this[string name]
		{
			get
			{
				foreach (EditorClassInfo info in List)
				{
					if (info.Name == name)
					{
						return info;
					}
				}
				return null;
			}
		}

		public EditorClassInfo this[int index] => (EditorClassInfo)List[index];

		public int Add(EditorClassInfo info)
		{
			for (int i = 0; i < List.Count; i++)
			{
				if (((EditorClassInfo)List[i]).Name == info.Name)
				{
					List[i] = info;
					return i;
				}
			}
			return List.Add(info);
		}

		public bool Contains(string name)
		{
			return this[name] != null;
		}
	}

	public class EditorRegistrationInfo
	{
		private static EditorRegistrationInfo s_default;

		public static EditorRegistrationInfo Default
		{
			get
			{
				if (s_default == null)
				{
					s_default = new EditorRegistrationInfo();
					s_default.RegisterStandardEditors();
				}
				return s_default;
			}
		}

		public EditorClassInfoCollection Editors { get; } = new EditorClassInfoCollection();

		private void RegisterStandardEditors()
		{
			Editors.Add(new EditorClassInfo("BaseEdit", typeof(BaseEdit), typeof(RepositoryItem), typeof(BaseEditViewInfo), new BaseEditPainter(), false));
			Editors.Add(new EditorClassInfo("TextEdit", typeof(TextEdit), typeof(RepositoryItemTextEdit), typeof(TextEditViewInfo), new TextEditPainter(), true));
			Editors.Add(new EditorClassInfo("ButtonEdit", typeof(ButtonEdit), typeof(RepositoryItemButtonEdit), typeof(ButtonEditViewInfo), new ButtonEditPainter(), true));
			Editors.Add(new EditorClassInfo("ComboBoxEdit", typeof(ComboBoxEdit), typeof(RepositoryItemComboBox), typeof(ButtonEditViewInfo), new ButtonEditPainter(), true));
			Editors.Add(new EditorClassInfo("MRUEdit", typeof(MRUEdit), typeof(RepositoryItemMRUEdit), typeof(ButtonEditViewInfo), new ButtonEditPainter(), true));
			Editors.Add(new EditorClassInfo("ImageComboBoxEdit", typeof(ImageComboBoxEdit), typeof(RepositoryItemImageComboBox), typeof(ButtonEditViewInfo), new ButtonEditPainter(), true));
			Editors.Add(new EditorClassInfo("MemoEdit", typeof(MemoEdit), typeof(RepositoryItemMemoEdit), typeof(TextEditViewInfo), new TextEditPainter(), true));
			Editors.Add(new EditorClassInfo("SpinEdit", typeof(SpinEdit), typeof(RepositoryItemSpinEdit), typeof(ButtonEditViewInfo), new ButtonEditPainter(), true));
			Editors.Add(new EditorClassInfo("TimeEdit", typeof(TimeEdit), typeof(RepositoryItemTimeEdit), typeof(ButtonEditViewInfo), new ButtonEditPainter(), true));
			Editors.Add(new EditorClassInfo("CheckEdit", typeof(CheckEdit), typeof(RepositoryItemCheckEdit), typeof(BaseEditViewInfo), new BaseEditPainter(), true));
			Editors.Add(new EditorClassInfo("PictureEdit", typeof(PictureEdit), typeof(RepositoryItemPictureEdit), typeof(BaseEditViewInfo), new BaseEditPainter(), true));
			Editors.Add(new EditorClassInfo("RadioGroup", typeof(RadioGroup), typeof(RepositoryItemRadioGroup), typeof(BaseEditViewInfo), new BaseEditPainter(), true));
			Editors.Add(new EditorClassInfo("ProgressBarControl", typeof(ProgressBarControl), typeof(RepositoryItemProgressBar), typeof(BaseEditViewInfo), new BaseEditPainter(), true));
			Editors.Add(new EditorClassInfo("MarqueeProgressBarControl", typeof(MarqueeProgressBarControl), typeof(RepositoryItemMarqueeProgressBar), typeof(BaseEditViewInfo), new BaseEditPainter(), true));
			Editors.Add(new EditorClassInfo("HyperLinkEdit", typeof(HyperLinkEdit), typeof(RepositoryItemHyperLinkEdit), typeof(ButtonEditViewInfo), new ButtonEditPainter(), true));
		}
	}
}

namespace DevExpress.XtraEditors.ViewInfo
{
	public class BaseEditViewInfo
	{
		public BaseEditViewInfo(RepositoryItem item)
		{
			Item = item;
		}

		public RepositoryItem Item { get; }

		public object EditValue { get; set; }

		public string DisplayText => Item?.GetDisplayText(EditValue);

		public Rectangle Bounds { get; set; }

		public Rectangle ClientRect { get; set; }

		public Rectangle ContentRect { get; set; }

		public AppearanceObject PaintAppearance => Item?.Appearance;

		public virtual void CalcViewInfo(Graphics g)
		{
			ClientRect = Bounds;
			ContentRect = Bounds;
		}
	}

	public class TextEditViewInfo : BaseEditViewInfo
	{
		public TextEditViewInfo(RepositoryItem item)
			: base(item)
		{
		}

		public Rectangle MaskBoxRect { get; set; }

		public override void CalcViewInfo(Graphics g)
		{
			base.CalcViewInfo(g);
			MaskBoxRect = ContentRect;
		}
	}

	public class BaseStyleControlViewInfo
	{
		public BaseStyleControlViewInfo(Control owner)
		{
			OwnerControl = owner;
		}

		public Control OwnerControl { get; }

		public Rectangle Bounds => OwnerControl == null ? Rectangle.Empty : OwnerControl.ClientRectangle;
	}

	public class SimpleButtonViewInfo : BaseStyleControlViewInfo
	{
		public SimpleButtonViewInfo(SimpleButton owner)
			: base(owner)
		{
			Owner = owner;
		}

		public SimpleButton Owner { get; }

		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel => Owner?.LookAndFeel;

		protected virtual EditorButtonPainter GetButtonPainter()
		{
			return new EditorButtonPainter();
		}
	}

	public class ButtonEditViewInfo : TextEditViewInfo
	{
		public ButtonEditViewInfo(RepositoryItem item)
			: base(item)
		{
		}
	}
}


namespace DevExpress.XtraEditors.Drawing
{
	public class ControlGraphicsInfoArgs : ObjectInfoArgs
	{
		public ControlGraphicsInfoArgs(BaseEditViewInfo viewInfo, GraphicsCache cache, Rectangle bounds)
			: base(cache)
		{
			ViewInfo = viewInfo;
			Bounds = bounds;
		}

		public BaseEditViewInfo ViewInfo { get; }
	}

	public class BaseEditPainter
	{
		public virtual void Draw(ControlGraphicsInfoArgs info)
		{
			DrawContent(info);
		}

		protected virtual void DrawContent(ControlGraphicsInfoArgs info)
		{
			if (info?.Graphics == null || info.ViewInfo == null)
			{
				return;
			}
			string text = info.ViewInfo.DisplayText;
			if (!string.IsNullOrEmpty(text))
			{
				AppearanceObject appearance = info.ViewInfo.PaintAppearance;
				Font font = appearance?.Font ?? Control.DefaultFont;
				Color color = appearance == null || appearance.ForeColor.IsEmpty ? SystemColors.WindowText : appearance.ForeColor;
				TextRenderer.DrawText(info.Graphics, text, font, info.Bounds, color, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			}
		}
	}

	public class TextEditPainter : BaseEditPainter
	{
	}

	public class EditorButtonObjectInfoArgs : ObjectInfoArgs
	{
		public EditorButtonObjectInfoArgs(GraphicsCache cache, DevExpress.XtraEditors.Controls.EditorButton button, AppearanceObject appearance)
			: base(cache)
		{
			Button = button;
			Appearance = appearance;
		}

		public DevExpress.XtraEditors.Controls.EditorButton Button { get; }

		public AppearanceObject Appearance { get; }

		public SizeF CaptionSize { get; set; }
	}

	public class EditorButtonPainter
	{
		public virtual void DrawObject(ObjectInfoArgs e)
		{
			DrawContent(e);
		}

		protected virtual void DrawContent(ObjectInfoArgs e)
		{
			EditorButtonObjectInfoArgs args = e as EditorButtonObjectInfoArgs;
			if (args?.Graphics == null || args.Button == null)
			{
				return;
			}
			ButtonRenderer.DrawButton(args.Graphics, args.Bounds, args.Button.DisplayText, args.Appearance?.Font ?? Control.DefaultFont, false, System.Windows.Forms.VisualStyles.PushButtonState.Normal);
		}

		protected void CalcCaptionSize(EditorButtonObjectInfoArgs e)
		{
			if (e?.Button == null)
			{
				return;
			}
			e.CaptionSize = TextRenderer.MeasureText(e.Button.DisplayText ?? string.Empty, e.Appearance?.Font ?? Control.DefaultFont);
		}
	}

	public class SkinEditorButtonPainter : EditorButtonPainter
	{
		public SkinEditorButtonPainter(DevExpress.Skins.ISkinProvider provider)
		{
			Provider = provider;
		}

		public DevExpress.Skins.ISkinProvider Provider { get; }
	}

	public class ButtonEditPainter : TextEditPainter
	{
	}
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
	public enum ErrorType
	{
		None,
		Default,
		Information,
		Warning,
		Critical,
		User1,
		User2,
		User3,
		User4,
		User5,
		User6,
		User7,
		User8,
		User9
	}

	public class DXErrorProvider : Component
	{
		private readonly ErrorProvider m_errorProvider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
		private readonly Dictionary<Control, ErrorType> m_errorTypes = new Dictionary<Control, ErrorType>();

		public DXErrorProvider()
		{
		}

		public DXErrorProvider(IContainer container)
		{
			container?.Add(this);
		}

		public ContainerControl ContainerControl
		{
			get { return m_errorProvider.ContainerControl; }
			set { m_errorProvider.ContainerControl = value; }
		}

		public bool HasErrors
		{
			get
			{
				foreach (KeyValuePair<Control, ErrorType> pair in m_errorTypes)
				{
					if (pair.Value != ErrorType.None && !string.IsNullOrEmpty(m_errorProvider.GetError(pair.Key)))
					{
						return true;
					}
				}
				return false;
			}
		}

		public void SetError(Control control, string errorText)
		{
			SetError(control, errorText, ErrorType.Default);
		}

		public void SetError(Control control, string errorText, ErrorType errorType)
		{
			m_errorProvider.SetError(control, errorType == ErrorType.None ? string.Empty : (errorText ?? string.Empty));
			m_errorTypes[control] = errorType;
		}

		public string GetError(Control control)
		{
			return m_errorProvider.GetError(control);
		}

		public void SetErrorType(Control control, ErrorType errorType)
		{
			SetError(control, GetError(control), errorType);
		}

		public ErrorType GetErrorType(Control control)
		{
			ErrorType errorType;
			return m_errorTypes.TryGetValue(control, out errorType) ? errorType : ErrorType.None;
		}

		public void SetIconAlignment(Control control, ErrorIconAlignment alignment)
		{
			m_errorProvider.SetIconAlignment(control, alignment);
		}

		public static Image GetErrorIconInternal(ErrorType errorType)
		{
			switch (errorType)
			{
				case ErrorType.None:
					return null;
				case ErrorType.Information:
					return SystemIcons.Information.ToBitmap();
				case ErrorType.Warning:
					return SystemIcons.Warning.ToBitmap();
				default:
					return SystemIcons.Error.ToBitmap();
			}
		}

		public void ClearErrors()
		{
			foreach (Control control in m_errorTypes.Keys)
			{
				m_errorProvider.SetError(control, string.Empty);
			}
			m_errorTypes.Clear();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_errorProvider.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}

namespace DevExpress.LookAndFeel
{
	public enum LookAndFeelStyle
	{
		Flat,
		UltraFlat,
		Style3D,
		Office2003,
		Skin
	}

	public partial class UserLookAndFeel : DevExpress.Skins.ISkinProvider
	{
		public UserLookAndFeel(object owner)
		{
			Owner = owner;
		}

		public static UserLookAndFeel Default { get; } = new UserLookAndFeel(null);

		public object Owner { get; }

		public bool UseDefaultLookAndFeel { get; set; } = true;

		public bool UseWindowsXPTheme { get; set; }

		public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;

		public string SkinName { get; set; } = string.Empty;

		public event EventHandler StyleChanged;

		public void SetSkinStyle(string skinName)
		{
			SkinName = skinName;
			StyleChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}

namespace DevExpress.Skins
{
	public interface ISkinProvider
	{
		string SkinName { get; }
	}

	public static class CommonColors
	{
		public const string Window = "Window";

		public const string WindowText = "WindowText";

		public const string Control = "Control";

		public const string ControlText = "ControlText";

		public const string DisabledText = "DisabledText";
	}

	public class SkinColors
	{
		public Color GetColor(string name)
		{
			switch (name)
			{
			case CommonColors.Window:
				return SystemColors.Window;
			case CommonColors.WindowText:
				return SystemColors.WindowText;
			case CommonColors.Control:
				return SystemColors.Control;
			case CommonColors.ControlText:
				return SystemColors.ControlText;
			case CommonColors.DisabledText:
				return SystemColors.GrayText;
			default:
				return Color.Empty;
			}
		}
	}

	public partial class Skin
	{
		public SkinColors Colors { get; } = new SkinColors();
	}

	public static class CommonSkins
	{
		private static readonly Skin s_skin = new Skin();

		public static Skin GetSkin(ISkinProvider provider)
		{
			return s_skin;
		}
	}
}

namespace DevExpress.Drawing
{
	public enum DXFontStyle
	{
		Regular = 0,
		Bold = 1,
		Italic = 2,
		Underline = 4,
		Strikeout = 8
	}
}

namespace DevExpress.XtraEditors.Filtering
{
	public enum FilterColumnClauseClass
	{
		Generic,
		String,
		DateTime,
		Lookup,
		Blob
	}

	public abstract class FilterColumn
	{
		public abstract string ColumnCaption { get; }

		public abstract string FieldName { get; }

		public abstract Type ColumnType { get; }

		public abstract FilterColumnClauseClass ClauseClass { get; }

		public abstract RepositoryItem ColumnEditor { get; }

		public abstract Image Image { get; }

		public override string ToString()
		{
			return ColumnCaption;
		}
	}
}
