/*
 * Declares the COM-visible contract for graphic bar controls. Create builds a bar inside a parent
 * window and returns its window handle. Every other member takes that handle to move, show,
 * refresh, restyle or destroy the bar, or to read and set its integer range and value.
 */
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    [ComVisible(true)]
    [GuidAttribute("58D04CD9-AA7E-4C02-94D6-D69D6813C621")]
    public
    interface    IGraphicBarsMan
    {
        System.IntPtr    Create(System.IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight, System.Drawing.Color colorParentBackColor);
        enumErrorCodes Destroy(System.IntPtr hWndGraphicBar);
        /// <summary>
        /// COM clients cannot see this overload, which uses the managed GRAPHIC_BAR_SETTINGS. COM
        /// callers use the overload taking the wrapper's GRAPHIC_BAR_SETTINGS_DLL type.
        /// </summary>
        [ComVisible    (false)]
        enumErrorCodes GetGraphicalSettings(System.IntPtr hWndGraphicBar, ref GRAPHIC_BAR_SETTINGS settings);
        enumErrorCodes GetGraphicalSettings(System.IntPtr hWndGraphicBar, ref AdjMmsEngWrapper.GRAPHIC_BAR_SETTINGS_DLL settings);
        enumErrorCodes GetRange(System.IntPtr hWndGraphicBar, ref int nMinValue, ref int nMaxValue);
        enumErrorCodes GetValue(System.IntPtr hWndGraphicBar, ref int nValue);
        enumErrorCodes Move(System.IntPtr hWndGraphicBar, int nLeft, int nTop, int nWidth, int nHeight);
        enumErrorCodes Refresh(System.IntPtr hWndGraphicBar);
        enumErrorCodes SetFlatBorder(System.IntPtr hWndGraphicBar, int nWidth, System.Drawing.Color color);
        /// <summary>
        /// The hidden setter takes its struct by value, while the COM-visible one below takes the
        /// wrapper struct by ref.
        /// </summary>
        [ComVisible    (false)]
        enumErrorCodes SetGraphicalSettings(System.IntPtr hWndGraphicBar, GRAPHIC_BAR_SETTINGS settings);
        enumErrorCodes SetGraphicalSettings(System.IntPtr hWndGraphicBar, ref AdjMmsEngWrapper.GRAPHIC_BAR_SETTINGS_DLL settings);
        /// <summary>
        /// Range and value are plain integers, read back through ref by GetRange and GetValue.
        /// </summary>
        enumErrorCodes SetRange(System.IntPtr hWndGraphicBar, int nMinValue, int nMaxValue);
        enumErrorCodes SetValue(System.IntPtr hWndGraphicBar, int nValue);
        enumErrorCodes Show(System.IntPtr hWndGraphicBar, bool bShow);
    }
}
