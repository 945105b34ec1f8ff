namespace ch.AlraBex.Lantaria.Client.Vision.DurationCounters.Properties
{
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager(typeof(Resources).FullName, typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string ContextMenuItem_SelectedDurationCounters => ResourceManager.GetString(nameof(ContextMenuItem_SelectedDurationCounters));
    }
}
