/*
 * Navigation target that points to another mimic document by its configuration Guid. Its label
 * comes from whoever handles the static DocumentNameNeeded event, so the code that knows document
 * names supplies them. With no handler attached, a fixed resource text is shown instead. Clone
 * makes a shallow copy, which copies the Guid value in full.
 */
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Properties;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ch.AlraBex.Lantaria.Client.Mimic.Navigation
{
    [Serializable]
    [DesignTimeVisible(false)]
    public class MimicDocumentNavigationTarget : BaseMimicNavigationTarget
    {
        /// <summary>
        /// Receives the configuration Guid wrapped in EventArgs and returns the name to display.
        /// </summary>
        public delegate string DocumentNameNeededHandler(object sender, EventArgs<Guid> args);

        /// <summary>
        /// Static, so one handler serves every instance; GetLabel always passes a null sender.
        /// </summary>
        public static event DocumentNameNeededHandler DocumentNameNeeded;


        public MimicDocumentNavigationTarget()
            : base()
        {
        }

        public MimicDocumentNavigationTarget(SerializationInfo info, StreamingContext context)
            : base()
        {
        }

        [Browsable(false)]
        public Guid MimicConfigurationId { get; set; }

        public override MimicNavigationTargetType TargetType
        {
            get { return MimicNavigationTargetType.Document; }
        }


        public override object Clone()
        {
            return MemberwiseClone();
        }

        public override string  GetLabel()
        {
            // With several subscribers, the multicast call returns only the last handler's string.
            if (DocumentNameNeeded != null)
            {
                return DocumentNameNeeded(null, new EventArgs<Guid>(MimicConfigurationId));
            }
            return Properties.Resources.MimicDocumentNavigationTargetDocDefined;
        }
    }
}
