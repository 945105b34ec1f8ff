// Stands in for the OPC DA client library: the browse, item property, data source and server state enumerations of OPC DA 2.
using System;

namespace OPCDA
{
	public enum OPCBROWSEDIRECTION
	{
		OPC_BROWSE_UP = 1,
		OPC_BROWSE_DOWN = 2,
		OPC_BROWSE_TO = 3
	}

	public enum OPCBROWSETYPE
	{
		OPC_BRANCH = 1,
		OPC_LEAF = 2,
		OPC_FLAT = 3
	}

	[Flags]
	public enum OPCACCESSRIGHTS
	{
		OPC_READABLE = 1,
		OPC_WRITEABLE = 2
	}

	public enum OPCEUTYPE
	{
		OPC_NOENUM = 0,
		OPC_ANALOG = 1,
		OPC_ENUMERATED = 2
	}

	public enum OPCDATASOURCE
	{
		OPC_DS_CACHE = 1,
		OPC_DS_DEVICE = 2
	}

	public enum OPCSERVERSTATE
	{
		OPC_STATUS_RUNNING = 1,
		OPC_STATUS_FAILED = 2,
		OPC_STATUS_NOCONFIG = 3,
		OPC_STATUS_SUSPENDED = 4,
		OPC_STATUS_TEST = 5
	}
}
