/*
 * Bundles two integer error codes, FethDb and SqlDb, as a struct; both default to zero.
 */
namespace ch.AlraBex.Lantaria.Server.Core.DataLogging
{
	internal struct DatabaseCreationErrors
	{
		public int FethDbErrorCode;
		public int SqlDbErrorCode;
	}
}
