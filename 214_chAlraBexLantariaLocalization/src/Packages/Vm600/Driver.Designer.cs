namespace ch.AlraBex.Lantaria.Localization.Packages.Vm600
{
    using System.Diagnostics;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCodeAttribute()]
    public class Driver
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;
        internal Driver()
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager(StringTable.Get(5795), typeof(Driver).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture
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

        public static string AlarmBypass_UnknownError
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(5012), resourceCulture);
            }
        }

        public static string AlarmBypass_XnpError
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(4219), resourceCulture);
            }
        }

        public static string AlarmReset_UnknownError
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(4127), resourceCulture);
            }
        }

        public static string AlarmReset_XnpError
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(4151), resourceCulture);
            }
        }

        public static string ConnectionFailed
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(4292), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure1
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(6489), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure10
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(6524), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure100
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(6411), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure101
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(6440), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure102
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(6632), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure103
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(6271), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure104
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(6196), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure105
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(6306), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure106
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(1859), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure107
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(1888), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure108
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(1793), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure109
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(1830), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure11
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(1936), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure110
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(1958), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure111
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(1632), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure117
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(1537), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure118
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(1730), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure12
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(3112), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure17
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(3278), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure18
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(3308), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure19
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(3202), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure2
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(3038), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure20
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(2967), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure21
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(2995), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure22
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(2631), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure23
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(2665), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure24
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(2570), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure25
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(2806), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure26
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(2738), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure3
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(2399), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure33
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(2363), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure34
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(12931), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure35
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(12615), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure36
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(12653), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure37
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(12775), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure38
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(12677), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure39
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(12317), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure4
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(12339), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure40
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(12518), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure41
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(14671), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure42
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(14616), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure43
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(14837), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure5
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(8813), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure6
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(8704), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure7
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(8743), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure71
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(8922), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure73
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(8952), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure74
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(8879), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure75
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(8550), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure76
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(11480), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure77
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(11518), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure78
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(11420), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure79
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(11442), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure8
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(11252), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure80
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(10869), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure81
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(10806), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure811
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(10970), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure82
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(10985), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure83
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(10936), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure84
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(10590), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure85
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(10526), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure86
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(10556), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure87
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(10652), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure88
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(10442), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure89
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(21711), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure9
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(21741), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure96
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(21632), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure97
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(21670), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure98
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(21316), resourceCulture);
            }
        }

        public static string EventDataParser_BISTFailure99
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(21370), resourceCulture);
            }
        }

        public static string EventDataParser_DSI_Active
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(20175), resourceCulture);
            }
        }

        public static string EventDataParser_DSI_Inactive
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(20141), resourceCulture);
            }
        }

        public static string EventDataParser_GlobalSynch_GlobalSynchAchieved
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(19957), resourceCulture);
            }
        }

        public static string EventDataParser_GlobalSynch_GlobalSynchLost
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(19845), resourceCulture);
            }
        }

        public static string EventDataParser_POSTFailure100
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(19881), resourceCulture);
            }
        }

        public static string EventDataParser_POSTFailure101
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(19534), resourceCulture);
            }
        }

        public static string EventDataParser_POSTFailure102
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(19567), resourceCulture);
            }
        }

        public static string EventDataParser_POSTFailure103
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(19468), resourceCulture);
            }
        }

        public static string EventDataParser_POSTFailure113
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(19501), resourceCulture);
            }
        }

        public static string EventDataParser_POSTFailure115
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(18551), resourceCulture);
            }
        }

        public static string EventDataParser_POSTFailure116
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(18439), resourceCulture);
            }
        }

        public static string EventDataParser_POSTFailure119
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(18625), resourceCulture);
            }
        }

        public static string EventDataParser_POSTFailure23
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(18662), resourceCulture);
            }
        }

        public static string EventDataParser_POSTFailure24
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(30266), resourceCulture);
            }
        }

        public static string EventDataParser_POSTFailure25
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(30424), resourceCulture);
            }
        }

        public static string EventDataParser_POSTFailure26
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(30462), resourceCulture);
            }
        }

        public static string EventDataParser_POSTFailure27
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(30364), resourceCulture);
            }
        }

        public static string EventDataParser_POSTFailure28
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(30047), resourceCulture);
            }
        }

        public static string EventDataParser_POSTFailure29
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(29045), resourceCulture);
            }
        }

        public static string EventDataParser_POSTFailure30
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(29035), resourceCulture);
            }
        }

        public static string EventDataParser_POSTFailure31
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(28937), resourceCulture);
            }
        }

        public static string EventDataParser_POSTFailure32
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(28975), resourceCulture);
            }
        }

        public static string EventDataParser_POSTFailure92
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(29133), resourceCulture);
            }
        }

        public static string EventDataParser_POSTFailure93
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(29155), resourceCulture);
            }
        }

        public static string EventDataParser_POSTFailure94
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(28805), resourceCulture);
            }
        }

        public static string EventDataParser_POSTFailure95
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(32600), resourceCulture);
            }
        }

        public static string EventDataParser_POSTFailure97
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(32542), resourceCulture);
            }
        }

        public static string EventDataParser_POSTFailure98
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(31918), resourceCulture);
            }
        }

        public static string EventDataParser_POSTFailure99
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(31564), resourceCulture);
            }
        }

        public static string EventDataParser_RelayStatus_Deenergized
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(31586), resourceCulture);
            }
        }

        public static string EventDataParser_RelayStatus_Energized
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(31498), resourceCulture);
            }
        }

        public static string EventDataParser_SensorOk_Nok
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(31696), resourceCulture);
            }
        }

        public static string EventDataParser_SensorOk_Ok
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(31735), resourceCulture);
            }
        }

        public static string EventDataParser_Tacho1_Name
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(31723), resourceCulture);
            }
        }

        public static string EventDataParser_Tacho2_Name
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(31631), resourceCulture);
            }
        }

        public static string LockCard_UnknownError
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(31408), resourceCulture);
            }
        }

        public static string LockCard_XnpError
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(26337), resourceCulture);
            }
        }

        public static string PairingFailed
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(26259), resourceCulture);
            }
        }

        public static string TripMulitply_UnknownError
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(26241), resourceCulture);
            }
        }

        public static string TripMulitply_XnpError
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(26299), resourceCulture);
            }
        }
    }
}
