namespace ch.AlraBex.Lantaria.Wpf.FrameworkExtensions.Behavior;

public class PreviewTextInputValidateError
{
    public PreviewTextInputValidateError(PreviewTextInputValidateResult result, string? message)
    {
        Result = result;
        Message = message;
    }

    public PreviewTextInputValidateResult Result { get; }

    public string? Message { get; }
}
