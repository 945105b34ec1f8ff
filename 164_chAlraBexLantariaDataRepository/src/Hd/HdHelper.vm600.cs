namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public static partial class HdHelper
    {
        public const int SEVERITY_LEVEL_SIZE = 1;
    }
}
