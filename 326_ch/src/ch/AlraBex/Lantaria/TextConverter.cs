/*
 * Escapes &, < and > as HTML entities; & goes first so inserted entities stay intact.
 */
namespace ch.AlraBex.Lantaria
{
	public static class TextConverter 
	{
		public static string ToHtmlEntities(this string text)
		{
			if (!string.IsNullOrEmpty(text))
			{
				text = text.Replace("&", "&amp;");
				text = text.Replace("<", "&lt;");
				text = text.Replace(">", "&gt;");
			}

			return text;
		}
	}
}
