using System.Text;

namespace ch.AlraBex.Lantaria.Client.Documents.EventList.Helpers
{
    /// <summary>
    /// Static helpers that build the HTML fragments for the event details view; callers concatenate
    /// GetStyles, headers and properties into one document.
    /// </summary>
    public class HtmlHelper
    {
        /// <summary>
        /// Begining of the paragraph tag.
        /// </summary>
        public const string BEGIN_PARAGRAPH = "<p>";

        /// <summary>
        /// End of the paragraph tag.
        /// </summary>
        public const string END_PARAGRAPH = "</p>";

        /// <summary>
        /// New line.
        /// </summary>
        public const string NEW_LINE = "<br/>";

        /// <summary>
        /// Normal paragraph styles.
        /// </summary>
        private const string STYLE_P = "p {font-family:arial, times; font-size:10pt;margin:0px;}";

        /// <summary>
        /// Header styles.
        /// </summary>
        private const string STYLE_H1 = "h1 {font-family:arial, times; font-size:12pt; color:blue;margin-top:10px;}";

        /// <summary>
        /// Class label styles.
        /// </summary>
        private const string STYLE_LABEL = ".label {font-weight:bold;}";

        /// <summary>
        /// Returns HTML styles.
        /// </summary>
        public static string GetStyles()
        {
            // Emits one inline style block for p, h1 and .label; it should appear once, before the
            // generated content.
            var styles = new StringBuilder();
            styles.Append("<style type='text/css'>");
            styles.Append(STYLE_P);
            styles.Append(STYLE_H1);
            styles.Append(STYLE_LABEL);
            styles.Append("</style>");
            return styles.ToString();
        }

        /// <summary>
        /// Returns the formatted header using the HTML H1 tag.
        /// </summary>
        /// <param name="text">Text to be used as the header.</param>
        public static string GetHeader(string text)
        {
            // Text is inserted without encoding, like GetProperty.
            return string.Format("<h1>{0}</h1>", text);
        }

        /// <summary>
        /// Formats the property so it can be viewed in html.
        /// </summary>
        /// <param name="name">Name of the property.</param>
        /// <param name="value">value of the property.</param>
        public static string GetProperty(string name, string value)
        {
            // Name and value are inserted as given, with no HTML encoding, so markup characters in
            // either are rendered as HTML. The value span uses class 'value', which GetStyles does
            // not style, so only the bold label differs from plain paragraph text.
            return string.Format("<p>{0}:  <span class='value'>{1}</span></p>", GetLabel(name), value);
        }

        /// <summary>
        /// Returns the property name wrapped in a label span.
        /// </summary>
        public static string GetLabel(string text)
        {
            return string.Format("<span class='label'>{0}</span>", text);
        }
    }
}
