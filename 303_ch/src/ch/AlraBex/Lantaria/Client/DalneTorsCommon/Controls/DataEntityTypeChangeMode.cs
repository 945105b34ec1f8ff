/*
 * Ways a change of data entity type applies: visibility, selection, availability or unchanged.
 */
namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls
{
	public enum DataEntityTypeChangeMode
	{
		Visibility = 0,
		Selection = 1,
		Availability = 2,
		Unchanged = 3
	}
}
