/*
 * A mutable value type that holds two integers as public fields, copied on assignment.
 */
namespace Evnenor.Lantaria.HostService.Client.Core {

	internal struct IntPair {
		public int First;
		public int Second;
	}
}
