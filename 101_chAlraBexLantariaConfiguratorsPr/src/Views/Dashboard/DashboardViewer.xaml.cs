/*
 * NoSystemSelected is zero, so it is the enum's default value.
 */
namespace ch.AlraBex.Lantaria.Configurators.Protect.Core.Views.Dashboard;
public enum DashboardState
{
    NoSystemSelected = 0,
    Activating,
    Available
}
