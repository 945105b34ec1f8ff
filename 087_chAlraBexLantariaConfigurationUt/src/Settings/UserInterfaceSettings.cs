/*
 * Protobuf contract wrapping the preferences that LantariaUserInterfaceSettings.ApplySettings
 * installs.
 */
using ch.AlraBex.Lantaria.Settings;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Settings
{
	[ProtoContract]
	public class UserInterfaceSettings
	{
		[ProtoMember(1)]
		public UserInterfacePreferences UserInterfacePreferences { get; set; }
	}
}
