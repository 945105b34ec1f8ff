/*
 * Three-way result saying whether all, some or no components received data.
 */
namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces
{
	public enum DataReceivingStatus
	{
		AllComponents,
		SomeComponents,
		None
	}
}
