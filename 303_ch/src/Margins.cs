/// <summary>
/// Left and right margin widths held as integers.
/// </summary>
internal struct Margins
{
	public int Left;
	public int Right;
}
