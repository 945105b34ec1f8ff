namespace ch.AlraBex.Lantaria.Xnp;

using Resources = ch.AlraBex.Lantaria.Xnp.Properties.Resources;

public static class XnpErrorCodeExtension
{
	public static string ToLocalizedString(this XnpErrorCode errorCode)
	{
		return errorCode switch
		{
			XnpErrorCode.Failure => Resources.XnpErrorCode_Failure, 
			XnpErrorCode.Unknown => Resources.XnpErrorCode_Unknown, 
			XnpErrorCode.XnpVersionNotSupported => Resources.XnpErrorCode_XnpVersionNotSupported, 
			XnpErrorCode.RequestReceiveTimeout => Resources.XnpErrorCode_RequestReceiveTimeout, 
			XnpErrorCode.WrongDevice => Resources.XnpErrorCode_WrongDevice, 
			XnpErrorCode.WrongService => Resources.XnpErrorCode_WrongService, 
			XnpErrorCode.UnknownCommand => Resources.XnpErrorCode_UnknownCommand, 
			XnpErrorCode.UnsupportedCommandVersion => Resources.XnpErrorCode_UnsupportedCommandVersion, 
			XnpErrorCode.UnexpectedAnswer => Resources.XnpErrorCode_UnexpectedAnswer, 
			XnpErrorCode.InvalidArgument => Resources.XnpErrorCode_InvalidArgument, 
			XnpErrorCode.UnsupportedCommand => Resources.XnpErrorCode_UnsupportedCommand, 
			XnpErrorCode.NotPaired => Resources.XnpErrorCode_NotPaired, 
			XnpErrorCode.ConnectionRefused => Resources.XnpErrorCode_ConnectionRefused, 
			XnpErrorCode.ConnectionTimeout => Resources.XnpErrorCode_ConnectionTimeout, 
			XnpErrorCode.NotConfigured => Resources.XnpErrorCode_NotConfigured, 
			XnpErrorCode.ConfigurationFileSizeTooBig => Resources.XnpErrorCode_ConfigurationFileSizeTooBig, 
			XnpErrorCode.ModuleLocked => Resources.XnpErrorCode_ModuleLocked, 
			XnpErrorCode.MonitoringConfiguredButNotRunning => Resources.XnpErrorCode_MonitoringConfiguredButNotRunning, 
			XnpErrorCode.ModuleLockedInFailsafe => Resources.XnpErrorCode_ModuleLockedInFailsafe, 
			_ => errorCode.ToString(), 
		};
	}
}
