using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2;


using CompatibilityResult = ch.AlraBex.Lantaria.CompatibilityResult;



/// <summary>
/// This class implements all the XNP functions relating to getting device info. 
/// </summary>
public class XmcGetDeviceInfo : ch.AlraBex.Lantaria.Xnp.DeviceDriver.IGetDeviceInfo {
	#region SINGLETON

	private static ch.AlraBex.Lantaria.Xnp.DeviceDriver.IGetDeviceInfo _instance = null;

	///<summary>Singleton instance. </summary>
	public static ch.AlraBex.Lantaria.Xnp.DeviceDriver.IGetDeviceInfo Instance { 
		get {
			_instance ??= new XmcGetDeviceInfo ();
			return _instance;
		}
	}
	private XmcGetDeviceInfo () {
		// Constructor intentionally left empty.
	}

	#endregion
	
	public static CompatibilityResult Execute (ch.AlraBex.Lantaria.Xnp.IXnpSocket tcpSocket) {
		// Expected protocol and object model versions are both fixed at 2; this class checks no
		// other versions.
		return GetDeviceInfo.CheckCompatibility (tcpSocket, 2u /*protocol versions 2*/, 2u /*object model 2 */);		
	}

    public void GetDeviceInformation (ch.AlraBex.Lantaria.Xnp.IXnpSocket tcpSocket, out CompatibilityResult compatibilityResult ) 
    {
		// Interface entry point runs the same static check, so the singleton keeps no state.
		compatibilityResult = Execute (tcpSocket);
	}
}
