using System;

namespace ch.AlraBex.Lantaria.Print
{
    using Resources = ch.AlraBex.Lantaria.Winform.Properties.Resources;

    public static class CheckSelectionExtension
    {
        public static string GetName(this CheckSelection checkSelection)
        {
            string name = null;
            try
            {
                name = Resources.ResourceManager.GetString("CheckSelection_" + checkSelection, Resources.Culture);
            }
            catch (Exception)
            {
            }
            return string.IsNullOrEmpty(name) ? checkSelection.ToString() : name;
        }

        public static CheckSelection GetFromName(string name)
        {
            foreach (CheckSelection checkSelection in Enum.GetValues(typeof(CheckSelection)))
            {
                if (checkSelection.GetName() == name || checkSelection.ToString() == name)
                {
                    return checkSelection;
                }
            }
            throw new ArgumentOutOfRangeException(nameof(name));
        }
    }
}
