namespace ch.AlraBex.Lantaria.Controls;

public enum FileErrorType
{
	None,
	EmptyFileName,
	FileNotExists,
	InvalidFileName
}
