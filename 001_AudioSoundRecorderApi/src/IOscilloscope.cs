/*
 * Declares the COM-visible contract for an oscilloscope view: colors, line width, type and zoom
 * percentage as properties, plus window placement. Create attaches to an existing target window,
 * while CreateNew takes a parent window and a rectangle. SetHwnd retargets the view, and Resize,
 * Show and the background-picture methods act on whatever window the view currently uses.
 */
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true)]
    [GuidAttribute("F588C351-DB08-4352-8D7C-E1FA011028E8")]
    public
    interface    IOscilloscope
    {
        System.Drawing.Color ColorBackground
        {
            set;
            get;
        }

        System.Drawing.Color ColorLine
        {
            set;
            get;
        }

        enumErrorCodes Create(System.IntPtr hWndTarget);
        enumErrorCodes CreateNew(System.IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight);

        short LineWidth
        {
            set;
            get;
        }

        enumErrorCodes Resize(int nWidth, int nHeight);
        enumErrorCodes SetBackPictureFromFile(string strPathname);
        /// <summary>
        /// Takes a bitmap handle as an alternative to loading the background from a file path.
        /// </summary>
        enumErrorCodes SetBackPictureFromHandle(System.IntPtr hBitmap);
        enumErrorCodes SetHwnd(System.IntPtr hWndTarget);
        enumErrorCodes Show(bool bShow);

        enumOscillType Type
        {
            set;
            get;
        }

        short ZoomPerc
        {
            set;
            get;
        }
    }
}
