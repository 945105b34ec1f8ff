using Lantaria.WCF;
using Lantaria.ModbusServer.WCF.Common;
using System.ServiceModel;
using Lantaria.Common.Configuration;

namespace Lantaria.ModbusServer.WCF.Client
{
	/// <summary>
	/// Value type, so copies are independent; default has both counts zero.
	/// </summary>
	struct LockStatus
	{
		public int UserLockCount;

		public int CommunicationLockCount;
	}
}
