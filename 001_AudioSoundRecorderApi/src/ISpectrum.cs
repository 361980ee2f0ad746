/*
 * Declares the COM-visible contract for a spectrum view: band width, colors, peaks, logarithmic
 * scaling and zoom percentage as properties. Create attaches to a target window, CreateNew builds
 * one inside a parent window, and SetHwnd retargets it. GetTable exposes the band values to the
 * caller.
 */
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true)]
    [GuidAttribute("EA302488-08BD-4D65-8A7E-12FE8EAAC437")]
    public
    interface    ISpectrum
    {
        short BandsWidth
        {
            set;
            get;
        }

        System.Drawing.Color ColorBackground
        {
            set;
            get;
        }

        System.Drawing.Color ColorBands
        {
            set;
            get;
        }

        System.Drawing.Color ColorPeaks
        {
            set;
            get;
        }

        enumErrorCodes Create(System.IntPtr hWndTarget);
        enumErrorCodes CreateNew(System.IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight);
        /// <summary>
        /// Fills a caller-owned buffer behind tableValues. nTableLength tells the callee how many
        /// entries it may write, so the caller must allocate at least that many.
        /// </summary>
        enumErrorCodes GetTable(System.IntPtr tableValues, int nTableLength);
        bool HasPeaks
        {
            set;
            get;
        }
        enumErrorCodes Resize(int nWidth, int nHeight);
        enumErrorCodes SetBackPictureFromFile(string strPathname);
        enumErrorCodes SetBackPictureFromHandle(System.IntPtr hBitmap);
        enumErrorCodes SetHwnd(System.IntPtr hWndTarget);
        /// <summary>
        /// Sets how many bands are drawn. Passing the same count to GetTable gives one entry per
        /// band.
        /// </summary>
        enumErrorCodes SetNumberOfBands(short nBands);
        enumErrorCodes Show(bool bShow);

        bool UseLogarithmic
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
