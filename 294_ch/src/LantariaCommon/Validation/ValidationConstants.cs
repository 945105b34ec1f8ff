namespace LantariaCommon.Validation;

public static class ValidationConstants
{
	public static readonly Guid StorageLocationTemporaryFilesId = new Guid("3f6b2d8e-91c4-4a57-b0e3-7d25c8a41f96");
}
