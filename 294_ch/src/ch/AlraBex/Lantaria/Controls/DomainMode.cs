namespace ch.AlraBex.Lantaria.Controls
{
    public enum DomainMode
    {
        LocalHost,
        DataInterface,
        LocalHostAndDataInterface
    }
}
