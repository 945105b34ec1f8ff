/*
 * Static helpers shared by mimic components. They turn a time unit and a count into a TimeSpan,
 * map severity levels both ways between the platform SeverityLevel and MimicSeverityLevel, and
 * look up localized severity captions. They also flatten a control tree into a list. The posting
 * helpers create navigation and context-menu messages and hand them to the single MimicMessageLoop
 * instance, so callers never touch the loop themselves.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Messaging;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Properties;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base;
using SeverityLevel = ch.AlraBex.Lantaria.SeverityLevel;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common
{
    #region MimicHelper

    /// <summary>
    /// contains universal mimic functionalities
    /// </summary>
    public static class MimicHelper
    {
        /// <summary>
        /// The value goes only into the constructor slot (days, hours, minutes, seconds,
        /// milliseconds) whose condition matches, and a unit that matches none gives a zero
        /// TimeSpan. The constructor carries overflow upward, so Minute with 90 gives
        /// TimeSpan(0,0,90,0,0), which is 1 hour 30 minutes. The enum member whose number is 0
        /// fills the milliseconds slot.
        /// </summary>
        public static TimeSpan LifeTimeToTimespan(MimicTimeUnit unit, int value)
        {
            return new TimeSpan(
                        unit == MimicTimeUnit.Days ? value : 0,
                        unit == MimicTimeUnit.Hour ? value : 0,
                        unit == MimicTimeUnit.Minute ? value : 0,
                        unit == MimicTimeUnit.Second ? value : 0,
                        unit == 0 ? value : 0);
        }

        /// <summary>
        /// Severity0 to Severity4 are tested with Equals and a second argument of true, while
        /// NotApplicable and Unknown are tested with ==. A level that matches none of the seven
        /// throws ArgumentOutOfRangeException, so callers must only pass levels that have a mimic
        /// counterpart.
        /// </summary>
        public static MimicSeverityLevel SeverityLevelToMimicLevel(SeverityLevel level)
        {
            if (level.Equals(SeverityLevel.Severity0, true))
            {
                return MimicSeverityLevel.Severity0;
            }
            else if (level.Equals(SeverityLevel.Severity1, true))
            {
                return MimicSeverityLevel.Severity1;
            }
            else if (level.Equals(SeverityLevel.Severity2, true))
            {
                return MimicSeverityLevel.Severity2;
            }
            else if (level.Equals(SeverityLevel.Severity3, true))
            {
                return MimicSeverityLevel.Severity3;
            }
            else if (level.Equals(SeverityLevel.Severity4, true))
            {
                return MimicSeverityLevel.Severity4;
            }
            else if (level == SeverityLevel.NotApplicable)
            {
                return MimicSeverityLevel.NotApplicable;
            }
            else if (level == SeverityLevel.Unknown)
            {
                return MimicSeverityLevel.Unknown;
            }

            throw new ArgumentOutOfRangeException();
        }

        /// <summary>
        /// This is the reverse of SeverityLevelToMimicLevel, but it covers only seven mimic levels.
        /// Disabled and FaultySpeed, which MimicLevelToString does handle, have no platform
        /// counterpart and throw ArgumentOutOfRangeException here.
        /// </summary>
        public static SeverityLevel MimicLevelToSeverityLevel(MimicSeverityLevel level)
        {
            if (level.Equals(MimicSeverityLevel.Severity0))
            {
                return SeverityLevel.Severity0;
            }
            else if (level.Equals(MimicSeverityLevel.Severity1))
            {
                return SeverityLevel.Severity1;
            }
            else if (level.Equals(MimicSeverityLevel.Severity2))
            {
                return SeverityLevel.Severity2;
            }
            else if (level.Equals(MimicSeverityLevel.Severity3))
            {
                return SeverityLevel.Severity3;
            }
            else if (level.Equals(MimicSeverityLevel.Severity4))
            {
                return SeverityLevel.Severity4;
            }
            else if (level == MimicSeverityLevel.NotApplicable)
            {
                return SeverityLevel.NotApplicable;
            }
            else if (level == MimicSeverityLevel.Unknown)
            {
                return SeverityLevel.Unknown;
            }
            throw new ArgumentOutOfRangeException();
        }
        
        /// <summary>
        /// obtain all children recursively starting from root control
        /// </summary>
        /// <param name="rootControl">root control</param>
        /// <returns>list with childrens of root control</returns>
        public static List<Control> GetAllChildren(Control rootControl)
        {
            // The root is put first, and each child is followed by its whole subtree, giving
            // depth-first pre-order. For example, a form holding a panel that holds a button
            // yields [form, panel, button]. A control with no children yields a list holding only
            // itself.
            var componentsList = new List<Control> {rootControl};

            foreach (Control control in rootControl.Controls)
            {
                componentsList.AddRange(GetAllChildren(control));
            }

            return componentsList;
        }

        /// <summary>
        /// Each level maps to its localized caption, including Disabled and FaultySpeed. A number
        /// outside the enum's named members reaches the default branch and throws.
        /// </summary>
        public static string MimicLevelToString(MimicSeverityLevel level)
        {
            switch (level)
            {
                case MimicSeverityLevel.Severity0:
                    return ch.AlraBex.Lantaria.Client.Mimic.Properties.Resources.MimicSeverityLevelSeverity0;
                case MimicSeverityLevel.Severity1:
                    return ch.AlraBex.Lantaria.Client.Mimic.Properties.Resources.MimicSeverityLevelSeverity1;
                case MimicSeverityLevel.Severity2:
                    return ch.AlraBex.Lantaria.Client.Mimic.Properties.Resources.MimicSeverityLevelSeverity2;
                case MimicSeverityLevel.Severity3:
                    return ch.AlraBex.Lantaria.Client.Mimic.Properties.Resources.MimicSeverityLevelSeverity3;
                case MimicSeverityLevel.Severity4:
                    return ch.AlraBex.Lantaria.Client.Mimic.Properties.Resources.MimicSeverityLevelSeverity4;
                case MimicSeverityLevel.NotApplicable:
                    return ch.AlraBex.Lantaria.Client.Mimic.Properties.Resources.MimicSeverityLevelSeverityNotApplicable;
                case MimicSeverityLevel.Unknown:
                    return ch.AlraBex.Lantaria.Client.Mimic.Properties.Resources.MimicSeverityLevelSeverityUnknown;
                case MimicSeverityLevel.Disabled:
                    return ch.AlraBex.Lantaria.Client.Mimic.Properties.Resources.MimicSeverityLevelSeverityDisabled;
                case MimicSeverityLevel.FaultySpeed:
                    return ch.AlraBex.Lantaria.Client.Mimic.Properties.Resources.MimicSeverityLevelSeverityFaultySpeed;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public static void PostNavigationMessages(IMimicComponent component )
        {
            // A null target list posts nothing, and so does an empty one. Otherwise one message is
            // posted per target, in list order, each naming this component as sender.
            if ( component.NavigationTargets != null )
            {
                foreach ( var msg in component.NavigationTargets.Select(target => new MimicNavigationMessage(component, target)) )
                {
                    MimicMessageLoop.Instance.PostMessage(msg);
                }
            }
        }

        public static void PostShowContextMenuMessages(IMimicComponent component, 
                                                        MouseButtons button, Point location)
        {
            // Only the left button selects the left-click menu. Right, middle or any other button
            // value falls through to the right-click menu.
            var type = button == MouseButtons.Left
                           ? MimicContextMenuType.LeftClickContextMenu
                           : MimicContextMenuType.RightClickContextMenu;

            var msg = new MimicShowContextMenuMessage(component, type, location);
            MimicMessageLoop.Instance.PostMessage(msg);
        }
    }

    #endregion
}
