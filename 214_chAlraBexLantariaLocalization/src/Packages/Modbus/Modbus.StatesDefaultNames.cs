namespace ch.AlraBex.Lantaria.Localization.Packages.Modbus
{
    public partial class Modbus
    {

        public static string ModbusStateEntityDefaultName
        {
            get
            {
                return ResourceManager.GetString("ModbusStateEntityDefaultName", resourceCulture);
            }
        }

        public static string ModbusStatesGroupDefaultName
        {
            get
            {
                return ResourceManager.GetString("ModbusStatesGroupDefaultName", resourceCulture);
            }
        }
    }
}
