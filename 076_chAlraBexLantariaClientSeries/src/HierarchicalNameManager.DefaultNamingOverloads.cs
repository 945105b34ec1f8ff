namespace ch.AlraBex.Lantaria.Client.Series
{
	public partial class HierarchicalNameManager
	{
		public string GetNameSpecificPart( HierarchicalNamedNode hierarchicalNamedNode )
		{
			return ( this.GetNameSpecificPart( hierarchicalNamedNode, NamingOptions.All ) );
		}

		public string GetDifferentiationPart( HierarchicalNamedNode hierarchicalNamedNode )
		{
			return ( this.GetDifferentiationPart( hierarchicalNamedNode, NamingOptions.All ) );
		}
	}
}
