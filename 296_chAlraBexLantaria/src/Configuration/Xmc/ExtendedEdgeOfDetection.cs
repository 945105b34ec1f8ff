namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    public enum ExtendedEdgeOfDetection
    {
        Rising,
        Falling,
        Both
    }
}
