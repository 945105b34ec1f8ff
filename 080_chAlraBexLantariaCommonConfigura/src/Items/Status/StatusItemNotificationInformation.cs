/*
 * Holds one notification type as a value that protobuf-net can serialize, and that compares and
 * hashes by that type alone, so instances holding the same type count as equal.
 */
using ProtoBuf;
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Status
{
    /// <summary>
    /// AsReferenceDefault turns on protobuf-net reference tracking, so an instance met more than
    /// once is written once.
    /// </summary>
    [ProtoContract(AsReferenceDefault = true)]
    public class StatusItemNotificationInformation : IItemNotificationInformation, IEquatable<StatusItemNotificationInformation>
    {
        #region cstor

        /// <summary>
        /// Gives protobuf-net a way to create an instance before it fills in field 1.
        /// </summary>
        private StatusItemNotificationInformation()
        {

        }

        public StatusItemNotificationInformation(LantariaItemNotificationType notificationType)
        {
            _notificationType = notificationType;
        }



        #endregion

        #region Methods

        #region IEquatable<StatusItemNotificationInformation> Members

        public bool Equals(StatusItemNotificationInformation other)
        {
            // A null other yields false; otherwise the static object.Equals compares the two
            // types.
            return (other != null) && Equals(NotificationType, other.NotificationType);
        }

        #endregion

        #region Object Overrides - (Equals (GetHashCode))

        public override bool Equals(object obj)
        {
            return Equals(obj as StatusItemNotificationInformation);
        }

        public override int GetHashCode()
        {
            // Uses only the field that Equals compares, so equal instances get the same hash code.
            return NotificationType.GetHashCode();
        }

        #endregion

        #endregion

        #region properties

        /// <summary>
        /// Tag 1 names this field in serialized data, so renumbering it stops earlier data from
        /// reading back.
        /// </summary>
        [ProtoMember(1)]
        private readonly LantariaItemNotificationType _notificationType;

        public LantariaItemNotificationType NotificationType
        {
            get
            {
                return _notificationType;
            }
        }
        #endregion
    }
}
