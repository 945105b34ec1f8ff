namespace ch.AlraBex.Lantaria.Client.Configurator
{
  internal enum YesNoCancel
  {
    Yes,
    No,
    Cancel
  }
}
