namespace ch.AlraBex.Lantaria.Client.Mimic
{
    public static class MimicAppConstants
    {
        public const string DIGITAL_APPEARANCE_FONT_NAME = "Courier New";

        public const string DIGITAL_APPEARANCE_FORMAT = "0.0";
    }
}
