// Stands in for the OPC DA client library: a connection to an OPC DA server, a COM server; without COM none is registered, so connecting fails with REGDB_E_CLASSNOTREG.
using System;
using System.Collections.Generic;
using OPC;
using OPC.Common;
using OPCDA;

namespace OPCDA.NET
{
	public class OpcServer
	{
		private readonly Stack<string> _browsePosition = new Stack<string>();

		private DateTime _connectTime;

		public bool isConnectedDA { get; private set; }

		public string ServerName { get; private set; }

		public Host Host { get; private set; }

		internal static string[] GetRegisteredServers()
		{
			return new string[0];
		}

		public void Connect(Host host, string serverName)
		{
			if (string.IsNullOrEmpty(serverName))
			{
				throw new ArgumentNullException(nameof(serverName));
			}
			if (Array.IndexOf(GetRegisteredServers(), serverName) < 0)
			{
				throw new OPCException(OPCException.REGDB_E_CLASSNOTREG, string.Format("The OPC server '{0}' is not registered on '{1}'", serverName, host?.HostName));
			}
			Host = host;
			ServerName = serverName;
			_connectTime = DateTime.UtcNow;
			isConnectedDA = true;
		}

		public OpcGroup AddGroup(string groupName, bool setActive, int requestedUpdateRate, int clientHandle)
		{
			CheckConnected();
			return new OpcGroup(this, groupName, setActive, requestedUpdateRate, clientHandle);
		}

		public int GetStatus(out SrvStatus serverStatus)
		{
			if (!isConnectedDA)
			{
				serverStatus = null;
				return HRESULTS.E_FAIL;
			}
			DateTime now = DateTime.UtcNow;
			serverStatus = new SrvStatus
			{
				StartTime = _connectTime,
				CurrentTime = now,
				LastUpdateTime = now,
				ServerState = OPCSERVERSTATE.OPC_STATUS_RUNNING
			};
			return HRESULTS.S_OK;
		}

		public void Disconnect()
		{
			isConnectedDA = false;
			_browsePosition.Clear();
		}

		private void CheckConnected()
		{
			if (!isConnectedDA)
			{
				throw new OPCException(unchecked((int)0x80004005), "Not connected to an OPC server");
			}
		}

		public void ChangeBrowsePosition(OPCBROWSEDIRECTION direction, string name)
		{
			CheckConnected();
			switch (direction)
			{
			case OPCBROWSEDIRECTION.OPC_BROWSE_DOWN:
				_browsePosition.Push(name);
				break;
			case OPCBROWSEDIRECTION.OPC_BROWSE_UP:
				if (_browsePosition.Count > 0)
				{
					_browsePosition.Pop();
				}
				break;
			case OPCBROWSEDIRECTION.OPC_BROWSE_TO:
				_browsePosition.Clear();
				if (!string.IsNullOrEmpty(name))
				{
					_browsePosition.Push(name);
				}
				break;
			}
		}

		public void BrowseOPCItemIDs(OPCBROWSETYPE browseType, string filter, Type dataType, OPCACCESSRIGHTS accessRights, out string[] itemIds)
		{
			CheckConnected();
			itemIds = new string[0];
		}

		public string GetItemID(string itemName)
		{
			CheckConnected();
			if (_browsePosition.Count == 0)
			{
				return itemName;
			}
			string[] path = _browsePosition.ToArray();
			Array.Reverse(path);
			return string.Join(".", path) + "." + itemName;
		}

		public void QueryAvailableProperties(string itemId, out ItemPropertyDescription[] properties)
		{
			CheckConnected();
			properties = new ItemPropertyDescription[0];
		}

		public void GetItemProperties(string itemId, int[] propertyIds, out ItemPropertyData[] propertyData)
		{
			CheckConnected();
			propertyData = new ItemPropertyData[propertyIds.Length];
			for (int i = 0; i < propertyIds.Length; i++)
			{
				propertyData[i] = new ItemPropertyData
				{
					PropertyID = propertyIds[i],
					Error = unchecked((int)0xC0040203)
				};
			}
		}
	}
}
