/*
 * Navigation target that points to a file outside the mimic documents by its full path and is
 * labelled with just the file name. Clone makes a shallow copy, so the copy refers to the same
 * path string.
 */
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Properties;
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization;

namespace ch.AlraBex.Lantaria.Client.Mimic.Navigation
{
    [Serializable]
    [DesignTimeVisible(false)]
    public class MimicExternalFileNavigationTarget : BaseMimicNavigationTarget
    {
        public MimicExternalFileNavigationTarget()
            : base()
        {
        }

        public MimicExternalFileNavigationTarget(SerializationInfo info, StreamingContext context)
            : base()
        {
        }

        [Browsable(false)]
        public string FullFilePath { get; set; }

        public override MimicNavigationTargetType TargetType
        {
            get { return MimicNavigationTargetType.ExternalDocument; }
        }

        public override object Clone()
        {
            return MemberwiseClone();
        }

        public override string GetLabel()
        {
            // Path.GetFileName keeps the part after the last directory separator, so
            // C:\docs\plan.pdf is labelled plan.pdf; a null path gives null.
            return Path.GetFileName(FullFilePath);
        }
    }
}
