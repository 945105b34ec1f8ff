// Stand-in for DevExpress WPF: the rich edit control (DevExpress.Xpf.RichEdit) on the WPF rich text box, with the document search and character formatting its callers use (DevExpress.XtraRichEdit.API.Native).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using DevExpress.XtraRichEdit;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/richedit", "DevExpress.Xpf.RichEdit")]

namespace DevExpress.XtraRichEdit
{
	public enum DocumentCapability
	{
		Default,
		Disabled,
		Enabled,
		Hidden
	}

	public class DocumentCapabilitiesOptions
	{
		public DocumentCapability Paragraphs { get; set; }
	}

	public class SimpleView
	{
		public System.Drawing.Color BackColor { get; set; }
	}

	public class RichEditViews
	{
		public SimpleView SimpleView { get; } = new SimpleView();
	}
}

namespace DevExpress.Xpf.RichEdit
{
	public class RichEditControl : RichTextBox
	{
		private DevExpress.XtraRichEdit.API.Native.Document m_document;

		public new DevExpress.XtraRichEdit.API.Native.Document Document => m_document ?? (m_document = new DevExpress.XtraRichEdit.API.Native.Document(this));

		public RichEditViews Views { get; } = new RichEditViews();

		public DocumentCapabilitiesOptions DocumentCapabilitiesOptions { get; } = new DocumentCapabilitiesOptions();

		public bool UseDeferredDataBindingNotifications { get; set; } = true;

		public void BeginUpdate()
		{
			BeginChange();
		}

		public void EndUpdate()
		{
			EndChange();
		}
	}
}

namespace DevExpress.XtraRichEdit.API.Native
{
	public class Group
	{
		internal Group(System.Text.RegularExpressions.Group group)
		{
			Position = group.Index;
			Length = group.Length;
			Value = group.Value;
		}

		public int Position { get; }

		public int Length { get; }

		public string Value { get; }
	}

	public class Match
	{
		internal Match(System.Text.RegularExpressions.Match match)
		{
			Groups = match.Groups.Cast<System.Text.RegularExpressions.Group>().Select(g => new Group(g)).ToList();
		}

		public IEnumerable<Group> Groups { get; }
	}

	public interface IRegexSearchResult
	{
		Match Match { get; }

		bool FindNext();
	}

	public class CharacterProperties
	{
		internal CharacterProperties(int start, int length)
		{
			Start = start;
			Length = length;
		}

		internal int Start { get; }

		internal int Length { get; }

		public System.Drawing.Color? ForeColor { get; set; }
	}

	public class Document
	{
		private readonly RichTextBox m_control;

		internal Document(RichTextBox control)
		{
			m_control = control;
		}

		private string Text => new TextRange(m_control.Document.ContentStart, m_control.Document.ContentEnd).Text;

		public int Length => Text.Length;

		public IRegexSearchResult StartSearch(Regex regex)
		{
			return new RegexSearchResult(regex.Matches(Text));
		}

		public CharacterProperties BeginUpdateCharacters(int start, int length)
		{
			return new CharacterProperties(start, length);
		}

		public void EndUpdateCharacters(CharacterProperties properties)
		{
			if (!properties.ForeColor.HasValue)
			{
				return;
			}
			System.Drawing.Color color = properties.ForeColor.Value;
			TextRange range = new TextRange(GetPosition(properties.Start), GetPosition(properties.Start + properties.Length));
			range.ApplyPropertyValue(TextElement.ForegroundProperty, new SolidColorBrush(Color.FromArgb(color.A, color.R, color.G, color.B)));
		}

		private TextPointer GetPosition(int offset)
		{
			TextPointer position = m_control.Document.ContentStart;
			while (position != null && offset > 0)
			{
				if (position.GetPointerContext(LogicalDirection.Forward) == TextPointerContext.Text)
				{
					int count = Math.Min(offset, position.GetTextRunLength(LogicalDirection.Forward));
					position = position.GetPositionAtOffset(count);
					offset -= count;
				}
				else
				{
					position = position.GetNextContextPosition(LogicalDirection.Forward);
				}
			}
			return position ?? m_control.Document.ContentEnd;
		}

		private class RegexSearchResult : IRegexSearchResult
		{
			private readonly MatchCollection m_matches;
			private int m_index = -1;

			public RegexSearchResult(MatchCollection matches)
			{
				m_matches = matches;
			}

			public Match Match => m_index >= 0 && m_index < m_matches.Count ? new Match(m_matches[m_index]) : null;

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
}
