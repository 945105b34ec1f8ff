// Stands in for the OPC DA client library: a group of items on a connected OPC DA server; the server has no items, as no OPC DA server runs here.
using System;
using OPC;
using OPCDA;

namespace OPCDA.NET
{
	public class OPCItemDef
	{
		public string AccessPath { get; set; } = string.Empty;

		public string ItemID { get; set; }

		public bool Active { get; set; } = true;

		public int HandleClient { get; set; }

		public System.Runtime.InteropServices.VarEnum RequestedDataType { get; set; }
	}

	public class OPCItemResult
	{
		public int Error { get; set; }

		public int HandleServer { get; set; }

		public System.Runtime.InteropServices.VarEnum CanonicalDataType { get; set; }

		public OPCACCESSRIGHTS AccessRights { get; set; }
	}

	public class OPCItemState
	{
		public int Error { get; set; }

		public int HandleClient { get; set; }

		public object DataValue { get; set; }

		public short Quality { get; set; }

		public long TimeStamp { get; set; }

		public DateTime TimeStampNet => DateTime.FromFileTimeUtc(TimeStamp);
	}

	public class SrvStatus
	{
		public DateTime StartTime { get; set; }

		public DateTime CurrentTime { get; set; }

		public DateTime LastUpdateTime { get; set; }

		public OPCSERVERSTATE ServerState { get; set; }

		public int GroupCount { get; set; }

		public string VendorInfo { get; set; }
	}

	public class OpcGroup
	{
		public OpcServer Server { get; }

		public string Name { get; }

		public bool Active { get; set; }

		public int RequestedUpdateRate { get; }

		public int HandleClient { get; }

		internal OpcGroup(OpcServer server, string name, bool active, int requestedUpdateRate, int handleClient)
		{
			Server = server;
			Name = name;
			Active = active;
			RequestedUpdateRate = requestedUpdateRate;
			HandleClient = handleClient;
		}

		public int AddItems(OPCItemDef[] itemDefs, out OPCItemResult[] results)
		{
			if (itemDefs == null)
			{
				throw new ArgumentNullException(nameof(itemDefs));
			}
			results = new OPCItemResult[itemDefs.Length];
			if (!Server.isConnectedDA)
			{
				return HRESULTS.E_FAIL;
			}
			for (int i = 0; i < itemDefs.Length; i++)
			{
				results[i] = new OPCItemResult
				{
					Error = string.IsNullOrEmpty(itemDefs[i].ItemID) ? HRESULTS.OPC_E_INVALIDITEMID : HRESULTS.OPC_E_UNKNOWNITEMID
				};
			}
			return HRESULTS.S_FALSE;
		}

		public int Read(OPCDATASOURCE source, int[] handlesServer, out OPCItemState[] states)
		{
			if (handlesServer == null)
			{
				throw new ArgumentNullException(nameof(handlesServer));
			}
			states = new OPCItemState[handlesServer.Length];
			if (!Server.isConnectedDA)
			{
				return HRESULTS.E_FAIL;
			}
			for (int i = 0; i < handlesServer.Length; i++)
			{
				states[i] = new OPCItemState
				{
					Error = HRESULTS.OPC_E_INVALIDHANDLE
				};
			}
			return HRESULTS.S_FALSE;
		}
	}
}
