/*
 * Wraps the recorder's enhanced spectrum feedback for COM clients. Until Init binds the owning
 * AudioSoundRecorderApiObj, m_recorder is null and all members except an early-rejected Create
 * would fail. The window calls go to the recorder's generic feedback helpers, tagged
 * FBK_SPECTR_ENH. The settings calls and Move go straight to the recorder's DJ engine object and
 * store the result in the recorder's shared m_errorLast. Each public settings method has a hidden
 * overload that takes the engine's *_DLL struct directly. The public versions translate between
 * the two forms: bool flags become 0/1 shorts, and colors and fonts are converted to and from the
 * engine's integer and LOGFONT forms.
 */
namespace AudioSoundRecorderApi
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using AdjMmsEngWrapper;

    [ComVisible(true)]
    [Guid("03A17893-23FC-4891-8803-D4AF4D1F5F4B")]
    [ProgId("AudioSoundRecorderApi.SpectrumEnh.4")]
    [ClassInterface(ClassInterfaceType.None)]
    public class SpectrumEnh : ISpectrumEnh
    {
        /// <summary>
        /// Win32 IsWindow returns nonzero only when the handle names an existing window; Create
        /// uses it to reject stale handles.
        /// </summary>
        [DllImport("user32.Dll")]
        internal static extern int IsWindow(IntPtr hwnd);

        /// <summary>
        /// GDI CreateFontIndirect builds a font from a LOGFONT and returns its handle; only the
        /// handle-based SettingsRulersGet overload uses it.
        /// </summary>
        [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr CreateFontIndirect([In, MarshalAs(UnmanagedType.LPStruct)] LOGFONT lplf);

        /// <summary>
        /// Owning recorder, supplying the engine object DJ, the recorder index, the color helpers
        /// and the m_errorLast field that every settings call writes.
        /// </summary>
        private AudioSoundRecorderApiObj m_recorder;

        public SpectrumEnh()
        {
        }

        /// <summary>
        /// Internal, so only code in this assembly can bind the recorder; nothing else assigns
        /// m_recorder.
        /// </summary>
        internal void Init(AudioSoundRecorderApiObj sender)
        {
            this.m_recorder = sender;
        }

        public enumErrorCodes Create(IntPtr hWndTarget)
        {
            enumErrorCodes eRet;
            // A zero handle is rejected before IsWindow is asked; either failure returns
            // ERR_INVALID_WINDOW without touching m_recorder.
            if ((hWndTarget.ToInt32() == 0) || (IsWindow(hWndTarget) == 0)) {
                eRet = enumErrorCodes.ERR_INVALID_WINDOW;
            } else {
                eRet = this.m_recorder.CreateFeedback(enumFeedbacks.FBK_SPECTR_ENH, hWndTarget);
            }
            return eRet;
        }

        /// <summary>
        /// Unlike Create, no handle check is made here; the parent handle and rectangle go to
        /// CreateFeedbackEx unchanged.
        /// </summary>
        public enumErrorCodes CreateNew(IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight)
        {
            return this.m_recorder.CreateFeedbackEx(enumFeedbacks.FBK_SPECTR_ENH, hWndParent, nLeft, nTop, nWidth, nHeight);
        }

        public enumErrorCodes Show(bool bShow)
        {
            return this.m_recorder.ShowFeedback(enumFeedbacks.FBK_SPECTR_ENH, bShow);
        }

        public enumErrorCodes SetHwnd(IntPtr hWndTarget)
        {
            return this.m_recorder.SetFeedbackHwnd(enumFeedbacks.FBK_SPECTR_ENH, hWndTarget);
        }

        public enumErrorCodes SetBackPictureFromFile(string strPathname)
        {
            // The path is first passed through the recorder's CheckUnicodePathname, and the string
            // it returns is what gets used.
            strPathname = this.m_recorder.CheckUnicodePathname(strPathname, false);
            return this.m_recorder.SetFeedbackBackPictureFromFile(enumFeedbacks.FBK_SPECTR_ENH, strPathname);
        }

        public enumErrorCodes SetBackPictureFromHandle(IntPtr hBitmap)
        {
            return this.m_recorder.SetFeedbackBackPictureFromHandle(enumFeedbacks.FBK_SPECTR_ENH, hBitmap);
        }

        /// <summary>
        /// Reads into a fresh engine struct and converts it field by field; on an engine error it
        /// returns early and leaves the caller's settings untouched.
        /// </summary>
        public enumErrorCodes SettingsGeneralGet(ref SPECTR_ENH_GENERAL_SETTINGS settings)
        {
            SPECTR_ENH_GENERAL_SETTINGS_DLL dllSettings = new SPECTR_ENH_GENERAL_SETTINGS_DLL();
            // The engine addresses this recorder's spectrum by m_nRecorderIndex + 1000 cast to
            // short, so recorder index 0 becomes 1000 and index 2 becomes 1002; every engine call
            // in this class uses the same id.
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.SpectrumEnhGetGeneralSettings((short)(this.m_recorder.m_nRecorderIndex + 1000), ref dllSettings);
            if (this.m_recorder.m_errorLast != enumErrorCodes.ERR_NOERROR) {
                return this.m_recorder.m_errorLast;
            }
            // Flags are compared with exactly 1, so any other stored value, including other
            // nonzero ones, reads as false.
            settings.bAppearance3d = dllSettings.bAppearance3d == 1;
            settings.nResolution = dllSettings.nResolution;
            // Enum casts do not validate, so a number the enum does not name passes through as an
            // unnamed enum value.
            settings.nGraphType = (enumSpectrumEnhTypes)dllSettings.nGraphType;
            settings.nFFTWindowType = (enumSpectrumEnhWindowTypes)dllSettings.nFFTWindowType;
            settings.bFreqGridVisible = dllSettings.bFreqGridVisible == 1;
            settings.bDbGridVisible = dllSettings.bDbGridVisible == 1;
            settings.bSubGridVisible = dllSettings.bSubGridVisible == 1;
            settings.bBackBitmapVisible = dllSettings.bBackBitmapVisible == 1;
            settings.bBackBitmapStretch = dllSettings.bBackBitmapStretch == 1;
            // IntToColor writes the converted color into the settings field through its ref
            // parameter.
            this.m_recorder.IntToColor(dllSettings.colorBackground, ref settings.colorBackground);
            this.m_recorder.IntToColor(dllSettings.colorFreqGrid, ref settings.colorFreqGrid);
            this.m_recorder.IntToColor(dllSettings.colorDbGrid, ref settings.colorDbGrid);
            this.m_recorder.IntToColor(dllSettings.colorSubGrid, ref settings.colorSubGrid);
            return this.m_recorder.m_errorLast;
        }

        /// <summary>
        /// Hidden from the editor; hands the caller's engine struct straight to the engine with no
        /// conversion, so flags stay 0/1 shorts and colors stay integers.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes SettingsGeneralGet(ref SPECTR_ENH_GENERAL_SETTINGS_DLL settings)
        {
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.SpectrumEnhGetGeneralSettings((short)(this.m_recorder.m_nRecorderIndex + 1000), ref settings);
            return this.m_recorder.m_errorLast;
        }

        /// <summary>
        /// The engine struct is built fresh from the caller's settings, so all these fields are
        /// written on each call; to change a single value, read with SettingsGeneralGet first and
        /// then pass the edited struct back.
        /// </summary>
        public enumErrorCodes SettingsGeneralSet(SPECTR_ENH_GENERAL_SETTINGS settings)
        {
            SPECTR_ENH_GENERAL_SETTINGS_DLL dllSettings = new SPECTR_ENH_GENERAL_SETTINGS_DLL();
            // true becomes 1 and false becomes 0, matching the == 1 test in the getter.
            dllSettings.bAppearance3d = (short)(settings.bAppearance3d ? 1 : 0);
            dllSettings.nResolution = settings.nResolution;
            dllSettings.nGraphType = (int)settings.nGraphType;
            dllSettings.nFFTWindowType = (int)settings.nFFTWindowType;
            dllSettings.bFreqGridVisible = (short)(settings.bFreqGridVisible ? 1 : 0);
            dllSettings.bDbGridVisible = (short)(settings.bDbGridVisible ? 1 : 0);
            dllSettings.bSubGridVisible = (short)(settings.bSubGridVisible ? 1 : 0);
            dllSettings.bBackBitmapVisible = (short)(settings.bBackBitmapVisible ? 1 : 0);
            dllSettings.bBackBitmapStretch = (short)(settings.bBackBitmapStretch ? 1 : 0);
            dllSettings.colorBackground = this.m_recorder.ColorToInt(settings.colorBackground);
            dllSettings.colorFreqGrid = this.m_recorder.ColorToInt(settings.colorFreqGrid);
            dllSettings.colorDbGrid = this.m_recorder.ColorToInt(settings.colorDbGrid);
            dllSettings.colorSubGrid = this.m_recorder.ColorToInt(settings.colorSubGrid);
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.SpectrumEnhSetGeneralSettings((short)(this.m_recorder.m_nRecorderIndex + 1000), ref dllSettings);
            return this.m_recorder.m_errorLast;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes SettingsGeneralSet(ref SPECTR_ENH_GENERAL_SETTINGS_DLL settings)
        {
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.SpectrumEnhSetGeneralSettings((short)(this.m_recorder.m_nRecorderIndex + 1000), ref settings);
            return this.m_recorder.m_errorLast;
        }

        public enumErrorCodes SettingsRulersGet(ref SPECTR_ENH_RULERS_SETTINGS settings, ref Font fontText)
        {
            // The face-name buffer holds 256 chars; its length is passed by ref alongside it, and
            // its value after the call is not read here.
            int nCharNameLen = 0x100;
            char[] szText = new char[nCharNameLen];

            SPECTR_ENH_RULERS_SETTINGS_DLL dllSettings = new SPECTR_ENH_RULERS_SETTINGS_DLL();
            ADJ_LOGFONT_DLL dllFont = new ADJ_LOGFONT_DLL();
            // The engine fills the ruler settings, the font fields and the face-name buffer in one
            // call.
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.SpectrumEnhGetRulersSettings((short)(this.m_recorder.m_nRecorderIndex + 1000), ref dllSettings, ref dllFont, szText, ref nCharNameLen);
            if (this.m_recorder.m_errorLast != enumErrorCodes.ERR_NOERROR) {
                return this.m_recorder.m_errorLast;
            }
            settings.bLinearScale = dllSettings.bLinearScale == 1;
            settings.bScaleTopVisible = dllSettings.bScaleTopVisible == 1;
            settings.bScaleBottomVisible = dllSettings.bScaleBottomVisible == 1;
            settings.bScaleLeftVisible = dllSettings.bScaleLeftVisible == 1;
            settings.bScaleRightVisible = dllSettings.bScaleRightVisible == 1;
            this.m_recorder.IntToColor(dllSettings.colorBackground, ref settings.colorBackground);
            this.m_recorder.IntToColor(dllSettings.colorTicks, ref settings.colorTicks);
            this.m_recorder.IntToColor(dllSettings.colorText, ref settings.colorText);
            // The engine's ADJ_LOGFONT_DLL is a separate type, so its fields are copied one by one
            // into the LOGFONT that System.Drawing accepts.
            LOGFONT logFont = new LOGFONT();
            logFont.lfHeight = dllFont.lfHeight;
            logFont.lfWidth = dllFont.lfWidth;
            logFont.lfEscapement = dllFont.lfEscapement;
            logFont.lfOrientation = dllFont.lfOrientation;
            logFont.lfWeight = dllFont.lfWeight;
            logFont.lfItalic = dllFont.lfItalic;
            logFont.lfUnderline = dllFont.lfUnderline;
            logFont.lfStrikeOut = dllFont.lfStrikeOut;
            logFont.lfCharSet = dllFont.lfCharSet;
            logFont.lfOutPrecision = dllFont.lfOutPrecision;
            logFont.lfClipPrecision = dllFont.lfClipPrecision;
            logFont.lfQuality = dllFont.lfQuality;
            logFont.lfPitchAndFamily = dllFont.lfPitchAndFamily;
            // The face name is built from the whole buffer, then Trim removes leading and trailing
            // white space.
            logFont.lfFaceName = new string(szText);
            logFont.lfFaceName = logFont.lfFaceName.Trim();
            // Font.FromLogFont creates a managed Font, which replaces whatever the caller's
            // fontText referred to.
            fontText = Font.FromLogFont(logFont);
            return this.m_recorder.m_errorLast;
        }

        /// <summary>
        /// Hidden overload: the engine fills the caller's struct directly, and the font is returned
        /// as a GDI font handle that the receiver should release with DeleteObject.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes SettingsRulersGet(ref SPECTR_ENH_RULERS_SETTINGS_DLL settings, ref int hFontText)
        {
            int nCharNameLen = 0x100;
            char[] szText = new char[nCharNameLen];

            ADJ_LOGFONT_DLL dllFont = new ADJ_LOGFONT_DLL();
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.SpectrumEnhGetRulersSettings((short)(this.m_recorder.m_nRecorderIndex + 1000), ref settings, ref dllFont, szText, ref nCharNameLen);
            if (this.m_recorder.m_errorLast != enumErrorCodes.ERR_NOERROR) {
                return this.m_recorder.m_errorLast;
            }
            LOGFONT logFont = new LOGFONT();
            logFont.lfHeight = dllFont.lfHeight;
            logFont.lfWidth = dllFont.lfWidth;
            logFont.lfEscapement = dllFont.lfEscapement;
            logFont.lfOrientation = dllFont.lfOrientation;
            logFont.lfWeight = dllFont.lfWeight;
            logFont.lfItalic = dllFont.lfItalic;
            logFont.lfUnderline = dllFont.lfUnderline;
            logFont.lfStrikeOut = dllFont.lfStrikeOut;
            logFont.lfCharSet = dllFont.lfCharSet;
            logFont.lfOutPrecision = dllFont.lfOutPrecision;
            logFont.lfClipPrecision = dllFont.lfClipPrecision;
            logFont.lfQuality = dllFont.lfQuality;
            logFont.lfPitchAndFamily = dllFont.lfPitchAndFamily;
            logFont.lfFaceName = new string(szText);
            logFont.lfFaceName = logFont.lfFaceName.Trim();
            // CreateFontIndirect makes a new GDI font on every call, so repeated reads yield
            // distinct handles.
            hFontText = (int)CreateFontIndirect(logFont);
            return this.m_recorder.m_errorLast;
        }

        /// <summary>
        /// Converts flags and colors as SettingsGeneralSet does; fontText must be non-null, since
        /// its ToHfont is called.
        /// </summary>
        public enumErrorCodes SettingsRulersSet(SPECTR_ENH_RULERS_SETTINGS settings, Font fontText)
        {
            SPECTR_ENH_RULERS_SETTINGS_DLL dllSettings = new SPECTR_ENH_RULERS_SETTINGS_DLL();
            dllSettings.bLinearScale = (short)(settings.bLinearScale ? 1 : 0);
            dllSettings.bScaleTopVisible = (short)(settings.bScaleTopVisible ? 1 : 0);
            dllSettings.bScaleBottomVisible = (short)(settings.bScaleBottomVisible ? 1 : 0);
            dllSettings.bScaleLeftVisible = (short)(settings.bScaleLeftVisible ? 1 : 0);
            dllSettings.bScaleRightVisible = (short)(settings.bScaleRightVisible ? 1 : 0);
            dllSettings.colorBackground = this.m_recorder.ColorToInt(settings.colorBackground);
            dllSettings.colorTicks = this.m_recorder.ColorToInt(settings.colorTicks);
            dllSettings.colorText = this.m_recorder.ColorToInt(settings.colorText);
            // ToHfont creates a GDI font handle from the managed Font; it reaches the engine as an
            // int.
            int hFontText = (int)fontText.ToHfont();
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.SpectrumEnhSetRulersSettings((short)(this.m_recorder.m_nRecorderIndex + 1000), ref dllSettings, hFontText);
            return this.m_recorder.m_errorLast;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes SettingsRulersSet(ref SPECTR_ENH_RULERS_SETTINGS_DLL settings, ref int hFontText)
        {
            // hFontText is taken by ref but only read; the handle is passed on by value.
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.SpectrumEnhSetRulersSettings((short)(this.m_recorder.m_nRecorderIndex + 1000), ref settings, hFontText);
            return this.m_recorder.m_errorLast;
        }

        /// <summary>
        /// Same read-then-convert pattern as SettingsGeneralGet, returning early on an engine
        /// error.
        /// </summary>
        public enumErrorCodes SettingsWaveGet(ref SPECTR_ENH_WAVE_SETTINGS settings)
        {
            SPECTR_ENH_WAVE_SETTINGS_DLL dllSettings = new SPECTR_ENH_WAVE_SETTINGS_DLL();
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.SpectrumEnhGetWaveSettings((short)(this.m_recorder.m_nRecorderIndex + 1000), ref dllSettings);
            if (this.m_recorder.m_errorLast != enumErrorCodes.ERR_NOERROR) {
                return this.m_recorder.m_errorLast;
            }
            // Transparency is copied unchanged; this class applies no range check.
            settings.nAreaTransparency = dllSettings.nAreaTransparency;
            settings.bClearSpectralViewOnEnd = dllSettings.bClearSpectralViewOnEnd == 1;
            this.m_recorder.IntToColor(dllSettings.colorLineTopLeftChan, ref settings.colorLineTopLeftChan);
            this.m_recorder.IntToColor(dllSettings.colorLineTopRightChan, ref settings.colorLineTopRightChan);
            this.m_recorder.IntToColor(dllSettings.colorLineCoveredLeftChan, ref settings.colorLineCoveredLeftChan);
            this.m_recorder.IntToColor(dllSettings.colorLineCoveredRightChan, ref settings.colorLineCoveredRightChan);
            this.m_recorder.IntToColor(dllSettings.colorAreaLeftChan, ref settings.colorAreaLeftChan);
            this.m_recorder.IntToColor(dllSettings.colorAreaRightChan, ref settings.colorAreaRightChan);
            this.m_recorder.IntToColor(dllSettings.colorAreaCoveredLeftChan, ref settings.colorAreaCoveredLeftChan);
            this.m_recorder.IntToColor(dllSettings.colorAreaCoveredRightChan, ref settings.colorAreaCoveredRightChan);
            this.m_recorder.IntToColor(dllSettings.colorVertLineSpectralView, ref settings.colorVertLineSpectralView);
            return this.m_recorder.m_errorLast;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes SettingsWaveGet(ref SPECTR_ENH_WAVE_SETTINGS_DLL settings)
        {
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.SpectrumEnhGetWaveSettings((short)(this.m_recorder.m_nRecorderIndex + 1000), ref settings);
            return this.m_recorder.m_errorLast;
        }

        /// <summary>
        /// Builds the engine struct from all wave fields, so every wave setting is written on each
        /// call.
        /// </summary>
        public enumErrorCodes SettingsWaveSet(SPECTR_ENH_WAVE_SETTINGS settings)
        {
            SPECTR_ENH_WAVE_SETTINGS_DLL dllSettings = new SPECTR_ENH_WAVE_SETTINGS_DLL();
            dllSettings.nAreaTransparency = settings.nAreaTransparency;
            dllSettings.bClearSpectralViewOnEnd = (short)(settings.bClearSpectralViewOnEnd ? 1 : 0);
            dllSettings.colorLineTopLeftChan = this.m_recorder.ColorToInt(settings.colorLineTopLeftChan);
            dllSettings.colorLineTopRightChan = this.m_recorder.ColorToInt(settings.colorLineTopRightChan);
            dllSettings.colorLineCoveredLeftChan = this.m_recorder.ColorToInt(settings.colorLineCoveredLeftChan);
            dllSettings.colorLineCoveredRightChan = this.m_recorder.ColorToInt(settings.colorLineCoveredRightChan);
            dllSettings.colorAreaLeftChan = this.m_recorder.ColorToInt(settings.colorAreaLeftChan);
            dllSettings.colorAreaRightChan = this.m_recorder.ColorToInt(settings.colorAreaRightChan);
            dllSettings.colorAreaCoveredLeftChan = this.m_recorder.ColorToInt(settings.colorAreaCoveredLeftChan);
            dllSettings.colorAreaCoveredRightChan = this.m_recorder.ColorToInt(settings.colorAreaCoveredRightChan);
            dllSettings.colorVertLineSpectralView = this.m_recorder.ColorToInt(settings.colorVertLineSpectralView);
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.SpectrumEnhSetWaveSettings((short)(this.m_recorder.m_nRecorderIndex + 1000), ref dllSettings);
            return this.m_recorder.m_errorLast;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes SettingsWaveSet(ref SPECTR_ENH_WAVE_SETTINGS_DLL settings)
        {
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.SpectrumEnhSetWaveSettings((short)(this.m_recorder.m_nRecorderIndex + 1000), ref settings);
            return this.m_recorder.m_errorLast;
        }

        /// <summary>
        /// Unlike the window calls, Move bypasses the feedback helpers and goes straight to the
        /// engine with the recorder id; the coordinates pass through unchanged.
        /// </summary>
        public enumErrorCodes Move(int nLeft, int nTop, int nWidth, int nHeight)
        {
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.SpectrumEnhMove((short)(this.m_recorder.m_nRecorderIndex + 1000), nLeft, nTop, nWidth, nHeight);
            return this.m_recorder.m_errorLast;
        }
    }
}
