namespace ch.AlraBex.Lantaria.Client.Plot
{
    public static class PlotDisplayModeIds
    {
        public const string GROUP_ALL = "97f421da-bd9d-442c-8c19-b30ac83ac0fe";

        public const string UNGROUP_ALL = "bd0487f0-e9aa-44ec-b8d3-49a0898e6ae6";
    }
}
