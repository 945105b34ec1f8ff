/*
 * Pairs two integer lock counts, one for users and one for communication.
 */
using Lantaria.ModbusServer.WCF.Common;
using System.ServiceModel;

namespace Lantaria.ModbusServer.WCF.Client
{
	struct LockStatus
	{
		public int UserLockCount;

		public int CommunicationLockCount;
	}
}
