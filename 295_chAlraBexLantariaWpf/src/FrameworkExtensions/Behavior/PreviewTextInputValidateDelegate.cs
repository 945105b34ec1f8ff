namespace ch.AlraBex.Lantaria.Wpf.FrameworkExtensions.Behavior;

/// <summary>
/// Validates the text that results from a text input
/// </summary>
/// <param name="newText">The text after the input</param>
/// <param name="error">The validation error, if any</param>
/// <returns>True if the text is valid</returns>
public delegate bool PreviewTextInputValidateDelegate(string newText, out PreviewTextInputValidateError error);
