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

	private readonly List<StateValueGetter> _valueGetters = new List<StateValueGetter>();

	private StateValueGetterRegistry()
	{
		_valueGetters.Add(new DefaultStateValueGetter());
	}

	public bool TryGetValueGetter(ModbusStateEntity stateEntity, out StateValueGetter valueGetter)
	{
		// List order decides: the first getter whose IsSupported accepts the entry is returned,
		// and later getters are never consulted.
		valueGetter = _valueGetters.FirstOrDefault((StateValueGetter vg) => vg.IsSupported(stateEntity));
		// False, with a null getter, when no registered getter supports the entry.
		return valueGetter != null;
	}
}
