namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery
{
    /// <summary>   Connection target. </summary>
    public class ConnectionTarget
    {
        /// <summary>   Gets the connection descriptor. </summary>
        /// <value> The connection descriptor. </value>
        public Common.Configuration.MachineComponents.MachineComponentConnectionDescriptor ConnectionDescriptor { get; }

        /// <summary>   Gets the component. </summary>
        /// <value> The component. </value>
        public DescribedMachineComponent Component { get; }

        /// <summary>   Initializes a new instance of the ConnectionTarget class. </summary>
        /// <param name="component">                The component. </param>
        /// <param name="connectionDescriptor">     The connection descriptor. </param>
        public ConnectionTarget(DescribedMachineComponent component, Common.Configuration.MachineComponents.MachineComponentConnectionDescriptor connectionDescriptor)
        {
            // The pair is kept as given, with no check that the descriptor belongs to the
            // component; callers that need that rule must check it themselves.
            ConnectionDescriptor = connectionDescriptor;
            Component = component;
        }
    }
}
