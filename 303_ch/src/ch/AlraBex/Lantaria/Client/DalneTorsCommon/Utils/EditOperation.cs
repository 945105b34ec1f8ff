/*
 * Clipboard-style edit operations, with None as the default zero value.
 */
namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Utils
{
	public enum EditOperation
	{
		None,
		Cut,
		Copy,
		Paste
	}
}
