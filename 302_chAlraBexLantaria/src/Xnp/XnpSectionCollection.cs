using System.Collections.ObjectModel;

namespace ch.AlraBex.Lantaria.Xnp
{
	public class XnpSectionCollection : KeyedCollection<XnpWordSize, XnpSection>
	{
		protected override XnpWordSize GetKeyForItem(XnpSection item)
		{
			return item.WordSize;
		}
	}
}
