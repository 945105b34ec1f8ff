/*
 * Flag values that combine as bits for converting EMF data to WMF, and a delegate type for hook
 * callbacks.
 */
using System;

namespace ch.AlraBex.Lantaria
{

    [Flags]
    public enum EmfToWmfBitsFlags
    {
        /// <summary>
        /// EMFTOWMFBITSFLAGS_DEFAULT
        /// </summary>
        EmfToWmfBitsFlagsDefault = 0,

        /// <summary>
        /// EMFTOWMFBITSFLAGS_EMBEDEMF
        /// </summary>
        EmfToWmfBitsFlagsEmbedEmf = 1,

        /// <summary>
        /// EMFTOWMFBITSFLAGS_INCLUDEPLACEABLE
        /// </summary>
        EmfToWmfBitsFlagsIncludePlaceable = 2,

        /// <summary>
        /// EMFTOWMFBITSFLAGS_NOXORCLIP
        /// </summary>
        EmfToWmfBitsFlagsNoXORClip = 4
    }

    /// <summary>
    /// Takes a hook code and two pointer-sized arguments, and returns Int32.
    /// </summary>
    public delegate Int32 HookProc(Int32 nCode, IntPtr wParam, IntPtr lParam);
}
