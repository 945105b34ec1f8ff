namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Base
{
    public class MimicRuntimeContext
    {
        public int GuiUpdateRateInMs { get; set; }
    }
}
