namespace ch.AlraBex.Lantaria.Controls
{
	/// <summary>
	/// Lists the colors of the default RichTextBox palette
	/// </summary>
	public enum RtfColor
	{
		/// <summary>
		/// Each value follows palette order from 0, so reordering changes colors.
		/// </summary>
		Black = 0,
		Maroon,
		Green,
		Olive,
		Navy,
		Purple,
		Teal,
		Gray,
		Silver,
		Red,
		Lime,
		Yellow,
		Blue,
		Fuchsia,
		Aqua,
		White
	}
}
