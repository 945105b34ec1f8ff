namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public abstract partial class Mpc4g2ProcessingBlock
{
    protected const string ProtectionObjectName = "Protection";

    protected const string MonitoringObjectName = "Monitoring";
}
