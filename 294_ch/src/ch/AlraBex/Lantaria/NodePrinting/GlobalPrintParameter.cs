namespace ch.AlraBex.Lantaria.NodePrinting
{
    public enum GlobalPrintParameter
    {
        InterSectionVerticalMargin,
        InterComponentVerticalMargin,
        NodeHeaderHeight,
        PageNumberFormat,
        PageHeaderColor,
        PageHeaderFont,
        DateTimeFormat
    }
}
