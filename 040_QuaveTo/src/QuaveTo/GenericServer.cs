using System;
using System.Collections.Generic;

namespace QuaveTo;

public class GenericServer
{
	private sealed class ServerItem
	{
		public string ItemId;

		public int AccessRights;

		public object Value;

		public short Quality;

		public DateTime Timestamp;

		public int ScanRate;
	}

	private static readonly object _itemsLock = new object();

	private static readonly Dictionary<int, ServerItem> _items = new Dictionary<int, ServerItem>();

	private static readonly Dictionary<string, int> _handlesByItemId = new Dictionary<string, int>();

	public static int AddItem(int appItemHandle, string itemId, int accessRights, object initValue, short quality, DateTime timestamp, int scanRate)
	{
		if (string.IsNullOrEmpty(itemId))
		{
			return HRESULTS.E_INVALIDARG;
		}
		lock (_itemsLock)
		{
			if (_items.ContainsKey(appItemHandle) || _handlesByItemId.ContainsKey(itemId))
			{
				return HRESULTS.OPC_E_DUPLICATENAME;
			}
			_items.Add(appItemHandle, new ServerItem
			{
				ItemId = itemId,
				AccessRights = accessRights,
				Value = initValue,
				Quality = quality,
				Timestamp = timestamp,
				ScanRate = scanRate
			});
			_handlesByItemId.Add(itemId, appItemHandle);
			return HRESULTS.S_OK;
		}
	}

	public static int SetItemValue(int appItemHandle, object newValue, int quality, DateTime timestamp)
	{
		lock (_itemsLock)
		{
			if (!_items.TryGetValue(appItemHandle, out var value))
			{
				return HRESULTS.OPC_E_INVALIDHANDLE;
			}
			value.Value = newValue;
			value.Quality = (short)quality;
			value.Timestamp = timestamp;
			return HRESULTS.S_OK;
		}
	}

	public static int DeleteItem(int appItemHandle)
	{
		lock (_itemsLock)
		{
			if (!_items.TryGetValue(appItemHandle, out var value))
			{
				return HRESULTS.OPC_E_INVALIDHANDLE;
			}
			_items.Remove(appItemHandle);
			_handlesByItemId.Remove(value.ItemId);
			return HRESULTS.S_OK;
		}
	}
}
