/*
 * Stores the chosen display mode as a protobuf-serialized Guid. Equality and the hash code both
 * rest only on that Guid, which keeps them consistent. Get falls back to Guid.Empty when the
 * serialized string is null or empty.
 */
using System;
using ProtoBuf;
using System.Xml.Convert;

namespace ch.AlraBex.Lantaria.Settings
{
    [Serializable]
    [ProtoContract(AsReferenceDefault = true)]
    public class UserInterfacePreferences : IEquatable<UserInterfacePreferences>
    {
        [ProtoMember(1)]
        public Guid DisplayModeIdentifier { get; set; }

        public UserInterfacePreferences(Guid displayModeIdentifier)
        {
            DisplayModeIdentifier = displayModeIdentifier;
        }

        public UserInterfacePreferences()
        {
            DisplayModeIdentifier = Guid.Empty;
        }

        public bool Equals(UserInterfacePreferences other)
        {
            return (other != null && DisplayModeIdentifier.Equals(other.DisplayModeIdentifier));
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as UserInterfacePreferences);
        }

        public override int GetHashCode()
        {
            return DisplayModeIdentifier.GetHashCode();
        }

        public static UserInterfacePreferences Get(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                return SerializationExtension.DeserializeObject<UserInterfacePreferences>(value);
            }

            return new UserInterfacePreferences();
        }

        public DisplayMode GetDisplayMode()
        {
            // When the stored Guid does not parse to a display mode, a 64-bit process gets
            // GraphicMode and any other process gets TextMode.
            if(!DisplayMode.TryParse(DisplayModeIdentifier, out var displayMode))
            {
                return LantariaEnvironment.Instance.Is64Process() ? DisplayMode.GraphicMode : DisplayMode.TextMode;
            }
            return displayMode;
        }
    }
}
