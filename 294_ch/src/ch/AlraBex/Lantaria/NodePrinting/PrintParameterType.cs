namespace ch.AlraBex.Lantaria.NodePrinting
{
    public enum PrintParameterType
    {
        Font,
        ForeColor,
        BackColor,
        BorderColor,
        BorderSide,
        BorderWidth,
        BorderStyle,
        BorderDashStyle,
        HorizontalAlignement,
        VerticalAlignement,
        LeftPadding,
        RightPadding,
        TopPadding,
        BottomPadding,
        NodeDepthIndentation
    }
}
