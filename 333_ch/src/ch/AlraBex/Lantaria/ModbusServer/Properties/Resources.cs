using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.ModbusServer.Properties
{
	internal class Resources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("ch.AlraBex.Lantaria.ModbusServer.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		internal static CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal Resources()
		{
		}

		internal static string ModbusType_Bit
		{
			get
			{
				return ResourceManager.GetString("ModbusType_Bit", resourceCulture);
			}
		}

		internal static string ModbusType_Double
		{
			get
			{
				return ResourceManager.GetString("ModbusType_Double", resourceCulture);
			}
		}

		internal static string ModbusType_Integer
		{
			get
			{
				return ResourceManager.GetString("ModbusType_Integer", resourceCulture);
			}
		}

		internal static string ModbusType_Real
		{
			get
			{
				return ResourceManager.GetString("ModbusType_Real", resourceCulture);
			}
		}

		internal static string ModbusType_ShortInt
		{
			get
			{
				return ResourceManager.GetString("ModbusType_ShortInt", resourceCulture);
			}
		}

		internal static string ModbusType_ShortIntMpc4
		{
			get
			{
				return ResourceManager.GetString("ModbusType_ShortIntMpc4", resourceCulture);
			}
		}

		internal static string ModbusType_UnsignedInteger
		{
			get
			{
				return ResourceManager.GetString("ModbusType_UnsignedInteger", resourceCulture);
			}
		}

		internal static string ModbusType_UnsignedShortInt
		{
			get
			{
				return ResourceManager.GetString("ModbusType_UnsignedShortInt", resourceCulture);
			}
		}

		internal static string ModbusType_SignedByte
		{
			get
			{
				return ResourceManager.GetString("ModbusType_SignedByte", resourceCulture);
			}
		}

		internal static string ModbusType_Byte
		{
			get
			{
				return ResourceManager.GetString("ModbusType_Byte", resourceCulture);
			}
		}

		internal static string ModbusType_LongInt
		{
			get
			{
				return ResourceManager.GetString("ModbusType_LongInt", resourceCulture);
			}
		}

		internal static string ModbusType_UnsignedLongInt
		{
			get
			{
				return ResourceManager.GetString("ModbusType_UnsignedLongInt", resourceCulture);
			}
		}
	}
}
