namespace ch.AlraBex.Lantaria.Configuration.Xmc.Validation
{
  internal static class XmcValidationMessages
  {
    public const string OrbitVectorBandwidth = "71647e63-f431-4ba0-bd97-bd1c5498a4b3";

    public const string OrbitVectorResidual = "fefb601e-5890-4392-bb92-5a8d76855ccb";

    public const string OrbitVectorInvalidSamplingMode = "54d50528-6023-4d8b-904d-5ed3d1dc8e28";
  }
}
