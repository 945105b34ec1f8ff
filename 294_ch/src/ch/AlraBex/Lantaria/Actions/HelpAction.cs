/*
 * Holds one help entry's name, file path and menu settings (caption, shortcut keys, image); the
 * type is marked serializable.
 */
using System;

namespace ch.AlraBex.Lantaria.Actions
{
    [Serializable]
    public class HelpAction
    {

        public string Name { get; set; }
        public string FilePath { get; set; }
        public bool IncludedInMenu { get; set; }
        public string CaptionMenu { get; set; }
        public System.Windows.Forms.Keys ShortcutKeys { get; set; }
        public System.Drawing.Image Image { get; set; }

    }

}
