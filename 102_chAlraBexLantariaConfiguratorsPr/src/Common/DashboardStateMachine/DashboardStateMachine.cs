namespace ch.AlraBex.Lantaria.Configurators.Protect.Common.DashboardStateMachine;

public class DashboardStateMachine
{
}
