namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks.DynamicProcessing
{
    public partial class XmxAuxiliaryDynamicProcessing
    {
        public XmxSpectrumAveragingMethod SpectrumAveragingMethod
        {
            get { return GetValue<XmxSpectrumAveragingMethod>(nameof(SpectrumAveragingMethod)); }
            set { SetValue(value, nameof(SpectrumAveragingMethod)); }
        }

        public int SpectrumAverageNumber
        {
            get { return GetValue<int>(nameof(SpectrumAverageNumber)); }
            set { SetValue(value, nameof(SpectrumAverageNumber)); }
        }
    }
}
