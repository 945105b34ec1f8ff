namespace ch.AlraBex.Lantaria.Client.Plot
{
    public interface IActionBarViewModel
    {
    }
}
