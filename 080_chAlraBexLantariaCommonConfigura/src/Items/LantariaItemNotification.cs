using ProtoBuf;
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items
{
    /// <summary>
    /// Struct, so default(LantariaItemNotification) skips the constructor checks and has a null
    /// identifier.
    /// </summary>
    [ProtoContract]
    public struct LantariaItemNotification<TIdentifier, TItem>
        where TIdentifier : class, ILantariaItemIdentifier
        where TItem : class, ILantariaItem
    {
        #region Fields
        [ProtoMember(1)]
        private readonly TIdentifier m_identifier;

        [ProtoMember(2)]
        private readonly LantariaItemNotificationType m_type;

        [ProtoMember(3)]
        private readonly TItem m_item;

        [ProtoMember(4)]
        private readonly DateTime m_notificationTimestamp;

        #endregion Fields

        #region Properties
        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public TIdentifier Identifier => m_identifier;

        /// <summary>Gets a value indicating the type of the notification.</summary>
        public LantariaItemNotificationType Type => m_type;

        /// <summary>Gets the associated item.</summary>
        public TItem Item => m_item;

        public DateTime NotificationTimestamp => m_notificationTimestamp;
        #endregion Properties

        #region Constructors
        /// <summary>Initializes a new instance of the LantariaItemNotification class.</summary>
        /// <param name="identifier">The identifier of the item.</param>
        /// <param name="type">The notification type.</param>
        /// <param name="item">The associated item.</param>
        /// <exception cref="ArgumentNullException">The identifier is null -or- The associated item is null.</exception>
        /// <exception cref="ArgumentException">The item may only be null if the type is of Deletion.</exception>
        public LantariaItemNotification(TIdentifier identifier, LantariaItemNotificationType type, TItem item, DateTime notificationTimestamp)
        {
            if (identifier == null)
            {
                throw new ArgumentNullException(nameof(identifier));
            }

            // Creation and Update need an item, and Deletion must have none. Any other type value
            // throws.
            switch (type)
            {
                case LantariaItemNotificationType.Addition:
                case LantariaItemNotificationType.Update:
                    if (item == null)
                    {
                        throw new ArgumentNullException(nameof(item));
                    }
                    break;

                case LantariaItemNotificationType.Deletion:
                    if (item != null)
                    {
                        throw new ArgumentException($"The {nameof(item)} may only be null if the {nameof(type)} is of Deletion.", nameof(item));
                    }
                    break;

                default:
                    throw new NotSupportedException();
            }

            m_identifier = identifier;
            m_type = type;
            m_item = item;
            m_notificationTimestamp = notificationTimestamp;
        }
        #endregion Constructors
    }
}
