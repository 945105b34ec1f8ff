namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.FirmwareUpgrade {
    internal static class FirmwarePreparationTable {
        public const string HardwarePnr = "HardwarePnr";
        public const string FinishedGoodPnr = "FinishedGoodPnr";
        public const string VmPnr = "VmPnr";
        public const string LoPnr = "LoPnr";
        public const string Vm600Pnr = "Vm600Pnr";
        public const string RedboxPnr = "RedboxPnr";
        public const string TacPnr = "TacPnr";
        public const string TmPnr = "TmPnr";
    }
}
