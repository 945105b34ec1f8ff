/*
 * Shared string constants: validation regex patterns, the XML file extension, and two group
 * captions that TreeItemComparer matches case-insensitively to keep those groups first in
 * ascending order.
 */
namespace ch.AlraBex.Lantaria
{
    public sealed class CommonConstants
    {
        public const string WINDOWS_FOLDER_VALIDATION_REGEX_PATTERN = @"^(?:([a-zA-Z]):\\)((?:[\x00\x20-\x29\x2b-\x39\x3b-\x3e\x40-\x7b\x7d-\xff]+(\\)?)?)$";
        public const string FILE_NAME_VALIDATION_REGEX_PATTERN = @"^([\x00\x20-\x29\x2b-\x39\x3b-\x3e\x40-\x7b\x7d-\xff]+)$";
        public const string INVALID_CHARACTERS_IN_FILE_NAME = @"^[^\\\./:\*\?\<>\|]{1}[^\\/:\*\?""<>\|]{0,254}$";
        public const string XML_EXT = @".xml";
        /// <summary>
        /// Each dotted label is 1 to 63 letters, digits or hyphens without a leading or trailing
        /// hyphen; the final label is 2 to 6 letters.
        /// </summary>
        public const string MAIL_SERVER_ADDRESS_REGEX = @"^([a-zA-Z0-9]([a-zA-Z0-9\-]{0,61}[a-zA-Z0-9])?\.)+[a-zA-Z]{2,6}$";
        public const string VALID_EMAIL_REGEX = @"^[_a-zA-Z0-9-]+(\.[_a-zA-Z0-9-]+)*@[a-zA-Z0-9-]+(\.[a-zA-Z0-9-]+)*\.(([0-9]{1,3})|([a-zA-Z]{1,3})|(aero|coop|info|museum|name))$";
        public const string SPECTRA_AND_WAVEFORMS_TEXT = "Spectra and Waveforms";
        public const string SPECTRA_TEXT = "Spectra";
    }
}
