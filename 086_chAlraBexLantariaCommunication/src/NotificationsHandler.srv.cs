namespace ch.AlraBex.Lantaria.Communication;

public partial class NotificationsHandler<T>
{
    private const int DEFAULT_CAPACITY = 10;

    private readonly int _capacity = DEFAULT_CAPACITY;

    public NotificationsHandler() : this(typeof(T).Name)
    {
    }

    public NotificationsHandler(int capacity) : this(typeof(T).Name)
    {
        _capacity = capacity;
    }
}
