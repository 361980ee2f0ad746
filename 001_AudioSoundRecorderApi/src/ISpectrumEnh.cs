/*
 * Defines the COM dispatch interface for the enhanced spectrum feedback. Through it a client can
 * attach the spectrum to an existing window or create it as a child window, show and move it, and
 * set its background picture. It also reads and writes its general, ruler and wave settings. Every
 * member reports its outcome as an enumErrorCodes value.
 */
namespace AudioSoundRecorderApi
{
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;

    /// <summary>
    /// InterfaceIsIDispatch exposes the members only through IDispatch, so clients reach them by
    /// the DispId values below, and renumbering one would break callers bound to the old number.
    /// </summary>
    [ComVisible(true)]
    [Guid("CF0DBB32-000A-49E4-96FE-E8C1A3FA055E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ISpectrumEnh
    {
        [DispId(1)]
        enumErrorCodes Create(IntPtr hWndTarget);

        [DispId(2)]
        enumErrorCodes Show(bool bShow);

        [DispId(3)]
        enumErrorCodes SetHwnd(IntPtr hWndTarget);

        [DispId(4)]
        enumErrorCodes SetBackPictureFromFile(string strPathname);

        [DispId(5)]
        enumErrorCodes SetBackPictureFromHandle(IntPtr hBitmap);

        /// <summary>
        /// The Get members take their structs by ref so the caller's own struct is filled in place.
        /// </summary>
        [DispId(100)]
        enumErrorCodes SettingsGeneralGet(ref SPECTR_ENH_GENERAL_SETTINGS settings);

        [DispId(101)]
        enumErrorCodes SettingsGeneralSet(SPECTR_ENH_GENERAL_SETTINGS settings);

        [DispId(200)]
        enumErrorCodes SettingsRulersGet(ref SPECTR_ENH_RULERS_SETTINGS settings, ref Font fontText);

        [DispId(201)]
        enumErrorCodes SettingsRulersSet(SPECTR_ENH_RULERS_SETTINGS settings, Font fontText);

        [DispId(250)]
        enumErrorCodes SettingsWaveGet(ref SPECTR_ENH_WAVE_SETTINGS settings);

        [DispId(251)]
        enumErrorCodes SettingsWaveSet(SPECTR_ENH_WAVE_SETTINGS settings);

        [DispId(300)]
        enumErrorCodes CreateNew(IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight);

        [DispId(301)]
        enumErrorCodes Move(int nLeft, int nTop, int nWidth, int nHeight);
    }
}
