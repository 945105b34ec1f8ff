// Stand-in for DevExpress.XtraRichEdit and DevExpress.XtraEditors: the rich edit control's document search and character formatting on the Windows Forms rich text box, its view, appearance, tooltip and option settings and search dialog; the picture edit's camera menu setting; the grid's editor validation
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Forms;

namespace DevExpress.XtraRichEdit
{
	public enum DocumentCapability
	{
		Default,
		Disabled,
		Enabled,
		Hidden
	}

	public enum RichEditScrollbarVisibility
	{
		Auto,
		Visible,
		Hidden
	}

	public class BehaviorOptions
	{
		public DocumentCapability ShowPopupMenu { get; set; }
	}

	public class BookmarkOptions
	{
		public bool AllowNameResolution { get; set; } = true;
	}

	public class ScrollbarOptions
	{
		public RichEditScrollbarVisibility Visibility { get; set; }
	}

	public partial class RichEditControlOptions
	{
		public BehaviorOptions Behavior { get; } = new BehaviorOptions();

		public BookmarkOptions Bookmarks { get; } = new BookmarkOptions();

		public ScrollbarOptions HorizontalScrollbar { get; } = new ScrollbarOptions();

		public ScrollbarOptions VerticalScrollbar { get; } = new ScrollbarOptions();
	}

	public class SimpleViewOptions
	{
		public bool AllowDisplayLineNumbers { get; set; }

		public bool WordWrap { get; set; } = true;
	}

	public class RichEditViews
	{
		public SimpleViewOptions SimpleView { get; } = new SimpleViewOptions();
	}

	public class RichEditAppearance
	{
		public AppearanceObject Text { get; } = new AppearanceObject();
	}

	public class SearchFormShowingEventArgs : EventArgs
	{
		public SearchFormShowingEventArgs(SearchFormControllerParameters controllerParameters)
		{
			ControllerParameters = controllerParameters;
		}

		public SearchFormControllerParameters ControllerParameters { get; }

		public DialogResult DialogResult { get; set; }

		public bool Handled { get; set; }
	}

	public delegate void SearchFormShowingEventHandler(object sender, SearchFormShowingEventArgs e);

	public partial class RichEditControl
	{
		private Document m_document;

		public event SearchFormShowingEventHandler SearchFormShowing;

		public RichEditAppearance Appearance { get; } = new RichEditAppearance();

		public RichEditViews Views { get; } = new RichEditViews();

		public bool EnableToolTips { get; set; }

		public Document Document => m_document ?? (m_document = new Document(this));

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyData == (Keys.Control | Keys.F))
			{
				SearchFormShowingEventArgs args = new SearchFormShowingEventArgs(new SearchFormControllerParameters(this));
				SearchFormShowing?.Invoke(this, args);
				if (!args.Handled)
				{
					using (SearchTextForm form = new SearchTextForm(args.ControllerParameters))
					{
						form.ShowDialog(this);
					}
				}
				e.Handled = true;
			}
		}
	}
}

namespace DevExpress.XtraRichEdit.API.Native
{
	public class DocumentRange
	{
		public DocumentRange(int start, int length)
		{
			Start = start;
			Length = length;
		}

		public int Start { get; }

		public int Length { get; }
	}

	public class CharacterProperties
	{
		internal CharacterProperties(DocumentRange range)
		{
			Range = range;
		}

		internal DocumentRange Range { get; }

		public Color? ForeColor { get; set; }

		public bool? Bold { get; set; }
	}

	public interface ISearchResult
	{
		DocumentRange CurrentResult { get; }

		bool FindNext();
	}

	public class SubDocument
	{
		private readonly RichEditControl m_control;

		internal SubDocument(RichEditControl control)
		{
			m_control = control;
		}

		public ISearchResult StartSearch(Regex regex)
		{
			return new SearchResult(regex.Matches(m_control.Text));
		}

		public CharacterProperties BeginUpdateCharacters(DocumentRange range)
		{
			return new CharacterProperties(range);
		}

		public void EndUpdateCharacters(CharacterProperties properties)
		{
			int selectionStart = m_control.SelectionStart;
			int selectionLength = m_control.SelectionLength;
			m_control.Select(properties.Range.Start, properties.Range.Length);
			if (properties.ForeColor.HasValue)
			{
				m_control.SelectionColor = properties.ForeColor.Value;
			}
			if (properties.Bold.HasValue)
			{
				Font font = m_control.SelectionFont ?? m_control.Font;
				m_control.SelectionFont = new Font(font, properties.Bold.Value ? font.Style | FontStyle.Bold : font.Style & ~FontStyle.Bold);
			}
			m_control.Select(selectionStart, selectionLength);
		}

		private class SearchResult : ISearchResult
		{
			private readonly MatchCollection m_matches;
			private int m_index = -1;

			public SearchResult(MatchCollection matches)
			{
				m_matches = matches;
			}

			public DocumentRange CurrentResult => m_index >= 0 && m_index < m_matches.Count ? new DocumentRange(m_matches[m_index].Index, m_matches[m_index].Length) : null;

			public bool FindNext()
			{
				if (m_index + 1 >= m_matches.Count)
				{
					return false;
				}
				m_index++;
				return true;
			}
		}
	}

	public class Document : SubDocument
	{
		internal Document(RichEditControl control)
			: base(control)
		{
		}
	}
}

namespace DevExpress.XtraRichEdit.Forms
{
	public class SearchFormControllerParameters
	{
		public SearchFormControllerParameters(RichEditControl control)
		{
			Control = control;
		}

		public RichEditControl Control { get; }
	}

	public class SearchTextForm : Form
	{
		private readonly SearchFormControllerParameters m_parameters;
		private readonly TextBox m_text = new TextBox();
		private readonly Button m_findNext = new Button();
		private int m_position;

		public SearchTextForm(SearchFormControllerParameters controllerParameters)
		{
			m_parameters = controllerParameters;
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(320, 40);
			m_text.SetBounds(8, 10, 220, 20);
			m_findNext.SetBounds(236, 8, 76, 24);
			m_findNext.Text = "Find Next";
			m_findNext.Click += OnFindNextClick;
			AcceptButton = m_findNext;
			Controls.Add(m_text);
			Controls.Add(m_findNext);
		}

		private void OnFindNextClick(object sender, EventArgs e)
		{
			RichEditControl control = m_parameters.Control;
			if (control == null || string.IsNullOrEmpty(m_text.Text))
			{
				return;
			}
			int index = control.Find(m_text.Text, Math.Min(m_position, control.TextLength), RichTextBoxFinds.None);
			if (index < 0 && m_position > 0)
			{
				index = control.Find(m_text.Text, 0, RichTextBoxFinds.None);
			}
			m_position = index < 0 ? 0 : index + m_text.Text.Length;
		}
	}
}

namespace DevExpress.XtraEditors.Controls
{
	public enum CameraMenuItemVisibility
	{
		Auto,
		Always,
		Never
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public partial class RepositoryItemPictureEdit
	{
		public DevExpress.XtraEditors.Controls.CameraMenuItemVisibility ShowCameraMenuItem { get; set; }
	}
}

namespace DevExpress.XtraEditors.Controls
{
	public class BaseContainerValidateEditorEventArgs : CancelEventArgs
	{
		public BaseContainerValidateEditorEventArgs(object value)
		{
			Value = value;
		}

		public object Value { get; set; }

		public bool Valid
		{
			get
			{
				return !Cancel;
			}
			set
			{
				Cancel = !value;
			}
		}

		public string ErrorText { get; set; }
	}

	public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Base
{
	public abstract partial class ColumnView
	{
		public event BaseContainerValidateEditorEventHandler ValidatingEditor;

		private void OnGridCellValidatingEditor(object sender, DataGridViewCellValidatingEventArgs e)
		{
			if (ValidatingEditor == null || e.RowIndex < 0 || e.ColumnIndex < 0)
			{
				return;
			}
			DataGridView grid = (DataGridView)sender;
			if (!grid.IsCurrentCellInEditMode)
			{
				return;
			}
			FocusedColumn = grid.Columns[e.ColumnIndex].Tag as DevExpress.XtraGrid.Columns.GridColumn ?? FocusedColumn;
			BaseContainerValidateEditorEventArgs args = new BaseContainerValidateEditorEventArgs(e.FormattedValue);
			ValidatingEditor(this, args);
			grid.Rows[e.RowIndex].ErrorText = args.Valid ? string.Empty : args.ErrorText;
			e.Cancel = !args.Valid;
		}
	}
}
