// Stand-in for DevExpress.XtraRichEdit: a rich edit control on the Windows Forms rich text box, and the hyperlink editor's open-link event
using System;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraRichEdit
{
	public enum RichEditViewType
	{
		PrintLayout,
		Draft,
		Simple
	}

	public enum RichEditRulerVisibility
	{
		Auto,
		Visible,
		Hidden
	}

	public class HorizontalRulerOptions
	{
		public RichEditRulerVisibility Visibility { get; set; }

		public bool ShowLeftIndent { get; set; } = true;

		public bool ShowRightIndent { get; set; } = true;

		public bool ShowTabs { get; set; } = true;
	}

	public partial class RichEditControlOptions
	{
		public HorizontalRulerOptions HorizontalRuler { get; } = new HorizontalRulerOptions();
	}

	public partial class RichEditControl : RichTextBox
	{
		private static readonly Regex s_lineBreaks = new Regex(@"<\s*(br|/p|/h[1-6]|/div|/tr)\s*/?\s*>", RegexOptions.IgnoreCase);
		private static readonly Regex s_styles = new Regex(@"<\s*(style|script)[^>]*>.*?<\s*/\s*\1\s*>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
		private static readonly Regex s_tags = new Regex(@"<[^>]*>", RegexOptions.Singleline);

		public RichEditViewType ActiveViewType { get; set; }

		public RichEditControlOptions Options { get; } = new RichEditControlOptions();

		public new BorderStyles BorderStyle
		{
			get
			{
				return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default;
			}
			set
			{
				base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
			}
		}

		public string HtmlText
		{
			get
			{
				StringBuilder builder = new StringBuilder("<html><body>");
				foreach (string line in Lines)
				{
					builder.Append("<p>").Append(WebUtility.HtmlEncode(line)).Append("</p>");
				}
				return builder.Append("</body></html>").ToString();
			}
			set
			{
				string html = value ?? string.Empty;
				html = s_styles.Replace(html, string.Empty);
				html = html.Replace("\r", string.Empty).Replace("\n", string.Empty);
				html = s_lineBreaks.Replace(html, "\n");
				html = s_tags.Replace(html, string.Empty);
				Text = WebUtility.HtmlDecode(html).TrimEnd('\n');
			}
		}
	}
}

namespace DevExpress.XtraEditors.Controls
{
	public class OpenLinkEventArgs : EventArgs
	{
		public OpenLinkEventArgs(object editValue)
		{
			EditValue = editValue;
		}

		public object EditValue { get; set; }

		public bool Handled { get; set; }
	}

	public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);
}

namespace DevExpress.XtraEditors
{
	public partial class HyperLinkEdit
	{
		public HyperLinkEdit()
		{
			TextBox.Cursor = Cursors.Hand;
			TextBox.Click += delegate
			{
				if (Properties.SingleClick)
				{
					ShowBrowser();
				}
			};
			TextBox.DoubleClick += delegate
			{
				if (!Properties.SingleClick)
				{
					ShowBrowser();
				}
			};
		}

		public event OpenLinkEventHandler OpenLink;

		public void ShowBrowser()
		{
			OpenLinkEventArgs args = new OpenLinkEventArgs(EditValue);
			OpenLink?.Invoke(this, args);
			if (args.Handled || args.EditValue == null)
			{
				return;
			}
			string link = args.EditValue.ToString();
			if (Uri.TryCreate(link, UriKind.Absolute, out Uri uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeMailto))
			{
				System.Diagnostics.Process.Start(uri.AbsoluteUri);
			}
		}
	}
}
