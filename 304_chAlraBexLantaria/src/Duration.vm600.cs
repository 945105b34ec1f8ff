namespace ch.AlraBex.Lantaria
{
    public partial struct Duration
    {
        public double TotalSeconds => ToTimeSpan().TotalSeconds;
    }
}
