namespace ch.AlraBex.Lantaria.Common.Configuration
{
    [Flags]
    public enum ActivationState
    {
        Active = 1,
        NotActive = 2,
        Disabled = 6,
        InheritedNotActive = 10,
        Masked = 16,
        New = 32,
        Deleted = 64
    }
}
