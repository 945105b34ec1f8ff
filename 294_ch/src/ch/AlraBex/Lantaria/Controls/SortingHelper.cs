namespace ch.AlraBex.Lantaria.Controls
{
	public static class SortingHelper
	{
		public static int Compare(ISortableItem x, ISortableItem y)
		{
			return string.Compare(x?.Name, y?.Name, System.StringComparison.CurrentCultureIgnoreCase);
		}
	}
}
