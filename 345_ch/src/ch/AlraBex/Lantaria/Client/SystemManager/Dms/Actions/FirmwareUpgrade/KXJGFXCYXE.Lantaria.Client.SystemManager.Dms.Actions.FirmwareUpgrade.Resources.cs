/*
 * Strongly typed access to the firmware upgrade strings and image. One lazily created
 * ResourceManager and one optional culture are shared by every property. Each property looks up
 * its key by exact name through that manager, so the texts follow the culture set in Culture or,
 * when none is set, the current UI culture. A key missing from the resources yields null from the
 * string properties.
 */
using System.Drawing;
using System.Resources;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.FirmwareUpgrade {
    /// <summary>
    /// The debugger attribute below lets stepping pass over these members. All members are static,
    /// so the class works as a lookup table with no per-instance state.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class FirmwareUpgradeResources {
        
        /// <summary>
        /// This stays null until ResourceManager is first read; after that it holds the one manager
        /// every property uses.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// This stays null unless Culture is set, and null tells the ResourceManager to use the
        /// current UI culture for each lookup.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// Every member is static, so an instance is never needed; the attribute only silences the
        /// analysis rule about uncalled code.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal FirmwareUpgradeResources() {
        }

        /// <summary>
        /// The manager is created on first read, bound to this class's assembly and to the base
        /// name shown. That name must match the embedded resource name, or lookups throw
        /// MissingManifestResourceException. Later reads return the stored manager.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Comparing by reference avoids any overloaded equality on the type.
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.FirmwareUpgrade.FirmwareUpgradeResources", typeof(FirmwareUpgradeResources).Assembly);
                    resourceMan = temp;
                }
                // Every property goes through this getter, so the first resource read of any kind
                // pays the cost of creating the manager.
                return resourceMan;
            }
        }

        /// <summary>
        /// Setting this changes the language of every later lookup in this class, because all
        /// properties pass resourceCulture; setting it back to null returns to the current UI
        /// culture.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Label for the Applications component, used by both ModuleVersions and
        /// RedboxModuleVersions.
        /// </summary>
        internal static string ComponentId_Applications {
            get {
                return ResourceManager.GetString("ComponentId_Applications", resourceCulture);
            }
        }
        
        /// <summary>
        /// Board version labels like this one are reached through ModuleVersions.ToLocalizedString
        /// rather than read directly.
        /// </summary>
        internal static string ComponentId_BaseBoardIntVer {
            get {
                return ResourceManager.GetString("ComponentId_BaseBoardIntVer", resourceCulture);
            }
        }

        internal static string ComponentId_BaseFinishedGoodPnr {
            get {
                return ResourceManager.GetString("ComponentId_BaseFinishedGoodPnr", resourceCulture);
            }
        }

        internal static string ComponentId_BaseHardwarePnr {
            get {
                return ResourceManager.GetString("ComponentId_BaseHardwarePnr", resourceCulture);
            }
        }

        /// <summary>
        /// The serial number, hardware part number and finished good part number labels come in
        /// base and module pairs, each mapped from its own FirmwareComponentId member.
        /// </summary>
        internal static string ComponentId_BaseSerialNumber {
            get {
                return ResourceManager.GetString("ComponentId_BaseSerialNumber", resourceCulture);
            }
        }

        internal static string ComponentId_DigitalBoardIntVer {
            get {
                return ResourceManager.GetString("ComponentId_DigitalBoardIntVer", resourceCulture);
            }
        }

        internal static string ComponentId_InterconnectBoardIntVer {
            get {
                return ResourceManager.GetString("ComponentId_InterconnectBoardIntVer", resourceCulture);
            }
        }

        internal static string ComponentId_InterfaceBoardIntVer {
            get {
                return ResourceManager.GetString("ComponentId_InterfaceBoardIntVer", resourceCulture);
            }
        }

        /// <summary>
        /// Label for the MacAddress component; like the other ComponentId entries it is fetched
        /// again on each read and not cached in this class.
        /// </summary>
        internal static string ComponentId_MacAddress {
            get {
                return ResourceManager.GetString("ComponentId_MacAddress", resourceCulture);
            }
        }

        internal static string ComponentId_ModuleFinishedGoodPnr {
            get {
                return ResourceManager.GetString("ComponentId_ModuleFinishedGoodPnr", resourceCulture);
            }
        }

        internal static string ComponentId_ModuleHardwarePnr {
            get {
                return ResourceManager.GetString("ComponentId_ModuleHardwarePnr", resourceCulture);
            }
        }

        internal static string ComponentId_ModuleSerialNumber {
            get {
                return ResourceManager.GetString("ComponentId_ModuleSerialNumber", resourceCulture);
            }
        }

        internal static string ComponentId_PsuBoardIntVer {
            get {
                return ResourceManager.GetString("ComponentId_PsuBoardIntVer", resourceCulture);
            }
        }

        /// <summary>
        /// Image behind FirmwareUpgradeActionDescriptor.Icon.
        /// </summary>
        internal static Bitmap DescriptorIcon {
            get {
                // GetObject returns null for a missing key, and the cast then yields a null
                // Bitmap; a stored object of another type makes the cast throw
                // InvalidCastException.
                object obj = ResourceManager.GetObject("DescriptorIcon", resourceCulture);
                return ((Bitmap)(obj));
            }
        }

        /// <summary>
        /// Menu text returned by FirmwareUpgradeActionDescriptor.Text.
        /// </summary>
        internal static string DescriptorText {
            get {
                return ResourceManager.GetString("DescriptorText", resourceCulture);
            }
        }

        /// <summary>
        /// The key string in each getter must match the resource entry exactly. Renaming a property
        /// alone changes nothing at run time, but renaming the entry in the resources makes that
        /// getter return null.
        /// </summary>
        internal static string FirmwareAndFileVersionDoesNotCorrespond {
            get {
                return ResourceManager.GetString("FirmwareAndFileVersionDoesNotCorrespond", resourceCulture);
            }
        }

        internal static string FirmwareNotCompatibleWithModuleFirmware_DeviceDoesNotContainsPnr {
            get {
                return ResourceManager.GetString("FirmwareNotCompatibleWithModuleFirmware_DeviceDoesNotContainsPnr", resourceCulture);
            }
        }

        internal static string FirmwareNotCompatibleWithModuleFirmware_FileWrongCompatibilityInformation {
            get {
                return ResourceManager.GetString("FirmwareNotCompatibleWithModuleFirmware_FileWrongCompatibilityInformation", resourceCulture);
            }
        }

        internal static string FirmwareNotCompatibleWithModuleFirmware_FirmwareTooOld {
            get {
                return ResourceManager.GetString("FirmwareNotCompatibleWithModuleFirmware_FirmwareTooOld", resourceCulture);
            }
        }

        internal static string FirmwareNotCompatibleWithModuleFirmware_FirmwareTooRecent {
            get {
                return ResourceManager.GetString("FirmwareNotCompatibleWithModuleFirmware_FirmwareTooRecent", resourceCulture);
            }
        }

        internal static string FirmwareUpgradePane_FromVersionToVersion {
            get {
                return ResourceManager.GetString("FirmwareUpgradePane_FromVersionToVersion", resourceCulture);
            }
        }

        internal static string FirmwareUpgradePane_Version {
            get {
                return ResourceManager.GetString("FirmwareUpgradePane_Version", resourceCulture);
            }
        }

        internal static string InvalidFirmwareUpgradeFile {
            get {
                return ResourceManager.GetString("InvalidFirmwareUpgradeFile", resourceCulture);
            }
        }

        /// <summary>
        /// Title of the wizard's completion page, set in FirmwareUpgradeActionDescriptor.Execute.
        /// </summary>
        internal static string MessageBoxTitle_FirmwareUpgrade {
            get {
                return ResourceManager.GetString("MessageBoxTitle_FirmwareUpgrade", resourceCulture);
            }
        }

        internal static string MessageBoxTitle_GetFirmwareVersions {
            get {
                return ResourceManager.GetString("MessageBoxTitle_GetFirmwareVersions", resourceCulture);
            }
        }

        /// <summary>
        /// Button captions, like every text here, are looked up anew on each read, so a change to
        /// Culture takes effect at the next read.
        /// </summary>
        internal static string NextButtonText {
            get {
                return ResourceManager.GetString("NextButtonText", resourceCulture);
            }
        }

        internal static string ProgessBar_WaitingOnDeviceReconnection {
            get {
                return ResourceManager.GetString("ProgessBar_WaitingOnDeviceReconnection", resourceCulture);
            }
        }

        /// <summary>
        /// Folder and file filter strings come in one pair per module type: Redbox here, then Xmsi,
        /// Xstat and Xtran below.
        /// </summary>
        internal static string RedboxFirmwareFileFilter {
            get {
                return ResourceManager.GetString("RedboxFirmwareFileFilter", resourceCulture);
            }
        }

        internal static string RedboxFirmwareFolder {
            get {
                return ResourceManager.GetString("RedboxFirmwareFolder", resourceCulture);
            }
        }

        internal static string UpgradeButtonText {
            get {
                return ResourceManager.GetString("UpgradeButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        /// Finish text on the completion page of the upgrade wizard.
        /// </summary>
        internal static string UpgradedSuccessfully {
            get {
                return ResourceManager.GetString("UpgradedSuccessfully", resourceCulture);
            }
        }
        
        internal static string UpgradeFirmwareMessage_AlreadyPaired {
            get {
                return ResourceManager.GetString("UpgradeFirmwareMessage_AlreadyPaired", resourceCulture);
            }
        }
        
        internal static string UpgradeFirmwareMessage_ComponentVersion {
            get {
                return ResourceManager.GetString("UpgradeFirmwareMessage_ComponentVersion", resourceCulture);
            }
        }
        
        internal static string UpgradeFirmwareMessage_ComponentVersionIsWrong {
            get {
                return ResourceManager.GetString("UpgradeFirmwareMessage_ComponentVersionIsWrong", resourceCulture);
            }
        }
        
        internal static string UpgradeFirmwareMessage_ConnectionRefused {
            get {
                return ResourceManager.GetString("UpgradeFirmwareMessage_ConnectionRefused", resourceCulture);
            }
        }
        
        internal static string UpgradeFirmwareMessage_FinishText {
            get {
                return ResourceManager.GetString("UpgradeFirmwareMessage_FinishText", resourceCulture);
            }
        }
        
        internal static string UpgradeFirmwareMessage_FirmwareUpgradedSuccessfully {
            get {
                return ResourceManager.GetString("UpgradeFirmwareMessage_FirmwareUpgradedSuccessfully", resourceCulture);
            }
        }
        
        internal static string UpgradeFirmwareMessage_Module {
            get {
                return ResourceManager.GetString("UpgradeFirmwareMessage_Module", resourceCulture);
            }
        }
        
        internal static string UpgradeFirmwareMessage_ModuleAlreadyPairedWith {
            get {
                return ResourceManager.GetString("UpgradeFirmwareMessage_ModuleAlreadyPairedWith", resourceCulture);
            }
        }
        
        /// <summary>
        /// Proceed text on that same completion page.
        /// </summary>
        internal static string UpgradeFirmwareMessage_ProceedText {
            get {
                return ResourceManager.GetString("UpgradeFirmwareMessage_ProceedText", resourceCulture);
            }
        }
        
        internal static string UpgradeFirmwareMessage_UnableToRetrieveCurrentFirmwareInformation {
            get {
                return ResourceManager.GetString("UpgradeFirmwareMessage_UnableToRetrieveCurrentFirmwareInformation", resourceCulture);
            }
        }
        
        internal static string UpgradeFirmwareMessage_UnableToRetrieveCurrentFirmwareInformationForModules {
            get {
                return ResourceManager.GetString("UpgradeFirmwareMessage_UnableToRetrieveCurrentFirmwareInformationForModules" +
                        "", resourceCulture);
            }
        }
        
        internal static string UpgradeFirmwareMessage_UpgradeFailedErrorText {
            get {
                return ResourceManager.GetString("UpgradeFirmwareMessage_UpgradeFailedErrorText", resourceCulture);
            }
        }
        
        internal static string UpgradeFirmwareMessage_UpgradeFailedOnFollowingModules {
            get {
                return ResourceManager.GetString("UpgradeFirmwareMessage_UpgradeFailedOnFollowingModules", resourceCulture);
            }
        }
        
        /// <summary>
        /// Window caption given to the upgrade wizard in Execute.
        /// </summary>
        internal static string WizardDialogText {
            get {
                return ResourceManager.GetString("WizardDialogText", resourceCulture);
            }
        }
        
        /// <summary>
        /// Xmsi pair of folder and filter texts, read in the same way as the Redbox pair above.
        /// </summary>
        internal static string XmsiFirmwareFileFilter {
            get {
                return ResourceManager.GetString("XmsiFirmwareFileFilter", resourceCulture);
            }
        }

        internal static string XmsiFirmwareFolder {
            get {
                return ResourceManager.GetString("XmsiFirmwareFolder", resourceCulture);
            }
        }

        internal static string XstatFirmwareFileFilter {
            get {
                return ResourceManager.GetString("XstatFirmwareFileFilter", resourceCulture);
            }
        }

        internal static string XstatFirmwareFolder {
            get {
                return ResourceManager.GetString("XstatFirmwareFolder", resourceCulture);
            }
        }

        internal static string XtranFirmwareFileFilter {
            get {
                return ResourceManager.GetString("XtranFirmwareFileFilter", resourceCulture);
            }
        }

        /// <summary>
        /// Last of the four folder entries, for Xtran modules.
        /// </summary>
        internal static string XtranFirmwareFolder {
            get {
                return ResourceManager.GetString("XtranFirmwareFolder", resourceCulture);
            }
        }
    }
}
