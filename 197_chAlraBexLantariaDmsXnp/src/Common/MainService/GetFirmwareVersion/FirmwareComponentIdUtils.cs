namespace ch.AlraBex.Lantaria.Dms.Xnp.Common.MainService.GetFirmwareVersion {

    public static class FirmwareComponentIdUtils {

        public static string GetXmlComponentIdentifier(FirmwareComponentId componentId) {
            return componentId.ToString();
        }
    }
}
