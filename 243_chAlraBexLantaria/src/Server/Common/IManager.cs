namespace ch.AlraBex.Lantaria.Server.Common;

public interface IManager : ICoreComponent
{
}
