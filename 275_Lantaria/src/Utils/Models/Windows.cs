/*
 * Declares Win32 constants as C# types: a two-int point struct and enums of window show states,
 * popup-menu options, system metric indices, window order links, menu flags and system parameter
 * actions. The types hold no logic, so their correctness rests only on each number matching the
 * Windows value. Several enums give one number two names.
 */
using System;

namespace Utils.Models
{
    /// <summary>
    /// Struct fields are laid out sequentially by default, so X precedes Y, each 4 bytes, 8 bytes
    /// in all, matching a native two-int point.
    /// </summary>
    internal struct POINT
    {
        public int X;
        public int Y;
    }

    public enum SW
    {
        HIDE = 0,
        SHOWNORMAL = 1,
        /// <summary>
        /// NORMAL aliases SHOWNORMAL and MAXIMIZE aliases SHOWMAXIMIZED, so Enum.ToString on value
        /// 1 or 3 may return either name.
        /// </summary>
        NORMAL = 1,
        SHOWMINIMIZED = 2,
        SHOWMAXIMIZED = 3,
        MAXIMIZE = 3,
        SHOWNOACTIVATE = 4,
        SHOW = 5,
        MINIMIZE = 6,
        SHOWMINNOACTIVE = 7,
        SHOWNA = 8,
        RESTORE = 9,
        SHOWDEFAULT = 10,
        FORCEMINIMIZE = 11,
        /// <summary>
        /// MAX equals FORCEMINIMIZE, the highest value, so a check like value &lt;= SW.MAX accepts
        /// 0 through 11.
        /// </summary>
        MAX = 11
    }

    /// <summary>
    /// Options combine with bitwise OR, and the horizontal, vertical, button and orientation groups
    /// each have a zero-valued default, so LEFTALIGN | TOPALIGN | LEFTBUTTON is 0. Without the
    /// Flags attribute, a combined value such as RIGHTALIGN | RETURNCMD (0x0108) formats as the
    /// number 264.
    /// </summary>
    public enum TPM
    {
        LEFTALIGN = 0x0000,
        CENTERALIGN = 0x0004,
        RIGHTALIGN = 0x0008,

        TOPALIGN = 0x0000,
        VCENTERALIGN = 0x0010,
        BOTTOMALIGN = 0x0020,

        LEFTBUTTON = 0x0000,
        RIGHTBUTTON = 0x0002,

        HORIZONTAL = 0x0000,
        VERTICAL = 0x0040,

        NONOTIFY = 0x0080,
        RETURNCMD = 0x0100,

        RECURSE = 0x0001,
        HORPOSANIMATION = 0x0400,
        HORNEGANIMATION = 0x0800,
        VERPOSANIMATION = 0x1000,
        VERNEGANIMATION = 0x2000,
        NOANIMATION = 0x4000
    }

    /// <summary>
    /// Values are indices, not bits. Most run consecutively from 0x00, with gaps such as 0x18 to
    /// 0x1B and 0x53 to 0x55, and the last three jump to 0x1000, 0x2003 and 0x2004.
    /// </summary>
    public enum SM
    {
        CXSCREEN = 0x00,
        CYSCREEN = 0x01,
        CXVSCROLL = 0x02,
        CYHSCROLL = 0x03,
        CYCAPTION = 0x04,
        CXBORDER = 0x05,
        CYBORDER = 0x06,
        CXFIXEDFRAME = 0x07,
        CYFIXEDFRAME = 0x08,
        CYVTHUMB = 0x09,
        CXHTHUMB = 0x0A,
        CXICON = 0x0B,
        CYICON = 0x0C,
        CXCURSOR = 0x0D,
        CYCURSOR = 0x0E,
        CYMENU = 0x0F,
        CXFULLSCREEN = 0x10,
        CYFULLSCREEN = 0x11,
        CYKANJIWINDOW = 0x12,
        MOUSEPRESENT = 0x13,
        CYVSCROLL = 0x14,
        CXHSCROLL = 0x15,
        DEBUG = 0x16,
        SWAPBUTTON = 0x17,
        CXMIN = 0x1c,
        CYMIN = 0x1d,
        CXSIZE = 0x1e,
        CYSIZE = 0x1f,
        CXFRAME = 0x20,
        CYFRAME = 0x21,
        CXMINTRACK = 0x22,
        CYMINTRACK = 0x23,
        CXDOUBLECLK = 0x24,
        CYDOUBLECLK = 0x25,
        CXICONSPACING = 0x26,
        CYICONSPACING = 0x27,
        MENUDROPALIGNMENT = 0x28,
        PENWINDOWS = 0x29,
        DBCSENABLED = 0x2A,
        CMOUSEBUTTONS = 0x2B,
        SECURE = 0x2C,
        CXEDGE = 0x2D,
        CYEDGE = 0x2E,
        CXMINSPACING = 0x2F,
        CYMINSPACING = 0x30,
        CXSMICON = 0x31,
        CYSMICON = 0x32,
        CYSMCAPTION = 0x33,
        CXSMSIZE = 0x34,
        CYSMSIZE = 0x35,
        CXMENUSIZE = 0x36,
        CYMENUSIZE = 0x37,
        ARRANGE = 0x38,
        CXMINIMIZED = 0x39,
        CYMINIMIZED = 0x3A,
        CXMAXTRACK = 0x3B,
        CYMAXTRACK = 0x3C,
        CXMAXIMIZED = 0x3D,
        CYMAXIMIZED = 0x3E,
        NETWORK = 0x3F,
        CLEANBOOT = 0x43,
        CXDRAG = 0x44,
        CYDRAG = 0x45,
        SHOWSOUNDS = 0x46,
        CXMENUCHECK = 0x47,
        CYMENUCHECK = 0x48,
        SLOWMACHINE = 0x49,
        MIDEASTENABLED = 0x4A,
        MOUSEWHEELPRESENT = 0x4B,
        XVIRTUALSCREEN = 0x4C,
        YVIRTUALSCREEN = 0x4D,
        CXVIRTUALSCREEN = 0x4E,
        CYVIRTUALSCREEN = 0x4F,
        CMONITORS = 0x50,
        SAMEDISPLAYFORMAT = 0x51,
        IMMENABLED = 0x52,
        TABLETPC = 0x56,
        MEDIACENTER = 0x57,
        CMETRICS = 0x58,
        REMOTESESSION = 0x1000,
        CONVERTABLESLATEMODE = 0x2003,
        SYSTEMDOCKED = 0x2004
    }

    /// <summary>
    /// These are selectors, not bits, and OR-ing two of them yields another member: HWNDNEXT |
    /// HWNDPREV is 3, which is HWNDPREV.
    /// </summary>
    public enum GW
    {
        HWNDFIRST = 0,
        HWNDLAST = 1,
        HWNDNEXT = 2,
        HWNDPREV = 3,
        OWNER = 4,
        CHILD = 5,
        ENABLEDPOPUP = 6
    }

    /// <summary>
    /// Several names share a bit: END and HILITE are both 0x80, REMOVE and DEFAULT are 0x1000,
    /// DRAGOVER and SYSMENU are 0x2000, DRAGDROP and HELP are 0x4000, and GAP and MOUSESELECT are
    /// 0x8000. ToString may therefore show either name.
    /// </summary>
    [Flags]
    public enum MF
    {
        /// <summary>
        /// These three zero members, together with STRING, are defaults. HasFlag with any of them
        /// always returns true, so test for them by comparing the whole value with zero.
        /// </summary>
        UNCHECKED = 0x00000000,
        UNHILITE = 0x00000000,
        UNUSE = 0x00000000,

        GRAYED = 0x00000001,
        DISABLED = 0x00000002,
        CHECKED = 0x00000008,
        USECHECKBITMAPS = 0x00000200,
        STRING = 0x00000000,
        BITMAP = 0x00000004,
        OWNERDRAW = 0x00000100,
        POPUP = 0x00000010,
        MENUBARBREAK = 0x00000020,
        MENUBREAK = 0x00000040,
        HILITE = 0x00000080,
        DEFAULT = 0x00001000,
        SYSMENU = 0x00002000,
        HELP = 0x00004000,
        END = 0x00000080,
        MOUSESELECT = 0x00008000,
        REMOVE = 0x00001000,
        DRAGOVER = 0x00002000,
        DRAGDROP = 0x00004000,
        GAP = 0x00008000,
        USEBITMAP = 0x20000000,
        SEPARATOR = 0x00000800,
        UNICODE = 0x01000000
    }
    /// <summary>
    /// Every member carries an explicit value matching the Win32 action code, so inserting a
    /// member shifts nothing.
    /// </summary>
    public enum SPI
    {
        GETBEEP = 0x0001,
        GETMOUSE = 0x0003,
        GETBORDER = 0x0005,
        GETKEYBOARDSPEED = 0x000A,
        GETLOWPOWERTIMEOUT = 0x004F,
        GETPOWEROFFTIMEOUT = 0x0050,
        GETLOWPOWERACTIVE = 0x0053,
        GETPOWEROFFACTIVE = 0x0054,
        /// <summary>
        /// Each SET value is the Win32 action code for that setting, e.g. SETBEEP = 2.
        /// </summary>
        SETBEEP = 0x0002,
        SETMOUSE = 0x0004,
        SETBORDER = 0x0006,
        SETKEYBOARDSPEED = 0x000B,
        SETLOWPOWERTIMEOUT = 0x0051,
        SETPOWEROFFTIMEOUT = 0x0052,
        SETLOWPOWERACTIVE = 0x0055,
        SETPOWEROFFACTIVE = 0x0056,
        /// <summary>
        /// OR-ing 0x2000 into 92 (0x5C) gives 0x205C, which is 8284 decimal. OR equals addition
        /// here because 92 has no bit at 0x2000.
        /// </summary>
        SETMENURTLMIRRORING = 92 | 0x2000,

        GETWHEELSCROLLCHARS = 0x006C,
        SETWHEELSCROLLCHARS = 0x006D,
        GETWHEELSCROLLLINES = 0x0068,
        SETWHEELSCROLLLINES = 0x0069
    }

    /// <summary>
    /// SENDCHANGE aliases SENDWININICHANGE, and combining both distinct SPIF bits gives 0x0003.
    /// </summary>
    [Flags]
    public enum SPIF
    {
        UPDATEINIFILE = 0x0001,
        SENDWININICHANGE = 0x0002,
        SENDCHANGE = SENDWININICHANGE
    }
}
