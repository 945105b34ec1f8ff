namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Client.Configurator.Standard.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Bitmap Arrow1
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Arrow1", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Arrow2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Arrow2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Arrow3
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Arrow3", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap ArrowDown
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ArrowDown", resourceCulture); }
        }

        internal static string BearingPlaneVibrationPropertySet_Name
        {
            get { return ResourceManager.GetString("BearingPlaneVibrationPropertySet_Name", resourceCulture); }
        }

        internal static string Cmd_DataStorageGroup_Delete
        {
            get { return ResourceManager.GetString("Cmd_DataStorageGroup_Delete", resourceCulture); }
        }

        internal static string Configuration_DefaultName
        {
            get { return ResourceManager.GetString("Configuration_DefaultName", resourceCulture); }
        }

        internal static string DataGridViewWaterMark_AddNew
        {
            get { return ResourceManager.GetString("DataGridViewWaterMark_AddNew", resourceCulture); }
        }

        internal static string DataLoggingFolder_DefaultName
        {
            get { return ResourceManager.GetString("DataLoggingFolder_DefaultName", resourceCulture); }
        }

        internal static string DataLoggingFolder_NewLabel
        {
            get { return ResourceManager.GetString("DataLoggingFolder_NewLabel", resourceCulture); }
        }

        internal static string DataLoggingGroup_DefaultName
        {
            get { return ResourceManager.GetString("DataLoggingGroup_DefaultName", resourceCulture); }
        }

        internal static string DataLoggingGroup_NewLabel
        {
            get { return ResourceManager.GetString("DataLoggingGroup_NewLabel", resourceCulture); }
        }

        internal static string FacilityUnit_DefaultName
        {
            get { return ResourceManager.GetString("FacilityUnit_DefaultName", resourceCulture); }
        }

        internal static string FacilityUnit_NewLabel
        {
            get { return ResourceManager.GetString("FacilityUnit_NewLabel", resourceCulture); }
        }

        internal static string Grp_Title_DataStorageGroupEntities
        {
            get { return ResourceManager.GetString("Grp_Title_DataStorageGroupEntities", resourceCulture); }
        }

        internal static string Grp_Title_EventsStorageGroupEntities
        {
            get { return ResourceManager.GetString("Grp_Title_EventsStorageGroupEntities", resourceCulture); }
        }

        internal static string HdaGatewayConfigurationIdentifierHelp
        {
            get { return ResourceManager.GetString("HdaGatewayConfigurationIdentifierHelp", resourceCulture); }
        }

        internal static string HdaGatewayInputDirectoryHelp
        {
            get { return ResourceManager.GetString("HdaGatewayInputDirectoryHelp", resourceCulture); }
        }

        internal static string HdaGatewayRemoveInvalidHdaHelp
        {
            get { return ResourceManager.GetString("HdaGatewayRemoveInvalidHdaHelp", resourceCulture); }
        }

        internal static string MachineStateColorPickEdit_DisplayNamePattern_1
        {
            get { return ResourceManager.GetString("MachineStateColorPickEdit_DisplayNamePattern_1", resourceCulture); }
        }

        internal static string MachineStateColorPickEdit_DisplayNamePattern_2
        {
            get { return ResourceManager.GetString("MachineStateColorPickEdit_DisplayNamePattern_2", resourceCulture); }
        }

        internal static string MachineStateColorPickEdit_DisplayNamePattern_3
        {
            get { return ResourceManager.GetString("MachineStateColorPickEdit_DisplayNamePattern_3", resourceCulture); }
        }

        internal static string MachineStateColorPickEdit_DisplayNamePattern_More
        {
            get { return ResourceManager.GetString("MachineStateColorPickEdit_DisplayNamePattern_More", resourceCulture); }
        }

        internal static string MachineStateColorPickEdit_TabText
        {
            get { return ResourceManager.GetString("MachineStateColorPickEdit_TabText", resourceCulture); }
        }

        internal static string MachineUnit_DefaultName
        {
            get { return ResourceManager.GetString("MachineUnit_DefaultName", resourceCulture); }
        }

        internal static string MachineUnit_NewLabel
        {
            get { return ResourceManager.GetString("MachineUnit_NewLabel", resourceCulture); }
        }

        internal static string MeasurementSelection
        {
            get { return ResourceManager.GetString("MeasurementSelection", resourceCulture); }
        }

        internal static string Msg_DataStorageGroup_DeleteRule
        {
            get { return ResourceManager.GetString("Msg_DataStorageGroup_DeleteRule", resourceCulture); }
        }

        internal static string Msg_NoItemSelected
        {
            get { return ResourceManager.GetString("Msg_NoItemSelected", resourceCulture); }
        }

        internal static string Msg_PleaseChooseRuleType
        {
            get { return ResourceManager.GetString("Msg_PleaseChooseRuleType", resourceCulture); }
        }

        internal static string Msg_PointPane_DeleteProcessingBlock
        {
            get { return ResourceManager.GetString("Msg_PointPane_DeleteProcessingBlock", resourceCulture); }
        }

        internal static string Msg_RootPane_DeleteAlarmDefinition
        {
            get { return ResourceManager.GetString("Msg_RootPane_DeleteAlarmDefinition", resourceCulture); }
        }

        internal static string Msg_Title
        {
            get { return ResourceManager.GetString("Msg_Title", resourceCulture); }
        }

        internal static string MultiEditNode_FixedLimitsServerAlarms_Name
        {
            get { return ResourceManager.GetString("MultiEditNode_FixedLimitsServerAlarms_Name", resourceCulture); }
        }

        internal static string MultiEditNode_Racks_Name
        {
            get { return ResourceManager.GetString("MultiEditNode_Racks_Name", resourceCulture); }
        }

        internal static string MultiEditNode_RingSectorAcceptanceRegionServerAlarms_Name
        {
            get { return ResourceManager.GetString("MultiEditNode_RingSectorAcceptanceRegionServerAlarms_Name", resourceCulture); }
        }

        internal static string MultiEditNode_ServerAlarms_Name
        {
            get { return ResourceManager.GetString("MultiEditNode_ServerAlarms_Name", resourceCulture); }
        }

        internal static string MultiEditNode_ServerPostProcessingBlocks_Name
        {
            get { return ResourceManager.GetString("MultiEditNode_ServerPostProcessingBlocks_Name", resourceCulture); }
        }

        internal static string MultiEditNode_SlimLine_Name
        {
            get { return ResourceManager.GetString("MultiEditNode_SlimLine_Name", resourceCulture); }
        }

        internal static string MultiEditNode_Vm600_Name
        {
            get { return ResourceManager.GetString("MultiEditNode_Vm600_Name", resourceCulture); }
        }

        internal static string MultiEditProperty_AlarmLimits_Name
        {
            get { return ResourceManager.GetString("MultiEditProperty_AlarmLimits_Name", resourceCulture); }
        }

        internal static string MultiEditProperty_AlarmRegions_Name
        {
            get { return ResourceManager.GetString("MultiEditProperty_AlarmRegions_Name", resourceCulture); }
        }

        internal static string MultiEditProperty_CardCount_Name
        {
            get { return ResourceManager.GetString("MultiEditProperty_CardCount_Name", resourceCulture); }
        }

        internal static string MultiEditProperty_DataEntityHierarchy_Name
        {
            get { return ResourceManager.GetString("MultiEditProperty_DataEntityHierarchy_Name", resourceCulture); }
        }

        internal static string MultiEditProperty_DataEntityName_Name
        {
            get { return ResourceManager.GetString("MultiEditProperty_DataEntityName_Name", resourceCulture); }
        }

        internal static string MultiEditProperty_IsDisabled_Name
        {
            get { return ResourceManager.GetString("MultiEditProperty_IsDisabled_Name", resourceCulture); }
        }

        internal static string MultiEditProperty_ServerAlarm_EventGeneration
        {
            get { return ResourceManager.GetString("MultiEditProperty_ServerAlarm_EventGeneration", resourceCulture); }
        }

        internal static string MultiEditProperty_Unit_Name
        {
            get { return ResourceManager.GetString("MultiEditProperty_Unit_Name", resourceCulture); }
        }

        internal static string NewAlarmEventLoggingRule
        {
            get { return ResourceManager.GetString("NewAlarmEventLoggingRule", resourceCulture); }
        }

        internal static string NewConditionalEventsLoggingRule
        {
            get { return ResourceManager.GetString("NewConditionalEventsLoggingRule", resourceCulture); }
        }

        internal static string NewConditionalSingleValueBasedLoggingRule
        {
            get { return ResourceManager.GetString("NewConditionalSingleValueBasedLoggingRule", resourceCulture); }
        }

        internal static string NewConditionalTimeBasedLoggingRule
        {
            get { return ResourceManager.GetString("NewConditionalTimeBasedLoggingRule", resourceCulture); }
        }

        internal static string NewConditionalValueBasedLoggingRule
        {
            get { return ResourceManager.GetString("NewConditionalValueBasedLoggingRule", resourceCulture); }
        }

        internal static string OutputOptions_CustomCompressionToolTooltip
        {
            get { return ResourceManager.GetString("OutputOptions_CustomCompressionToolTooltip", resourceCulture); }
        }

        internal static string OutputOptions_FileNameTooltip
        {
            get { return ResourceManager.GetString("OutputOptions_FileNameTooltip", resourceCulture); }
        }

        internal static string OutputOptions_StorageFolderTooltip
        {
            get { return ResourceManager.GetString("OutputOptions_StorageFolderTooltip", resourceCulture); }
        }

        internal static string Point_DefaultName
        {
            get { return ResourceManager.GetString("Point_DefaultName", resourceCulture); }
        }

        internal static string Point_NewLabel
        {
            get { return ResourceManager.GetString("Point_NewLabel", resourceCulture); }
        }

        internal static string PointPane_HierarchyColumn_Name
        {
            get { return ResourceManager.GetString("PointPane_HierarchyColumn_Name", resourceCulture); }
        }

        internal static string PointPane_ProcessingBlockColumn_Name
        {
            get { return ResourceManager.GetString("PointPane_ProcessingBlockColumn_Name", resourceCulture); }
        }

        internal static string ServerDynamicData_LossOfPrecision
        {
            get { return ResourceManager.GetString("ServerDynamicData_LossOfPrecision", resourceCulture); }
        }

        internal static string Shaft_DefaultName
        {
            get { return ResourceManager.GetString("Shaft_DefaultName", resourceCulture); }
        }

        internal static string Shaft_NewLabel
        {
            get { return ResourceManager.GetString("Shaft_NewLabel", resourceCulture); }
        }

        internal static string StorageGroupsPane_ItemCount
        {
            get { return ResourceManager.GetString("StorageGroupsPane_ItemCount", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap transient_bg
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("transient_bg", resourceCulture); }
        }

        internal static string TransientStatesGroupPane_LimitsLabel
        {
            get { return ResourceManager.GetString("TransientStatesGroupPane_LimitsLabel", resourceCulture); }
        }

        internal static string TransientStatesGroupPane_ProfileLabel
        {
            get { return ResourceManager.GetString("TransientStatesGroupPane_ProfileLabel", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Trash
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Trash", resourceCulture); }
        }

        internal static string Vm600Rack_DefaultName
        {
            get { return ResourceManager.GetString("Vm600Rack_DefaultName", resourceCulture); }
        }

        internal static string Vm600Rack_NewLabel
        {
            get { return ResourceManager.GetString("Vm600Rack_NewLabel", resourceCulture); }
        }

        internal static string ERR_01_UnexpectedConfigurationNodeType
        {
            get { return ResourceManager.GetString("ERR_01_UnexpectedConfigurationNodeType", resourceCulture); }
        }

        internal static string IMG_16_BackupData
        {
            get { return ResourceManager.GetString("IMG_16_BackupData", resourceCulture); }
        }

        internal static string IMG_16_EraseData
        {
            get { return ResourceManager.GetString("IMG_16_EraseData", resourceCulture); }
        }

        internal static string IMG_16_OfflineDataStorage
        {
            get { return ResourceManager.GetString("IMG_16_OfflineDataStorage", resourceCulture); }
        }

        internal static string ALRABEX
        {
            get { return ResourceManager.GetString("ALRABEX", resourceCulture); }
        }

        internal static string Description
        {
            get { return ResourceManager.GetString("Description", resourceCulture); }
        }

        internal static string Machine
        {
            get { return ResourceManager.GetString("Machine", resourceCulture); }
        }

        internal static string MEASURING_POINT
        {
            get { return ResourceManager.GetString("MEASURING_POINT", resourceCulture); }
        }

        internal static string MemberNode_Column_MachineType_Short
        {
            get { return ResourceManager.GetString("MemberNode_Column_MachineType_Short", resourceCulture); }
        }

        internal static string Tree_HdaGrouping_HiddenGatewayName
        {
            get { return ResourceManager.GetString("Tree_HdaGrouping_HiddenGatewayName", resourceCulture); }
        }

        internal static string VM600_RackDefaultName
        {
            get { return ResourceManager.GetString("VM600_RackDefaultName", resourceCulture); }
        }
    }
}
