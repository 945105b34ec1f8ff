/*
 * Groups two integers into one value type, copied whole on assignment.
 */
using System.Xml.Serialization;

namespace Lantaria.Dms.Xnp.Server {
	internal struct IntegerPair{
		
		public int First;
		public int Second;
	}
}
