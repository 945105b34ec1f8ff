/*
 * A single shared builder with no mapping properties. Create returns a new empty list on each
 * call, so a caller that adds to the list does not affect later callers.
 */
using System.Collections.Generic;
using DevExpress.Utils.Design.DataAccess;
namespace DevExpress.Xpf.Scheduling.Design {
	internal class EmptyCustomBindingPropertiesBuilder : ICustomBindingPropertiesBuilder {
		static EmptyCustomBindingPropertiesBuilder instance = new EmptyCustomBindingPropertiesBuilder();
		public static EmptyCustomBindingPropertiesBuilder Instance { get { return instance; } }
		public IList<ICustomBindingProperty> Create() {
			return new List<ICustomBindingProperty>();
		}
	}
}
