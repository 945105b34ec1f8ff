/*
 * Lazily builds one shared registry of state value converters and returns, for a Modbus state
 * entity, the first converter that reports support for it; only a boolean converter is registered.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Modbus;

namespace Lantaria.Modbus.Driver;

internal class StateValueGetterRegistry
{
	private static StateValueGetterRegistry _instance;

	public static StateValueGetterRegistry Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new StateValueGetterRegistry();
			}
			return _instance;
		}
	}

	private readonly List<IModbusStateValueConverter> _valueGetters = new List<IModbusStateValueConverter>();

	private StateValueGetterRegistry()
	{
		_valueGetters.Add(new ModbusBooleanStateValueConverter());
	}

	public bool TryGetValueGetter(ModbusStateEntity stateEntity, out IModbusStateValueConverter valueGetter)
	{
		// Converters are checked in registration order, so the earliest match wins; with no match,
		// valueGetter is null and the method returns false.
		valueGetter = _valueGetters.FirstOrDefault((IModbusStateValueConverter vg) => vg.IsSupported(stateEntity));
		return valueGetter != null;
	}
}
