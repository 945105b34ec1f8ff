namespace ch.AlraBex.Lantaria.Common.Configuration.Items.States;

using ProtoBuf;

[ProtoContract(AsReferenceDefault = true)]
public class StateItemNotification : ItemNotification<StateItemNotificationInformation, ILantariaStateItem>
{
    #region Constructors for serialization

    private StateItemNotification()
    {
    }

    #endregion

    #region Public constructors

    public StateItemNotification(StateItemNotificationInformation notificationInformation, ILantariaStateItem item)
        : base(notificationInformation, item)
    {
    }

    #endregion
}
