namespace ch.AlraBex.Lantaria.Common.Configuration.Items;

public interface ILantariaItemIdentifier
{
}
