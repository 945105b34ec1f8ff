namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.DeviceCommand
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ComponentModel;
    
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode()]
    internal class DeviceCommandResources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;
        
        internal DeviceCommandResources()
        {
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.DeviceCommand.DeviceCommandResources", typeof(DeviceCommandResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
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
        
        internal static string ClearDeviceTag_ConfirmationText {
            get {
                return ResourceManager.GetString("ClearDeviceTag_ConfirmationText", resourceCulture);
            }
        }
        
        internal static string ClearDeviceTag_DescriptorText {
            get {
                return ResourceManager.GetString("ClearDeviceTag_DescriptorText", resourceCulture);
            }
        }
        
        internal static string ClearDeviceTag_SuccessText {
            get {
                return ResourceManager.GetString("ClearDeviceTag_SuccessText", resourceCulture);
            }
        }
        
        internal static string ConnectionRefused {
            get {
                return ResourceManager.GetString("ConnectionRefused", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap DeviceCommandIcon {
            get {
                object obj = ResourceManager.GetObject("DeviceCommandIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string InvalidValue {
            get {
                return ResourceManager.GetString("InvalidValue", resourceCulture);
            }
        }
        
        internal static string ModbusSlaveConfiguration_DescriptorText {
            get {
                return ResourceManager.GetString("ModbusSlaveConfiguration_DescriptorText", resourceCulture);
            }
        }
        
        internal static string ModbusSlaveConfiguration_SuccessText {
            get {
                return ResourceManager.GetString("ModbusSlaveConfiguration_SuccessText", resourceCulture);
            }
        }
        
        internal static string PairingRejected {
            get {
                return ResourceManager.GetString("PairingRejected", resourceCulture);
            }
        }
        
        internal static string ResetDevice_ConfirmationText {
            get {
                return ResourceManager.GetString("ResetDevice_ConfirmationText", resourceCulture);
            }
        }
        
        internal static string ResetDevice_DescriptorText {
            get {
                return ResourceManager.GetString("ResetDevice_DescriptorText", resourceCulture);
            }
        }
        
        internal static string ResetDevice_SuccessText {
            get {
                return ResourceManager.GetString("ResetDevice_SuccessText", resourceCulture);
            }
        }
        
        internal static string ResetTripMultiply_ConfirmationText {
            get {
                return ResourceManager.GetString("ResetTripMultiply_ConfirmationText", resourceCulture);
            }
        }
        
        internal static string ResetTripMultiply_DescriptorText {
            get {
                return ResourceManager.GetString("ResetTripMultiply_DescriptorText", resourceCulture);
            }
        }
        
        internal static string ResetTripMultiply_SuccessText {
            get {
                return ResourceManager.GetString("ResetTripMultiply_SuccessText", resourceCulture);
            }
        }
        
        internal static string RestartAlarmLogOnly_ConfirmationText {
            get {
                return ResourceManager.GetString("RestartAlarmLogOnly_ConfirmationText", resourceCulture);
            }
        }
        
        internal static string RestartAlarmLogOnly_DescriptorText {
            get {
                return ResourceManager.GetString("RestartAlarmLogOnly_DescriptorText", resourceCulture);
            }
        }
        
        internal static string RestartAlarmLogOnly_SuccessText {
            get {
                return ResourceManager.GetString("RestartAlarmLogOnly_SuccessText", resourceCulture);
            }
        }
        
        internal static string RestartApplication_ConfirmationText {
            get {
                return ResourceManager.GetString("RestartApplication_ConfirmationText", resourceCulture);
            }
        }
        
        internal static string RestartApplication_DescriptorText {
            get {
                return ResourceManager.GetString("RestartApplication_DescriptorText", resourceCulture);
            }
        }
        
        internal static string RestartApplication_SuccessText {
            get {
                return ResourceManager.GetString("RestartApplication_SuccessText", resourceCulture);
            }
        }
        
        internal static string RestartDeviceConfiguration_ConfirmationText {
            get {
                return ResourceManager.GetString("RestartDeviceConfiguration_ConfirmationText", resourceCulture);
            }
        }
        
        internal static string RestartDeviceConfiguration_DescriptorText {
            get {
                return ResourceManager.GetString("RestartDeviceConfiguration_DescriptorText", resourceCulture);
            }
        }
        
        internal static string RestartDeviceConfiguration_SuccessText {
            get {
                return ResourceManager.GetString("RestartDeviceConfiguration_SuccessText", resourceCulture);
            }
        }
        
        internal static string RestartDevice_ConfirmationText {
            get {
                return ResourceManager.GetString("RestartDevice_ConfirmationText", resourceCulture);
            }
        }
        
        internal static string RestartDevice_DescriptorText {
            get {
                return ResourceManager.GetString("RestartDevice_DescriptorText", resourceCulture);
            }
        }
        
        internal static string RestartDevice_SuccessText {
            get {
                return ResourceManager.GetString("RestartDevice_SuccessText", resourceCulture);
            }
        }
        
        internal static string RestartGroupId_ConfirmationText {
            get {
                return ResourceManager.GetString("RestartGroupId_ConfirmationText", resourceCulture);
            }
        }
        
        internal static string RestartGroupId_DescriptorText {
            get {
                return ResourceManager.GetString("RestartGroupId_DescriptorText", resourceCulture);
            }
        }
        
        internal static string RestartGroupId_SuccessText {
            get {
                return ResourceManager.GetString("RestartGroupId_SuccessText", resourceCulture);
            }
        }
        
        internal static string RestartSensorConfiguration_ConfirmationText {
            get {
                return ResourceManager.GetString("RestartSensorConfiguration_ConfirmationText", resourceCulture);
            }
        }
        
        internal static string RestartSensorConfiguration_DescriptorText {
            get {
                return ResourceManager.GetString("RestartSensorConfiguration_DescriptorText", resourceCulture);
            }
        }
        
        internal static string RestartSensorConfiguration_SuccessText {
            get {
                return ResourceManager.GetString("RestartSensorConfiguration_SuccessText", resourceCulture);
            }
        }
        
        internal static string SetDeviceTag_DescriptorText {
            get {
                return ResourceManager.GetString("SetDeviceTag_DescriptorText", resourceCulture);
            }
        }
        
        internal static string SetDeviceTag_SuccessText {
            get {
                return ResourceManager.GetString("SetDeviceTag_SuccessText", resourceCulture);
            }
        }
        
        internal static string SetSerialNumber_DescriptorText {
            get {
                return ResourceManager.GetString("SetSerialNumber_DescriptorText", resourceCulture);
            }
        }
        
        internal static string SetSerialNumber_SuccessText {
            get {
                return ResourceManager.GetString("SetSerialNumber_SuccessText", resourceCulture);
            }
        }
        
        internal static string SetTag_DescriptorText {
            get {
                return ResourceManager.GetString("SetTag_DescriptorText", resourceCulture);
            }
        }
        
        internal static string SetTag_SuccessText {
            get {
                return ResourceManager.GetString("SetTag_SuccessText", resourceCulture);
            }
        }
        
        internal static string SetTime_ConfirmationText {
            get {
                return ResourceManager.GetString("SetTime_ConfirmationText", resourceCulture);
            }
        }
        
        internal static string SetTime_DescriptorText {
            get {
                return ResourceManager.GetString("SetTime_DescriptorText", resourceCulture);
            }
        }
        
        internal static string SetTime_SuccessText {
            get {
                return ResourceManager.GetString("SetTime_SuccessText", resourceCulture);
            }
        }
        
        internal static string TripMap_DescriptorText {
            get {
                return ResourceManager.GetString("TripMap_DescriptorText", resourceCulture);
            }
        }
        
        internal static string TripMap_SuccessText {
            get {
                return ResourceManager.GetString("TripMap_SuccessText", resourceCulture);
            }
        }
        
        internal static string XWebConfiguration_ConfirmationText {
            get {
                return ResourceManager.GetString("XWebConfiguration_ConfirmationText", resourceCulture);
            }
        }
        
        internal static string XWebConfiguration_DescriptorText {
            get {
                return ResourceManager.GetString("XWebConfiguration_DescriptorText", resourceCulture);
            }
        }
        
        internal static string XWebConfiguration_SuccessText {
            get {
                return ResourceManager.GetString("XWebConfiguration_SuccessText", resourceCulture);
            }
        }
    }
}
