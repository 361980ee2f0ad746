using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.IO;
using System.ComponentModel;

namespace AudioSoundRecorderApi
{
    /// <summary>
    /// A COM-visible wrapper that forwards each call to the recorder's engine and records the
    /// result in the recorder's shared last-error field. Methods marked EditorBrowsable Never take
    /// the engine's own struct layouts directly, for COM clients, and skip the managed conversion.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("8DAD15F2-1756-4696-AA87-FCBA42AB9F3A")]
    [System.Runtime.InteropServices.ProgId("AudioSoundRecorderApi.WaveformAnalyzer.4")]
    public class WaveformAnalyzer : IWaveformAnalyzer
    {
        /// <summary>
        /// This is the owning recorder. It supplies the engine wrapper, the index used to address
        /// this analyzer, and the shared last-error field that every method updates.
        /// </summary>
        private AudioSoundRecorderApiObj m_recorder;

        /// <summary>
        /// Used by the handle-based getters to turn an engine LOGFONT into a GDI font handle for
        /// COM callers.
        /// </summary>
        [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr CreateFontIndirect([In, MarshalAs(UnmanagedType.LPStruct)] LOGFONT lplf);

        /// <summary>
        /// Default constructor; initializes the object
        /// </summary>
        public WaveformAnalyzer()
        {
        }

        /// <summary>
        /// Intializes the local class instance ref
        /// </summary>
        /// <param name="sender">AudioSoundRecorderApiObj instance</param>
        internal void Init(AudioSoundRecorderApiObj sender)
        {
            // Every method reads m_recorder, so Init must run before any other call. Otherwise
            // each call fails on a null reference.
            m_recorder = sender;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes Create(IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight, System.Drawing.Color colorParentBackColor)
        {
            // The parent background colour is converted to the engine's integer colour form before
            // the window is created.
            int lColor = m_recorder.ColorToInt(colorParentBackColor);
            // Every engine call addresses this analyzer by the recorder index plus 1000. All
            // methods here must use the same offset to reach the same instance.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerCreateDotNet((short)(m_recorder.m_nRecorderIndex + 1000), hWndParent, nLeft, nTop, nWidth, nHeight, lColor);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes Move(int nLeft, int nTop, int nWidth, int nHeight)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerMove((short)(m_recorder.m_nRecorderIndex + 1000), nLeft, nTop, nWidth, nHeight);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes Show(bool bShow)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerShow((short)(m_recorder.m_nRecorderIndex + 1000), bShow);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes Destroy()
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerDestroy((short)(m_recorder.m_nRecorderIndex + 1000));
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes Refresh()
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerRefresh((short)(m_recorder.m_nRecorderIndex + 1000));
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes AnalyzeFullSound()
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerAnalyzeSound((short)(m_recorder.m_nRecorderIndex + 1000));
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GetAnalysisInfo(ref int nTotalPeaksDetected, ref float fPeakDurationInMs, ref int nMaxPeakLeft, ref int nMaxPeakRight)
        {
            // All four results come back through the ref arguments and are meaningful only on
            // ERR_NOERROR.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerInfoGet((short)(m_recorder.m_nRecorderIndex + 1000), ref nTotalPeaksDetected, ref fPeakDurationInMs, ref nMaxPeakLeft, ref nMaxPeakRight);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes AnalyzeAbort()
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CancelAnalyseSoundWaveform((short)(m_recorder.m_nRecorderIndex + 1000));
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes FreeMemory()
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerFreeMemory((short)(m_recorder.m_nRecorderIndex + 1000));
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GetDisplayRange(ref int nBeginPosInMs, ref int nEndPosInMs)
        {
            // Both ends are filled by the engine and are in milliseconds.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGetDisplayRange((short)(m_recorder.m_nRecorderIndex + 1000), ref nBeginPosInMs, ref nEndPosInMs);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes SetDisplayRange(int nBeginPosInMs, int nEndPosInMs)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerSetDisplayRange((short)(m_recorder.m_nRecorderIndex + 1000), nBeginPosInMs, nEndPosInMs);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GetSelection(ref bool bSelectionAvailable, ref int nBeginPosInMs, ref int nEndPosInMs)
        {
            // When bSelectionAvailable comes back false, the positions should not be treated as a
            // selection.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGetSelection((short)(m_recorder.m_nRecorderIndex + 1000), ref bSelectionAvailable, ref nBeginPosInMs, ref nEndPosInMs);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes SetSelection(bool bSelectionAvailable, int nBeginPosInMs, int nEndPosInMs)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerSetSelection((short)(m_recorder.m_nRecorderIndex + 1000), bSelectionAvailable, nBeginPosInMs, nEndPosInMs);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GetDisplayWidth(ref int nWidthInMs, ref int nWidthInPixels)
        {
            // Gives the visible span both in milliseconds and in pixels, so the ratio of the two
            // converts between them.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGetDisplayWidth((short)(m_recorder.m_nRecorderIndex + 1000), ref nWidthInMs, ref nWidthInPixels);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes Scroll(int nPixels)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerScroll((short)(m_recorder.m_nRecorderIndex + 1000), nPixels);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes ZoomToSelection(bool bRemoveSelectionAfterZoom)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerZoomToSelection((short)(m_recorder.m_nRecorderIndex + 1000), bRemoveSelectionAfterZoom);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes ZoomToFullSound()
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerZoomToFullSound((short)(m_recorder.m_nRecorderIndex + 1000));
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes ZoomIn()
        {
            // Zoom direction is chosen by the second argument: 0 zooms in and 1 zooms out.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerZoom((short)(m_recorder.m_nRecorderIndex + 1000), 0);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes ZoomOut()
        {
            // Direction 1 is zoom out, the counterpart of ZoomIn's 0.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerZoom((short)(m_recorder.m_nRecorderIndex + 1000), 1);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes SetTrackerCursors(enumTrackerCursorModes nCursorMode, IntPtr hCursorResize, IntPtr hCursorPan)
        {
            // The cursor mode is narrowed to 16 bits. The two cursor handles are passed through
            // unchanged.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerSetCursors((short)(m_recorder.m_nRecorderIndex + 1000), (short)nCursorMode, hCursorResize, hCursorPan);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes MouseSelectionEnable(bool bEnable)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerEnableSelection((short)(m_recorder.m_nRecorderIndex + 1000), bEnable);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes SetBackPictureFromFile(string strPathname, enumBitmapModes nMode)
        {
            // Input file, so CheckUnicodePathname is called with false.
            strPathname = m_recorder.CheckUnicodePathname(strPathname, false);
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerSetBackPictureFromFile((short)(m_recorder.m_nRecorderIndex + 1000), strPathname, (short)nMode);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes SetBackPictureFromHandle(IntPtr hBitmap, enumBitmapModes nMode)
        {
            // The handle is cast to a 32-bit integer for the engine. A handle value wider than 32
            // bits would not fit in this cast.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerSetBackPictureFromHandle((short)(m_recorder.m_nRecorderIndex + 1000), (Int32)hBitmap, (short)nMode);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes SetVerticalZoomFactor(short nZoomPercentage)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerSetVerticalZoomFactor((short)(m_recorder.m_nRecorderIndex + 1000), nZoomPercentage);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GetRectangle(enumWaveAnalyzerRectangles nIdRectangle, Int16 nIdSecondary, ref int nLeft, ref int nTop, ref int nWidth, ref int nHeight)
        {
            // The rectangle ID and the secondary ID are both 16-bit values for the engine.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGetRectangle((short)(m_recorder.m_nRecorderIndex + 1000), (short)nIdRectangle, nIdSecondary, ref nLeft, ref nTop, ref nWidth, ref nHeight);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GetMinMaxPeakLevelsForRange(int nBeginPosInMs, int nEndPosInMs, ref float fPeakMin, ref float fPeakMax, enumWaveformTypes nWaveformType)
        {
            // The waveform type selects which data the min and max come from. The levels are
            // returned as floats through the refs.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.GetSoundWaveformMinMaxPeakLevelsForRange((short)(m_recorder.m_nRecorderIndex + 1000), nBeginPosInMs, nEndPosInMs, ref fPeakMin, ref fPeakMax, (short)nWaveformType);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes BitmapViewSaveToFile(int nStartPos, int nEndPos, int nBitmapWidth, int nBitmapHeight, enumWaveformTypes nWaveformType, string strPathname, enumGraphicFormats nFormat, int nFormatParameter)
        {
            // The true flag marks this pathname as an output file for CheckUnicodePathname.
            // Loaders pass false.
            strPathname = m_recorder.CheckUnicodePathname(strPathname, true);
            enumErrorCodes ret = (enumErrorCodes)m_recorder.DJ.CreateSoundWaveformOnSizedBitmap2((short)(m_recorder.m_nRecorderIndex + 1000), nStartPos, nEndPos, nBitmapWidth, nBitmapHeight, (short)nWaveformType, strPathname, (short)nFormat, nFormatParameter);
            // Both branches store and return ret. The split leaves the result the same as
            // assigning it directly.
            if (ret == enumErrorCodes.ERR_NOERROR)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return m_recorder.m_errorLast;
            }
            else
            {
                m_recorder.m_errorLast = ret;
                return m_recorder.m_errorLast;
            }
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public IntPtr BitmapViewSaveToMemory(int nStartPos, int nEndPos, int nBitmapWidth, int nBitmapHeight, enumWaveformTypes nWaveformType)
        {
            // The empty pathname asks for the bitmap to be built without saving it to a file. It
            // is then fetched as a handle.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CreateSoundWaveformOnSizedBitmap((short)(m_recorder.m_nRecorderIndex + 1000), nStartPos, nEndPos, nBitmapWidth, nBitmapHeight, (short)nWaveformType, "");
            // If creation fails, IntPtr.Zero is returned, so callers must check the result or
            // m_errorLast before using the handle.
            if (m_recorder.m_errorLast != enumErrorCodes.ERR_NOERROR)
                return IntPtr.Zero;
            // The handle is fetched only after a successful create, because it reads the bitmap
            // the previous call just made.
            return (IntPtr)m_recorder.DJ.GetSoundWaveformBitmap((short)(m_recorder.m_nRecorderIndex + 1000));
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes PositionLineWidthSet(int nWidthInPixels)
        {
            // The width is narrowed to a 16-bit value for the engine, so values outside the short
            // range wrap around.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerSetPositionLineWidth((short)(m_recorder.m_nRecorderIndex + 1000), (short)nWidthInPixels);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes PlaybackLineWidthSet(int nWidthInPixels)
        {
            // The width is narrowed to a 16-bit value for the engine.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerSetPlaybackLineWidth((short)(m_recorder.m_nRecorderIndex + 1000), (short)nWidthInPixels);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes BitmapViewDrawToHdc(IntPtr hDC, int nPosLeft, int nPosTop, int nWidth, int nHeight, enumWaveformStereoModes nWaveformStereoMode, bool bUseHalfColorsForPeaks, bool bShowMaskedGraphicItems, int nStartPos, int nEndPos)
        {
            // The device context handle is narrowed to a 32-bit int for the engine call.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.DrawWaveformOnHDC((short)(m_recorder.m_nRecorderIndex + 1000), (int)hDC, nPosLeft, nPosTop, nWidth, nHeight, (short)nWaveformStereoMode, bUseHalfColorsForPeaks, bShowMaskedGraphicItems, nStartPos, nEndPos);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes BitmapViewGraphicItemsMaskSet(enumGraphicItemMaskValues nGraphicItemsMask)
        {
            // The mask is shared with SnapshotViewGraphicItemsMaskSet, and the last call wins.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemsMaskSet((short)(m_recorder.m_nRecorderIndex + 1000), (int)nGraphicItemsMask);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public int BitmapViewGetWidth(int nStartPos, int nEndPos)
        {
            // The engine returns either a non-negative peak count or a negative error code in one
            // integer.
            int nRet = m_recorder.DJ.GetSoundWaveformPeaksNumForRange((short)(m_recorder.m_nRecorderIndex + 1000), nStartPos, nEndPos);
            // Zero counts as success here, so an empty range gives a width of zero with no error.
            if (nRet >= 0)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return nRet;
            }
            m_recorder.m_errorLast = (enumErrorCodes)nRet;
            return (int)m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public Int16 GraphicItemVerticalLineAdd(string strFriendlyName, string strDescription, int nPositionInMs, WANALYZER_VERTICAL_LINE settings)
        {
            // Managed settings are copied field by field into the engine layout. Enums become ints
            // and colours go through ColorToInt.
            AdjMmsEngWrapper.WANALYZER_VERTICAL_LINE_DLL sett = new AdjMmsEngWrapper.WANALYZER_VERTICAL_LINE_DLL();
            // m_errorLast is reset first because a successful add returns only the new ID and
            // would otherwise leave an older error in place.
            m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;

            sett.color = m_recorder.ColorToInt(settings.color);
            sett.nDashStyle = (int)settings.nDashStyle;
            sett.nWidth = settings.nWidth;
            sett.nTranspFactor = settings.nTranspFactor;
            sett.nHighCap = (int)settings.nHighCap;
            sett.nLowCap = (int)settings.nLowCap;
            sett.nDashCap = (int)settings.nDashCap;

            Int16 uID = m_recorder.DJ.WaveformAnalyzerGraphicItemVerticalLineAddEx((short)(m_recorder.m_nRecorderIndex + 1000), strFriendlyName, strDescription, nPositionInMs, ref sett);
            // The engine returns 0 instead of an ID when the add fails. Only then is the detailed
            // error fetched from GetLastError, which makes 0 an invalid item ID.
            if (uID == 0)
                m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.GetLastError();
            return uID;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public Int16 GraphicItemVerticalLineAdd(string strFriendlyName, string strDescription, int nPositionInMs, ref AdjMmsEngWrapper.WANALYZER_VERTICAL_LINE_DLL settings)
        {
            Int16 uID = m_recorder.DJ.WaveformAnalyzerGraphicItemVerticalLineAddEx((short)(m_recorder.m_nRecorderIndex + 1000), strFriendlyName, strDescription, nPositionInMs, ref settings);
            // This overload does not reset m_errorLast, so after a successful add it still holds
            // whatever the previous call left.
            if (uID == 0)
                m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.GetLastError();
            return uID;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GraphicItemVerticalLineParamsSet(Int16 nUniqueID, WANALYZER_VERTICAL_LINE settings)
        {
            // The full engine struct is rebuilt from the managed settings, so every field is sent,
            // not only the changed ones.
            AdjMmsEngWrapper.WANALYZER_VERTICAL_LINE_DLL sett = new AdjMmsEngWrapper.WANALYZER_VERTICAL_LINE_DLL();
            sett.color = m_recorder.ColorToInt(settings.color);
            sett.nDashStyle = (int)settings.nDashStyle;
            sett.nWidth = settings.nWidth;
            sett.nTranspFactor = settings.nTranspFactor;
            sett.nHighCap = (int)settings.nHighCap;
            sett.nLowCap = (int)settings.nLowCap;
            sett.nDashCap = (int)settings.nDashCap;

            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemVerticalLineSetParamsEx((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, ref sett);
            return m_recorder.m_errorLast;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes GraphicItemVerticalLineParamsSet(Int16 nUniqueID, ref AdjMmsEngWrapper.WANALYZER_VERTICAL_LINE_DLL settings)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemVerticalLineSetParamsEx((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, ref settings);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GraphicItemVerticalLineParamsGet(Int16 nUniqueID, ref WANALYZER_VERTICAL_LINE settings)
        {
            AdjMmsEngWrapper.WANALYZER_VERTICAL_LINE_DLL sett = new AdjMmsEngWrapper.WANALYZER_VERTICAL_LINE_DLL();

            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemVerticalLineGetParamsEx((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, ref sett);
            // On failure the caller's settings are left as they were. They are overwritten only
            // after a successful read.
            if (m_recorder.m_errorLast != enumErrorCodes.ERR_NOERROR)
                return m_recorder.m_errorLast;

            // Colours come back as integers and are converted in place into the caller's Color
            // fields.
            m_recorder.IntToColor(sett.color, ref settings.color);

            settings.nDashStyle = (enumWaveformLineDashStyles)sett.nDashStyle;
            settings.nWidth = sett.nWidth;
            settings.nTranspFactor = sett.nTranspFactor;
            settings.nHighCap = (enumLineCaps)sett.nHighCap;
            settings.nLowCap = (enumLineCaps)sett.nLowCap;
            settings.nDashCap = (enumLineDashCaps)sett.nDashCap;
            return m_recorder.m_errorLast;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes GraphicItemVerticalLineParamsGet(Int16 nUniqueID, ref AdjMmsEngWrapper.WANALYZER_VERTICAL_LINE_DLL settings)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemVerticalLineGetParamsEx((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, ref settings);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public Int16 GraphicItemHorizontalLineAdd(string strFriendlyName, string strDescription, int nStartPosInMs, int nEndPosInMs, WANALYZER_HORIZONTAL_LINE settings)
        {
            AdjMmsEngWrapper.WANALYZER_HORIZONTAL_LINE_DLL sett = new AdjMmsEngWrapper.WANALYZER_HORIZONTAL_LINE_DLL();
            m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;

            sett.color = m_recorder.ColorToInt(settings.color);
            sett.nChannel = (int)settings.nChannel;
            sett.nDashStyle = (int)settings.nDashStyle;
            sett.nHeightInPix = settings.nHeightInPix;
            sett.nTranspFactor = settings.nTranspFactor;
            sett.nVertPosInPerc = settings.nVertPosInPerc;
            sett.nLeftCap = (int)settings.nLeftCap;
            sett.nRightCap = (int)settings.nRightCap;
            sett.nDashCap = (int)settings.nDashCap;

            Int16 uID = m_recorder.DJ.WaveformAnalyzerGraphicItemHorizontalLineAddEx((short)(m_recorder.m_nRecorderIndex + 1000), strFriendlyName, strDescription, nStartPosInMs, nEndPosInMs, ref sett);
            // A zero ID means the add failed, and the reason is taken from the engine's last
            // error.
            if (uID == 0)
                m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.GetLastError();
            return uID;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public Int16 GraphicItemHorizontalLineAdd(string strFriendlyName, string strDescription, int nStartPosInMs, int nEndPosInMs, ref AdjMmsEngWrapper.WANALYZER_HORIZONTAL_LINE_DLL settings)
        {
            Int16 uID = m_recorder.DJ.WaveformAnalyzerGraphicItemHorizontalLineAddEx((short)(m_recorder.m_nRecorderIndex + 1000), strFriendlyName, strDescription, nStartPosInMs, nEndPosInMs, ref settings);
            // m_errorLast is changed only on failure, so on success it still holds the previous
            // call's result.
            if (uID == 0)
                m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.GetLastError();
            return uID;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GraphicItemHorizontalLineParamsSet(Int16 nUniqueID, WANALYZER_HORIZONTAL_LINE settings)
        {
            // All fields are copied, so the engine receives a complete replacement of the line
            // parameters.
            AdjMmsEngWrapper.WANALYZER_HORIZONTAL_LINE_DLL sett = new AdjMmsEngWrapper.WANALYZER_HORIZONTAL_LINE_DLL();

            sett.color = m_recorder.ColorToInt(settings.color);
            sett.nChannel = (int)settings.nChannel;
            sett.nDashStyle = (int)settings.nDashStyle;
            sett.nHeightInPix = settings.nHeightInPix;
            sett.nTranspFactor = settings.nTranspFactor;
            sett.nVertPosInPerc = settings.nVertPosInPerc;
            sett.nLeftCap = (int)settings.nLeftCap;
            sett.nRightCap = (int)settings.nRightCap;
            sett.nDashCap = (int)settings.nDashCap;

            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemHorizontalLineSetParamsEx((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, ref sett);
            return m_recorder.m_errorLast;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes GraphicItemHorizontalLineParamsSet(Int16 nUniqueID, ref AdjMmsEngWrapper.WANALYZER_HORIZONTAL_LINE_DLL settings)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemHorizontalLineSetParamsEx((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, ref settings);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GraphicItemHorizontalLineParamsGet(Int16 nUniqueID, ref WANALYZER_HORIZONTAL_LINE settings)
        {
            AdjMmsEngWrapper.WANALYZER_HORIZONTAL_LINE_DLL sett = new AdjMmsEngWrapper.WANALYZER_HORIZONTAL_LINE_DLL();

            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemHorizontalLineGetParamsEx((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, ref sett);
            // The caller's struct is updated only on success.
            if (m_recorder.m_errorLast != enumErrorCodes.ERR_NOERROR)
                return m_recorder.m_errorLast;

            m_recorder.IntToColor(sett.color, ref settings.color);
            settings.nChannel = (enumHorizontalLineChannel)sett.nChannel;
            settings.nDashStyle = (enumWaveformLineDashStyles)sett.nDashStyle;
            settings.nHeightInPix = sett.nHeightInPix;
            settings.nTranspFactor = sett.nTranspFactor;
            settings.nVertPosInPerc = sett.nVertPosInPerc;
            settings.nLeftCap = (enumLineCaps)sett.nLeftCap;
            settings.nRightCap = (enumLineCaps)sett.nRightCap;
            settings.nDashCap = (enumLineDashCaps)sett.nDashCap;
            return m_recorder.m_errorLast;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes GraphicItemHorizontalLineParamsGet(Int16 nUniqueID, ref AdjMmsEngWrapper.WANALYZER_HORIZONTAL_LINE_DLL settings)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemHorizontalLineGetParamsEx((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, ref settings);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public Int16 GraphicItemWaveRangeAdd(string strFriendlyName, string strDescription, int nStartPosInMs, int nEndPosInMs, WANALYZER_WAVE_RANGE settings)
        {
            // Only the three colours are set for a wave range.
            AdjMmsEngWrapper.WANALYZER_WAVE_RANGE_DLL sett = new AdjMmsEngWrapper.WANALYZER_WAVE_RANGE_DLL();
            m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;

            sett.colorBack = m_recorder.ColorToInt(settings.colorBack);
            sett.colorWaveLinePeak = m_recorder.ColorToInt(settings.colorWaveLinePeak);
            sett.colorWaveLineCenter = m_recorder.ColorToInt(settings.colorWaveLineCenter);

            Int16 uID = m_recorder.DJ.WaveformAnalyzerGraphicItemWaveRangeAddEx((short)(m_recorder.m_nRecorderIndex + 1000), strFriendlyName, strDescription, nStartPosInMs, nEndPosInMs, ref sett);
            // A zero ID means the add failed, and the reason is taken from the engine's last
            // error.
            if (uID == 0)
                m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.GetLastError();
            return uID;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public Int16 GraphicItemWaveRangeAdd(string strFriendlyName, string strDescription, int nStartPosInMs, int nEndPosInMs, ref AdjMmsEngWrapper.WANALYZER_WAVE_RANGE_DLL settings)
        {
            // m_errorLast is changed only on failure, so on success it still holds the previous
            // call's result.
            Int16 uID = m_recorder.DJ.WaveformAnalyzerGraphicItemWaveRangeAddEx((short)(m_recorder.m_nRecorderIndex + 1000), strFriendlyName, strDescription, nStartPosInMs, nEndPosInMs, ref settings);
            if (uID == 0)
                m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.GetLastError();
            return uID;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GraphicItemWaveRangeParamsSet(Int16 nUniqueID, WANALYZER_WAVE_RANGE settings)
        {
            AdjMmsEngWrapper.WANALYZER_WAVE_RANGE_DLL sett = new AdjMmsEngWrapper.WANALYZER_WAVE_RANGE_DLL();

            sett.colorBack = m_recorder.ColorToInt(settings.colorBack);
            sett.colorWaveLinePeak = m_recorder.ColorToInt(settings.colorWaveLinePeak);
            sett.colorWaveLineCenter = m_recorder.ColorToInt(settings.colorWaveLineCenter);

            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemWaveRangeSetParamsEx((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, ref sett);
            return m_recorder.m_errorLast;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes GraphicItemWaveRangeParamsSet(Int16 nUniqueID, ref AdjMmsEngWrapper.WANALYZER_WAVE_RANGE_DLL settings)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemWaveRangeSetParamsEx((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, ref settings);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GraphicItemWaveRangeParamsGet(Int16 nUniqueID, ref WANALYZER_WAVE_RANGE settings)
        {
            AdjMmsEngWrapper.WANALYZER_WAVE_RANGE_DLL sett = new AdjMmsEngWrapper.WANALYZER_WAVE_RANGE_DLL();

            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemWaveRangeGetParamsEx((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, ref sett);
            // The caller's struct is updated only on success.
            if (m_recorder.m_errorLast != enumErrorCodes.ERR_NOERROR)
                return m_recorder.m_errorLast;

            m_recorder.IntToColor(sett.colorBack, ref settings.colorBack);
            m_recorder.IntToColor(sett.colorWaveLinePeak, ref settings.colorWaveLinePeak);
            m_recorder.IntToColor(sett.colorWaveLineCenter, ref settings.colorWaveLineCenter);
            return m_recorder.m_errorLast;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes GraphicItemWaveRangeParamsGet(Int16 nUniqueID, ref AdjMmsEngWrapper.WANALYZER_WAVE_RANGE_DLL settings)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemWaveRangeGetParamsEx((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, ref settings);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GraphicItemBuddyPictureSetFromFile(Int16 nUniqueID, string strPathname, WANALYZER_BUDDY_PICTURE settings)
        {
            // Input file, so the check is called with false.
            strPathname = m_recorder.CheckUnicodePathname(strPathname, false);
            AdjMmsEngWrapper.WANALYZER_BUDDY_PICTURE_DLL sett = new AdjMmsEngWrapper.WANALYZER_BUDDY_PICTURE_DLL();

            sett.colorTransp = m_recorder.ColorToInt(settings.colorTransp);
            sett.nTranspFactor = settings.nTranspFactor;
            sett.nAlignment = (int)settings.nAlignment;
            sett.nResizeWidth = settings.nResizeWidth;
            sett.nResizeHeight = settings.nResizeHeight;
            // The engine flag is 16-bit, so the bool is sent as 1 or 0.
            sett.bKeepVisible = (short)(settings.bKeepVisible ? 1 : 0);

            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemBuddyPictureSet((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, strPathname, ref sett);
            return m_recorder.m_errorLast;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes GraphicItemBuddyPictureSetFromFile(Int16 nUniqueID, string strPathname, ref AdjMmsEngWrapper.WANALYZER_BUDDY_PICTURE_DLL settings)
        {
            strPathname = m_recorder.CheckUnicodePathname(strPathname, false);
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemBuddyPictureSet((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, strPathname, ref settings);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GraphicItemBuddyPictureSetFromMemoryStream(Int16 nUniqueID, MemoryStream ms, WANALYZER_BUDDY_PICTURE settings)
        {
            AdjMmsEngWrapper.WANALYZER_BUDDY_PICTURE_DLL sett = new AdjMmsEngWrapper.WANALYZER_BUDDY_PICTURE_DLL();

            sett.colorTransp = m_recorder.ColorToInt(settings.colorTransp);
            sett.nTranspFactor = settings.nTranspFactor;
            sett.nAlignment = (int)settings.nAlignment;
            sett.nResizeWidth = settings.nResizeWidth;
            sett.nResizeHeight = settings.nResizeHeight;
            sett.bKeepVisible = (short)(settings.bKeepVisible ? 1 : 0);

            // ToArray copies the data, also from a stream built over a given array, whose
            // GetBuffer throws. nLength tells the engine how many bytes are valid.
            byte[] buffer = ms.ToArray();
            int nLength = (int)ms.Length;

            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemBuddyPictureSetFromMemory((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, buffer, nLength, ref sett);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GraphicItemBuddyPictureSetFromHandle(Int16 nUniqueID, IntPtr hBitmap, WANALYZER_BUDDY_PICTURE settings)
        {
            AdjMmsEngWrapper.WANALYZER_BUDDY_PICTURE_DLL sett = new AdjMmsEngWrapper.WANALYZER_BUDDY_PICTURE_DLL();

            sett.colorTransp = m_recorder.ColorToInt(settings.colorTransp);
            sett.nTranspFactor = settings.nTranspFactor;
            sett.nAlignment = (int)settings.nAlignment;
            sett.nResizeWidth = settings.nResizeWidth;
            sett.nResizeHeight = settings.nResizeHeight;
            sett.bKeepVisible = (short)(settings.bKeepVisible ? 1 : 0);
            // The bitmap handle is narrowed to a 32-bit int for the engine.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemBuddyPictureSetFromHandle((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, (int)hBitmap, ref sett);
            return m_recorder.m_errorLast;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes GraphicItemBuddyPictureSetFromHandle(Int16 nUniqueID, IntPtr hBitmap, ref AdjMmsEngWrapper.WANALYZER_BUDDY_PICTURE_DLL settings)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemBuddyPictureSetFromHandle((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, (int)hBitmap, ref settings);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GraphicItemBuddyPictureGet(Int16 nUniqueID, ref IntPtr hBitmap)
        {
            int nVal = 0;
            // The engine returns the bitmap handle as a 32-bit int, which is widened back to
            // IntPtr.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemBuddyPictureGet((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, ref nVal);
            // hBitmap is written even when the call fails. It then holds whatever nVal had,
            // starting from 0.
            hBitmap = (IntPtr)nVal;
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GraphicItemBuddyPictureParamsSet(Int16 nUniqueID, WANALYZER_BUDDY_PICTURE settings)
        {
            AdjMmsEngWrapper.WANALYZER_BUDDY_PICTURE_DLL sett = new AdjMmsEngWrapper.WANALYZER_BUDDY_PICTURE_DLL();

            sett.colorTransp = m_recorder.ColorToInt(settings.colorTransp);
            sett.nTranspFactor = settings.nTranspFactor;
            sett.nAlignment = (int)settings.nAlignment;
            sett.nResizeWidth = settings.nResizeWidth;
            sett.nResizeHeight = settings.nResizeHeight;
            sett.bKeepVisible = (short)(settings.bKeepVisible ? 1 : 0);

            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemBuddyPictureSetParams((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, ref sett);
            return m_recorder.m_errorLast;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes GraphicItemBuddyPictureParamsSet(Int16 nUniqueID, ref AdjMmsEngWrapper.WANALYZER_BUDDY_PICTURE_DLL settings)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemBuddyPictureSetParams((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, ref settings);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GraphicItemBuddyPictureParamsGet(Int16 nUniqueID, ref WANALYZER_BUDDY_PICTURE settings)
        {
            AdjMmsEngWrapper.WANALYZER_BUDDY_PICTURE_DLL sett = new AdjMmsEngWrapper.WANALYZER_BUDDY_PICTURE_DLL();

            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemBuddyPictureGetParams((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, ref sett);
            // The caller's struct is updated only on success.
            if (m_recorder.m_errorLast != enumErrorCodes.ERR_NOERROR)
                return m_recorder.m_errorLast;

            m_recorder.IntToColor(sett.colorTransp, ref settings.colorTransp);
            settings.nTranspFactor = sett.nTranspFactor;
            settings.nAlignment = (enumBuddyAlignment)sett.nAlignment;
            settings.nResizeWidth = sett.nResizeWidth;
            settings.nResizeHeight = sett.nResizeHeight;
            // The flag is true only when the engine stores exactly 1.
            settings.bKeepVisible = sett.bKeepVisible == 1;
            return m_recorder.m_errorLast;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes GraphicItemBuddyPictureParamsGet(Int16 nUniqueID, ref AdjMmsEngWrapper.WANALYZER_BUDDY_PICTURE_DLL settings)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemBuddyPictureGetParams((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, ref settings);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GraphicItemBuddyTextSet(Int16 nUniqueID, string strText, WANALYZER_BUDDY_TEXT settings, ref Font fontText)
        {
            AdjMmsEngWrapper.WANALYZER_BUDDY_TEXT_DLL sett = new AdjMmsEngWrapper.WANALYZER_BUDDY_TEXT_DLL();

            sett.colorText = m_recorder.ColorToInt(settings.colorText);
            sett.colorTextOutline = m_recorder.ColorToInt(settings.colorTextOutline);
            sett.nOutlineWidth = settings.nOutlineWidth;
            sett.nTranspFactor = settings.nTranspFactor;
            sett.nAlignment = (int)settings.nAlignment;
            sett.bKeepVisible = (short)(settings.bKeepVisible ? 1 : 0);

            // The LOGFONT fields map one to one onto the engine's layout. Keep them in step if
            // either side changes.
            AdjMmsEngWrapper.ADJ_LOGFONT_DLL lfPar = new AdjMmsEngWrapper.ADJ_LOGFONT_DLL();
            LOGFONT lf = new LOGFONT();
            // The managed Font is turned into a LOGFONT so each field can be copied into the
            // engine's own layout. The face name is passed on its own in strFontName.
            fontText.ToLogFont(lf);
            lfPar.lfHeight = lf.lfHeight;
            lfPar.lfWidth = lf.lfWidth;
            lfPar.lfEscapement = lf.lfEscapement;
            lfPar.lfOrientation = lf.lfOrientation;
            lfPar.lfWeight = lf.lfWeight;
            lfPar.lfItalic = lf.lfItalic;
            lfPar.lfUnderline = lf.lfUnderline;
            lfPar.lfStrikeOut = lf.lfStrikeOut;
            lfPar.lfCharSet = lf.lfCharSet;
            lfPar.lfOutPrecision = lf.lfOutPrecision;
            lfPar.lfClipPrecision = lf.lfClipPrecision;
            lfPar.lfQuality = lf.lfQuality;
            lfPar.lfPitchAndFamily = lf.lfPitchAndFamily;

            // The face name travels separately from the LOGFONT fields.
            string strFontName = fontText.Name;

            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemBuddyTextSet((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, strText, ref sett, ref lfPar, strFontName);
            return m_recorder.m_errorLast;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes GraphicItemBuddyTextSet(Int16 nUniqueID, string strText, ref AdjMmsEngWrapper.WANALYZER_BUDDY_TEXT_DLL settings, ref int hFontText)
        {
            AdjMmsEngWrapper.ADJ_LOGFONT_DLL lfPar = new AdjMmsEngWrapper.ADJ_LOGFONT_DLL();

            // A font is resolved only when there is text to show. For empty text an unfilled
            // LOGFONT and an empty face name are passed.
            if (strText.Length != 0)
            {
                // hFontText must be a valid GDI font handle whenever strText is not empty, because
                // Font.FromHfont builds the Font from it.
                Font fontText = Font.FromHfont((IntPtr)hFontText);
                LOGFONT lf = new LOGFONT();
                fontText.ToLogFont(lf);

                lfPar.lfHeight = lf.lfHeight;
                lfPar.lfWidth = lf.lfWidth;
                lfPar.lfEscapement = lf.lfEscapement;
                lfPar.lfOrientation = lf.lfOrientation;
                lfPar.lfWeight = lf.lfWeight;
                lfPar.lfItalic = lf.lfItalic;
                lfPar.lfUnderline = lf.lfUnderline;
                lfPar.lfStrikeOut = lf.lfStrikeOut;
                lfPar.lfCharSet = lf.lfCharSet;
                lfPar.lfOutPrecision = lf.lfOutPrecision;
                lfPar.lfClipPrecision = lf.lfClipPrecision;
                lfPar.lfQuality = lf.lfQuality;
                lfPar.lfPitchAndFamily = lf.lfPitchAndFamily;
                string strFontName = fontText.Name;

                m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemBuddyTextSet((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, strText, ref settings, ref lfPar, strFontName);
            }
            else
            {
                // The empty face name goes with the blank LOGFONT when there is no text.
                m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemBuddyTextSet((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, strText, ref settings, ref lfPar, "");
            }
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GraphicItemBuddyTextGet(Int16 nUniqueID, ref string strText, ref Font fontText)
        {
            int nSize = 1024;
            int nFontNameSize = 256;
            char[] zcText = new char[nSize];
            char[] zcFontName = new char[nFontNameSize];
            AdjMmsEngWrapper.ADJ_LOGFONT_DLL lfPar = new AdjMmsEngWrapper.ADJ_LOGFONT_DLL();

            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemBuddyTextGet((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, zcText, ref nSize, ref lfPar, zcFontName, ref nFontNameSize);
            // On failure strText and fontText keep the values the caller passed in.
            if (m_recorder.m_errorLast != enumErrorCodes.ERR_NOERROR)
                return m_recorder.m_errorLast;

            // nSize is an in/out argument. On return it holds the length the engine reports, so
            // only that many characters are taken from the 1024-slot buffer. Trimming then drops
            // padding or spaces around the text.
            strText = new string(zcText, 0, nSize);
            strText = strText.Trim();

            // The LOGFONT is rebuilt from the engine layout so Font.FromLogFont can make the
            // managed Font.
            LOGFONT lf = new LOGFONT();
            lf.lfHeight = lfPar.lfHeight;
            lf.lfWidth = lfPar.lfWidth;
            lf.lfEscapement = lfPar.lfEscapement;
            lf.lfOrientation = lfPar.lfOrientation;
            lf.lfWeight = lfPar.lfWeight;
            lf.lfItalic = lfPar.lfItalic;
            lf.lfUnderline = lfPar.lfUnderline;
            lf.lfStrikeOut = lfPar.lfStrikeOut;
            lf.lfCharSet = lfPar.lfCharSet;
            lf.lfOutPrecision = lfPar.lfOutPrecision;
            lf.lfClipPrecision = lfPar.lfClipPrecision;
            lf.lfQuality = lfPar.lfQuality;
            lf.lfPitchAndFamily = lfPar.lfPitchAndFamily;
            // The whole 256-slot name buffer is turned into a string, not just the reported nFontNameSize
            // characters, and is then trimmed.
            lf.lfFaceName = new string(zcFontName);
            lf.lfFaceName = lf.lfFaceName.Trim();
            fontText = Font.FromLogFont(lf);
            return m_recorder.m_errorLast;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public string GraphicItemBuddyTextGet(Int16 nUniqueID, ref int hFontText)
        {
            int nSize = 1024;
            int nFontNameSize = 256;
            char[] zcText = new char[nSize];
            char[] zcFontName = new char[nFontNameSize];
            AdjMmsEngWrapper.ADJ_LOGFONT_DLL lfPar = new AdjMmsEngWrapper.ADJ_LOGFONT_DLL();

            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemBuddyTextGet((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, zcText, ref nSize, ref lfPar, zcFontName, ref nFontNameSize);
            // On failure an empty string is returned and hFontText is not written.
            if (m_recorder.m_errorLast != enumErrorCodes.ERR_NOERROR)
                return "";

            // Same in/out length rule as the public overload: the text is cut to the returned
            // nSize before trimming.
            string strText = new string(zcText, 0, nSize).Trim();

            LOGFONT lf = new LOGFONT();
            lf.lfHeight = lfPar.lfHeight;
            lf.lfWidth = lfPar.lfWidth;
            lf.lfEscapement = lfPar.lfEscapement;
            lf.lfOrientation = lfPar.lfOrientation;
            lf.lfWeight = lfPar.lfWeight;
            lf.lfItalic = lfPar.lfItalic;
            lf.lfUnderline = lfPar.lfUnderline;
            lf.lfStrikeOut = lfPar.lfStrikeOut;
            lf.lfCharSet = lfPar.lfCharSet;
            lf.lfOutPrecision = lfPar.lfOutPrecision;
            lf.lfClipPrecision = lfPar.lfClipPrecision;
            lf.lfQuality = lfPar.lfQuality;
            lf.lfPitchAndFamily = lfPar.lfPitchAndFamily;
            lf.lfFaceName = new string(zcFontName);
            lf.lfFaceName = lf.lfFaceName.Trim();

            // The caller receives a GDI font handle made from the engine's LOGFONT, not a managed
            // Font. The handle's lifetime belongs to the caller.
            hFontText = (int)CreateFontIndirect(lf);
            return strText;
        }


        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GraphicItemBuddyTextParamsSet(Int16 nUniqueID, WANALYZER_BUDDY_TEXT settings)
        {
            AdjMmsEngWrapper.WANALYZER_BUDDY_TEXT_DLL sett = new AdjMmsEngWrapper.WANALYZER_BUDDY_TEXT_DLL();

            sett.colorText = m_recorder.ColorToInt(settings.colorText);
            sett.colorTextOutline = m_recorder.ColorToInt(settings.colorTextOutline);
            sett.nOutlineWidth = settings.nOutlineWidth;
            sett.nTranspFactor = settings.nTranspFactor;
            sett.nAlignment = (int)settings.nAlignment;
            sett.bKeepVisible = (short)(settings.bKeepVisible ? 1 : 0);

            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemBuddyTextSetParams((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, ref sett);
            return m_recorder.m_errorLast;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes GraphicItemBuddyTextParamsSet(Int16 nUniqueID, ref AdjMmsEngWrapper.WANALYZER_BUDDY_TEXT_DLL settings)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemBuddyTextSetParams((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, ref settings);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GraphicItemBuddyTextParamsGet(Int16 nUniqueID, ref WANALYZER_BUDDY_TEXT settings)
        {
            AdjMmsEngWrapper.WANALYZER_BUDDY_TEXT_DLL sett = new AdjMmsEngWrapper.WANALYZER_BUDDY_TEXT_DLL();

            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemBuddyTextGetParams((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, ref sett);
            // The caller's struct is updated only on success.
            if (m_recorder.m_errorLast != enumErrorCodes.ERR_NOERROR)
                return m_recorder.m_errorLast;

            m_recorder.IntToColor(sett.colorText, ref settings.colorText);
            m_recorder.IntToColor(sett.colorTextOutline, ref settings.colorTextOutline);
            settings.nOutlineWidth = sett.nOutlineWidth;
            settings.nTranspFactor = sett.nTranspFactor;
            settings.nAlignment = (enumBuddyAlignment)sett.nAlignment;
            // The flag is true only when the engine stores exactly 1.
            settings.bKeepVisible = sett.bKeepVisible == 1;
            return m_recorder.m_errorLast;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes GraphicItemBuddyTextParamsGet(Int16 nUniqueID, ref AdjMmsEngWrapper.WANALYZER_BUDDY_TEXT_DLL settings)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemBuddyTextGetParams((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, ref settings);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GraphicItemRemove(Int16 nUniqueID)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemRemove((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GraphicItemHorzPositionSet(Int16 nUniqueID, int nStartPosInMs, int nEndPosInMs)
        {
            // Start and end are in milliseconds, as with the add methods.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemPositionSet((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, nStartPosInMs, nEndPosInMs);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GraphicItemHorzPositionGet(Int16 nUniqueID, ref int nStartPosInMs, ref int nEndPosInMs)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemPositionGet((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, ref nStartPosInMs, ref nEndPosInMs);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GraphicItemVertPositionSet(Int16 nUniqueID, int nPosInPerc)
        {
            // The vertical position is given as a percentage.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemVertPositionSet((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, nPosInPerc);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GraphicItemVertPositionGet(Int16 nUniqueID, ref int nPosInPerc)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemVertPositionGet((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, ref nPosInPerc);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public string GraphicItemNameGet(Int16 nUniqueId)
        {
            char[] zcVal = new char[1024];
            int nValSize = 1024;
            short nRes = m_recorder.DJ.WaveformAnalyzerGraphicItemGetName((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueId, zcVal, ref nValSize);
            // This engine call returns zero for success and an error code otherwise. On failure an
            // empty string is returned and the cause is left in m_errorLast.
            if (nRes == 0)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                // nValSize is in/out. It goes in as the buffer capacity (1024) and comes back as
                // the length of the name, which bounds the substring.
                return new string(zcVal, 0, nValSize).Trim();
            }
            m_recorder.m_errorLast = (enumErrorCodes)nRes;
            return "";
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GraphicItemNameSet(Int16 nUniqueId, string strFriendlyName)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemSetName((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueId, strFriendlyName);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public string GraphicItemDescriptionGet(Int16 nUniqueId)
        {
            char[] zcVal = new char[1024];
            int nValSize = 1024;
            short nRes = m_recorder.DJ.WaveformAnalyzerGraphicItemGetDescription((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueId, zcVal, ref nValSize);
            // Zero means success. Any other value is kept as the last error, and an empty string
            // is returned.
            if (nRes == 0)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                // Same in/out length handling as GraphicItemNameGet.
                return new string(zcVal, 0, nValSize).Trim();
            }
            m_recorder.m_errorLast = (enumErrorCodes)nRes;
            return "";
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GraphicItemDescriptionSet(Int16 nUniqueId, string strDescription)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemSetDescription((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueId, strDescription);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GraphicItemShow(Int16 nUniqueID, bool bShow)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemShow((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, bShow);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GraphicItemTypeGet(Int16 nUniqueID, ref enumGraphicItemType nType)
        {
            short nVal = 0;
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemGetType((short)(m_recorder.m_nRecorderIndex + 1000), nUniqueID, ref nVal);
            // nType is assigned even on failure, so it can then be the default 0 cast to the enum.
            nType = (enumGraphicItemType)nVal;
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GraphicItemsSave(string strPathname)
        {
            // Save target, so the pathname check gets true.
            strPathname = m_recorder.CheckUnicodePathname(strPathname, true);
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemsSave((short)(m_recorder.m_nRecorderIndex + 1000), strPathname);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GraphicItemsLoad(string strPathname)
        {
            // Load source, so the pathname check gets false.
            strPathname = m_recorder.CheckUnicodePathname(strPathname, false);
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemsLoad((short)(m_recorder.m_nRecorderIndex + 1000), strPathname);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GraphicItemsLoadFromMemoryStream(MemoryStream ms)
        {
            // ToArray copies the data, also from a stream built over a given array; the valid byte
            // count is passed separately in nLength.
            byte[] buffer = ms.ToArray();
            int nLength = (int)ms.Length;
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemsLoadFromBuffer((short)(m_recorder.m_nRecorderIndex + 1000), buffer, nLength);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GraphicItemsMouseMoveEnable(enumGraphicItemMaskValues nGraphicItemsMask, bool bEnable)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerEnableGraphicItemsMouseMove((short)(m_recorder.m_nRecorderIndex + 1000), (int)nGraphicItemsMask, bEnable);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GraphicItemsTypeCountGet(enumGraphicItemType nType, ref short nCount)
        {
            // nCount is an engine-filled out value and is valid only when ERR_NOERROR is returned.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemsCountGet((short)(m_recorder.m_nRecorderIndex + 1000), (short)nType, ref nCount);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GraphicItemUniqueIdGet(enumGraphicItemType nType, short nIndex, ref short nUniqueId)
        {
            // nIndex runs over the items of one type. Use GraphicItemsTypeCountGet for the upper
            // bound.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemUniqueIdGet((short)(m_recorder.m_nRecorderIndex + 1000), (short)nType, nIndex, ref nUniqueId);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GraphicItemsTypeShow(enumGraphicItemType nType, bool bShow)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemsTypeShow((short)(m_recorder.m_nRecorderIndex + 1000), (short)nType, bShow);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes GraphicItemsTypeRemove(enumGraphicItemType nType)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemsTypeRemove((short)(m_recorder.m_nRecorderIndex + 1000), (short)nType);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes SettingsGeneralGet(ref WANALYZER_GENERAL_SETTINGS settings)
        {
            AdjMmsEngWrapper.WANALYZER_GENERAL_SETTINGS_DLL sett = new AdjMmsEngWrapper.WANALYZER_GENERAL_SETTINGS_DLL();
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGetGeneralSettings((short)(m_recorder.m_nRecorderIndex + 1000), ref sett);
            // The caller's settings stay untouched when the engine read fails.
            if (m_recorder.m_errorLast != enumErrorCodes.ERR_NOERROR)
                return m_recorder.m_errorLast;

            // The engine stores flags as 16-bit integers. Only exactly 1 reads as true, so any
            // other non-zero value maps to false.
            settings.bAppearance3d = sett.bAppearance3d == 1;
            settings.nResolution = (enumAnalyzerResolutions)sett.nResolution;
            settings.fHorizontalZoomFactor = sett.fHorizontalZoomFactor;
            settings.fVerticalZoomFactor = sett.fVerticalZoomFactor;
            settings.nPositionLineWidth = sett.nPositionLineWidth;
            settings.nPositionLineDashStyle = (enumWaveformLineDashStyles)sett.nPositionLineDashStyle;

            // IntToColor writes straight into the caller's struct field through ref.
            m_recorder.IntToColor(sett.colorPositionLine, ref settings.colorPositionLine);
            settings.nPlaybackLineWidth = sett.nPlaybackLineWidth;
            settings.nPlaybackLineDashStyle = (enumWaveformLineDashStyles)sett.nPlaybackLineDashStyle;
            settings.bPlaybackLineVisible = sett.bPlaybackLineVisible == 1;
            m_recorder.IntToColor(sett.colorPlaybackLine, ref settings.colorPlaybackLine);

            settings.nPositionLineHighCap = (enumLineCaps)sett.nPositionLineHighCap;
            settings.nPositionLineLowCap = (enumLineCaps)sett.nPositionLineLowCap;
            settings.nPositionLineDashCap = (enumLineDashCaps)sett.nPositionLineDashCap;
            settings.nPositionLineTranspFactor = sett.nPositionLineTranspFactor;
            settings.nPlaybackLineHighCap = (enumLineCaps)sett.nPlaybackLineHighCap;
            settings.nPlaybackLineLowCap = (enumLineCaps)sett.nPlaybackLineLowCap;
            settings.nPlaybackLineDashCap = (enumLineDashCaps)sett.nPlaybackLineDashCap;
            settings.nPlaybackLineTranspFactor = sett.nPlaybackLineTranspFactor;

            settings.bVerticalLinesOnTimeRuler = sett.bVerticalLinesOnTimeRuler == 1;
            settings.bAutoRefresh = sett.bAutoRefresh == 1;
            return m_recorder.m_errorLast;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes SettingsGeneralGet(ref AdjMmsEngWrapper.WANALYZER_GENERAL_SETTINGS_DLL settings)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGetGeneralSettings((short)(m_recorder.m_nRecorderIndex + 1000), ref settings);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes SettingsGeneralSet(WANALYZER_GENERAL_SETTINGS settings)
        {
            AdjMmsEngWrapper.WANALYZER_GENERAL_SETTINGS_DLL sett = new AdjMmsEngWrapper.WANALYZER_GENERAL_SETTINGS_DLL();

            // Booleans go to the engine as 1 or 0 in 16-bit fields, matching the == 1 test used
            // when reading them back.
            sett.bAppearance3d = (short)(settings.bAppearance3d ? 1 : 0);
            sett.nResolution = (int)settings.nResolution;
            sett.fHorizontalZoomFactor = settings.fHorizontalZoomFactor;
            sett.fVerticalZoomFactor = settings.fVerticalZoomFactor;
            sett.nPositionLineWidth = settings.nPositionLineWidth;
            sett.nPositionLineDashStyle = (int)settings.nPositionLineDashStyle;
            sett.colorPositionLine = m_recorder.ColorToInt(settings.colorPositionLine);

            sett.bPlaybackLineVisible = (short)(settings.bPlaybackLineVisible ? 1 : 0);
            sett.nPlaybackLineWidth = settings.nPlaybackLineWidth;
            sett.nPlaybackLineDashStyle = (int)settings.nPlaybackLineDashStyle;
            sett.colorPlaybackLine = m_recorder.ColorToInt(settings.colorPlaybackLine);

            sett.nPositionLineHighCap = (int)settings.nPositionLineHighCap;
            sett.nPositionLineLowCap = (int)settings.nPositionLineLowCap;
            sett.nPositionLineDashCap = (int)settings.nPositionLineDashCap;
            sett.nPositionLineTranspFactor = settings.nPositionLineTranspFactor;
            sett.nPlaybackLineHighCap = (int)settings.nPlaybackLineHighCap;
            sett.nPlaybackLineLowCap = (int)settings.nPlaybackLineLowCap;
            sett.nPlaybackLineDashCap = (int)settings.nPlaybackLineDashCap;
            sett.nPlaybackLineTranspFactor = settings.nPlaybackLineTranspFactor;

            sett.bVerticalLinesOnTimeRuler = (short)(settings.bVerticalLinesOnTimeRuler ? 1 : 0);
            sett.bAutoRefresh = (short)(settings.bAutoRefresh ? 1 : 0);

            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerSetGeneralSettings((short)(m_recorder.m_nRecorderIndex + 1000), ref sett);
            return m_recorder.m_errorLast;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes SettingsGeneralSet(ref AdjMmsEngWrapper.WANALYZER_GENERAL_SETTINGS_DLL settings)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerSetGeneralSettings((short)(m_recorder.m_nRecorderIndex + 1000), ref settings);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes SettingsScrollbarsGet(ref WANALYZER_SCROLLBARS_SETTINGS settings)
        {
            AdjMmsEngWrapper.WANALYZER_SCROLLBARS_SETTINGS_DLL sett = new AdjMmsEngWrapper.WANALYZER_SCROLLBARS_SETTINGS_DLL();
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGetScrollbarsSettings((short)(m_recorder.m_nRecorderIndex + 1000), ref sett);
            // The caller's settings stay untouched when the engine read fails.
            if (m_recorder.m_errorLast != enumErrorCodes.ERR_NOERROR)
                return m_recorder.m_errorLast;

            settings.nHeightInPixels = sett.nHeightInPixels;
            settings.nType = (enumWaveScrollbarType)sett.nType;
            settings.nGraphicItemsMask = (enumGraphicItemMaskValues)sett.nGraphicItemsMask;
            settings.bVisibleTop = sett.bVisibleTop == 1;
            settings.bVisibleBottom = sett.bVisibleBottom == 1;

            m_recorder.IntToColor(sett.colorBackground, ref settings.colorBackground);
            m_recorder.IntToColor(sett.colorThumb, ref settings.colorThumb);
            m_recorder.IntToColor(sett.colorVisibleRange, ref settings.colorVisibleRange);
            settings.nVisibleRangeType = (enumScrollbarWaveVisibleRangeType)sett.nVisibleRangeType;
            settings.nVisibleRangeTranspGlassFactor = sett.nVisibleRangeTranspGlassFactor;
            settings.nVisibleRangeLinesWidth = sett.nVisibleRangeLinesWidth;
            settings.bEnabledDuringPlayback = sett.bEnabledDuringPlayback == 1;
            settings.nTransparentGlassType = (enumTranspGlassType)sett.nTransparentGlassType;
            settings.nTransparentGlassPos3D = sett.nTransparentGlassPos3D;
            settings.bTransparentGlassInvert3D = sett.bTransparentGlassInvert3D == 1;
            return m_recorder.m_errorLast;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes SettingsScrollbarsGet(ref AdjMmsEngWrapper.WANALYZER_SCROLLBARS_SETTINGS_DLL settings)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGetScrollbarsSettings((short)(m_recorder.m_nRecorderIndex + 1000), ref settings);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes SettingsScrollbarsSet(WANALYZER_SCROLLBARS_SETTINGS settings)
        {
            AdjMmsEngWrapper.WANALYZER_SCROLLBARS_SETTINGS_DLL sett = new AdjMmsEngWrapper.WANALYZER_SCROLLBARS_SETTINGS_DLL();

            sett.nHeightInPixels = settings.nHeightInPixels;
            sett.nType = (int)settings.nType;
            sett.nGraphicItemsMask = (int)settings.nGraphicItemsMask;
            sett.bVisibleTop = (short)(settings.bVisibleTop ? 1 : 0);
            sett.bVisibleBottom = (short)(settings.bVisibleBottom ? 1 : 0);
            sett.colorBackground = m_recorder.ColorToInt(settings.colorBackground);
            sett.colorThumb = m_recorder.ColorToInt(settings.colorThumb);
            sett.colorVisibleRange = m_recorder.ColorToInt(settings.colorVisibleRange);
            sett.nVisibleRangeType = (int)settings.nVisibleRangeType;
            sett.nVisibleRangeTranspGlassFactor = settings.nVisibleRangeTranspGlassFactor;
            sett.nVisibleRangeLinesWidth = settings.nVisibleRangeLinesWidth;
            sett.bEnabledDuringPlayback = (short)(settings.bEnabledDuringPlayback ? 1 : 0);
            sett.nTransparentGlassType = (int)settings.nTransparentGlassType;
            sett.nTransparentGlassPos3D = settings.nTransparentGlassPos3D;
            sett.bTransparentGlassInvert3D = (short)(settings.bTransparentGlassInvert3D ? 1 : 0);

            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerSetScrollbarsSettings((short)(m_recorder.m_nRecorderIndex + 1000), ref sett);
            return m_recorder.m_errorLast;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes SettingsScrollbarsSet(ref AdjMmsEngWrapper.WANALYZER_SCROLLBARS_SETTINGS_DLL settings)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerSetScrollbarsSettings((short)(m_recorder.m_nRecorderIndex + 1000), ref settings);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes SettingsRulersGet(ref WANALYZER_RULERS_SETTINGS settings, ref Font fontText)
        {
            int nFontNameSize = 256;
            char[] zcFontName = new char[nFontNameSize];

            AdjMmsEngWrapper.WANALYZER_RULERS_SETTINGS_DLL sett = new AdjMmsEngWrapper.WANALYZER_RULERS_SETTINGS_DLL();
            AdjMmsEngWrapper.ADJ_LOGFONT_DLL lfPar = new AdjMmsEngWrapper.ADJ_LOGFONT_DLL();

            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGetRulersSettings((short)(m_recorder.m_nRecorderIndex + 1000), ref sett, ref lfPar, zcFontName, ref nFontNameSize);
            // On failure neither the settings nor fontText is replaced.
            if (m_recorder.m_errorLast != enumErrorCodes.ERR_NOERROR)
                return m_recorder.m_errorLast;

            settings.nAmplitudeScale = (enumVolumeScales)sett.nAmplitudeScale;
            // Each visibility and tick flag reads true only for the stored value 1.
            settings.bVisibleLeft = (sett.bVisibleLeft == 1);
            settings.bTicksLeft = (sett.bTicksLeft == 1);
            settings.bVisibleRight = (sett.bVisibleRight == 1);
            settings.bTicksRight = (sett.bTicksRight == 1);
            settings.bVisibleTop = (sett.bVisibleTop == 1);
            settings.bTicksTop = (sett.bTicksTop == 1);
            settings.bVisibleBottom = (sett.bVisibleBottom == 1);
            settings.bTicksBottom = (sett.bTicksBottom == 1);

            m_recorder.IntToColor(sett.colorBackground, ref settings.colorBackground);
            m_recorder.IntToColor(sett.colorTicks, ref settings.colorTicks);
            m_recorder.IntToColor(sett.colorText, ref settings.colorText);

            settings.nTopRulerHeightInPix = sett.nTopRulerHeightInPix;
            settings.nBottomRulerHeightInPix = sett.nBottomRulerHeightInPix;
            settings.nVertRulerWidthInPix = sett.nVertRulerWidthInPix;
            settings.fTimeTicksFrequencyInPix = sett.fTimeTicksFrequencyInPix;

            // The engine LOGFONT is copied back field by field to build a managed Font.
            LOGFONT lf = new LOGFONT();
            lf.lfHeight = lfPar.lfHeight;
            lf.lfWidth = lfPar.lfWidth;
            lf.lfEscapement = lfPar.lfEscapement;
            lf.lfOrientation = lfPar.lfOrientation;
            lf.lfWeight = lfPar.lfWeight;
            lf.lfItalic = lfPar.lfItalic;
            lf.lfUnderline = lfPar.lfUnderline;
            lf.lfStrikeOut = lfPar.lfStrikeOut;
            lf.lfCharSet = lfPar.lfCharSet;
            lf.lfOutPrecision = lfPar.lfOutPrecision;
            lf.lfClipPrecision = lfPar.lfClipPrecision;
            lf.lfQuality = lfPar.lfQuality;
            lf.lfPitchAndFamily = lfPar.lfPitchAndFamily;
            // The full 256-slot buffer becomes the face name and is then trimmed. nFontNameSize is
            // not used to cut it.
            lf.lfFaceName = new String(zcFontName);
            lf.lfFaceName = lf.lfFaceName.Trim();
            fontText = Font.FromLogFont(lf);
            return m_recorder.m_errorLast;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes SettingsRulersGet(ref AdjMmsEngWrapper.WANALYZER_RULERS_SETTINGS_DLL settings, ref Int32 hFontText)
        {
            int nFontNameSize = 256;
            char[] zcFontName = new char[nFontNameSize];
            AdjMmsEngWrapper.ADJ_LOGFONT_DLL lfPar = new AdjMmsEngWrapper.ADJ_LOGFONT_DLL();

            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGetRulersSettings((short)(m_recorder.m_nRecorderIndex + 1000), ref settings, ref lfPar, zcFontName, ref nFontNameSize);
            // On failure no font handle is created and hFontText is not written.
            if (m_recorder.m_errorLast != enumErrorCodes.ERR_NOERROR)
                return m_recorder.m_errorLast;

            LOGFONT lf = new LOGFONT();
            lf.lfHeight = lfPar.lfHeight;
            lf.lfWidth = lfPar.lfWidth;
            lf.lfEscapement = lfPar.lfEscapement;
            lf.lfOrientation = lfPar.lfOrientation;
            lf.lfWeight = lfPar.lfWeight;
            lf.lfItalic = lfPar.lfItalic;
            lf.lfUnderline = lfPar.lfUnderline;
            lf.lfStrikeOut = lfPar.lfStrikeOut;
            lf.lfCharSet = lfPar.lfCharSet;
            lf.lfOutPrecision = lfPar.lfOutPrecision;
            lf.lfClipPrecision = lfPar.lfClipPrecision;
            lf.lfQuality = lfPar.lfQuality;
            lf.lfPitchAndFamily = lfPar.lfPitchAndFamily;
            lf.lfFaceName = new String(zcFontName);
            lf.lfFaceName = lf.lfFaceName.Trim();

            // As in GraphicItemBuddyTextGet, a raw GDI handle from CreateFontIndirect goes back
            // through hFontText. Its lifetime belongs to the caller.
            hFontText = (int)CreateFontIndirect(lf);
            return m_recorder.m_errorLast;
        }


        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes SettingsRulersSet(WANALYZER_RULERS_SETTINGS settings, Font fontText)
        {
            AdjMmsEngWrapper.WANALYZER_RULERS_SETTINGS_DLL sett = new AdjMmsEngWrapper.WANALYZER_RULERS_SETTINGS_DLL();

            // Flags are written as 1 or 0, which the getter reads back with == 1.
            sett.nAmplitudeScale = (int)settings.nAmplitudeScale;
            sett.bVisibleLeft = (short)(settings.bVisibleLeft ? 1 : 0);
            sett.bTicksLeft = (short)(settings.bTicksLeft ? 1 : 0);
            sett.bVisibleRight = (short)(settings.bVisibleRight ? 1 : 0);
            sett.bTicksRight = (short)(settings.bTicksRight ? 1 : 0);
            sett.bVisibleTop = (short)(settings.bVisibleTop ? 1 : 0);
            sett.bTicksTop = (short)(settings.bTicksTop ? 1 : 0);
            sett.bVisibleBottom = (short)(settings.bVisibleBottom ? 1 : 0);
            sett.bTicksBottom = (short)(settings.bTicksBottom ? 1 : 0);

            sett.colorBackground = m_recorder.ColorToInt(settings.colorBackground);
            sett.colorTicks = m_recorder.ColorToInt(settings.colorTicks);
            sett.colorText = m_recorder.ColorToInt(settings.colorText);

            sett.nTopRulerHeightInPix = settings.nTopRulerHeightInPix;
            sett.nBottomRulerHeightInPix = settings.nBottomRulerHeightInPix;
            sett.nVertRulerWidthInPix = settings.nVertRulerWidthInPix;
            sett.fTimeTicksFrequencyInPix = settings.fTimeTicksFrequencyInPix;

            // The rulers font reaches the engine as a GDI handle made from the Font, not as a
            // LOGFONT as in the buddy text calls.
            Int32 hFont = (int)fontText.ToHfont();
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerSetRulersSettings((short)(m_recorder.m_nRecorderIndex + 1000), ref sett, hFont);
            return m_recorder.m_errorLast;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes SettingsRulersSet(ref AdjMmsEngWrapper.WANALYZER_RULERS_SETTINGS_DLL settings, Int32 hFontText)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerSetRulersSettings((short)(m_recorder.m_nRecorderIndex + 1000), ref settings, hFontText);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes SettingsWaveGet(ref WANALYZER_WAVEFORM_SETTINGS settings)
        {
            AdjMmsEngWrapper.WANALYZER_WAVEFORM_SETTINGS_DLL sett = new AdjMmsEngWrapper.WANALYZER_WAVEFORM_SETTINGS_DLL();
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGetWaveSettings((short)(m_recorder.m_nRecorderIndex + 1000), ref sett);
            // The caller's settings stay untouched when the engine read fails.
            if (m_recorder.m_errorLast != enumErrorCodes.ERR_NOERROR)
                return m_recorder.m_errorLast;

            settings.nStereoVisualizationMode = (enumWaveformStereoModes)sett.nStereoVisualizationMode;
            m_recorder.IntToColor(sett.colorWaveLinePeak, ref settings.colorWaveLinePeak);
            m_recorder.IntToColor(sett.colorWaveLineCenter, ref settings.colorWaveLineCenter);
            settings.nWaveLineIntensityFactor = sett.nWaveLineIntensityFactor;
            m_recorder.IntToColor(sett.colorWaveBackground, ref settings.colorWaveBackground);
            m_recorder.IntToColor(sett.colorWaveSelBackground, ref settings.colorWaveSelBackground);
            settings.bUseHalfColorsForPeaks = sett.bUseHalfColorsForPeaks == 1;
            settings.nSelectionMode = (enumWaveformSelectionMode)sett.nSelectionMode;
            m_recorder.IntToColor(sett.colorWaveLineSelPeak, ref settings.colorWaveLineSelPeak);
            m_recorder.IntToColor(sett.colorWaveLineSelCenter, ref settings.colorWaveLineSelCenter);
            m_recorder.IntToColor(sett.colorTransparentGlass, ref settings.colorTransparentGlass);
            settings.nTransparentGlassFactor = sett.nTransparentGlassFactor;
            m_recorder.IntToColor(sett.colorVolumeLevelLine, ref settings.colorVolumeLevelLine);
            m_recorder.IntToColor(sett.colorTimeLine, ref settings.colorTimeLine);
            settings.nTransparentGlassType = (enumTranspGlassType)sett.nTransparentGlassType;
            settings.nTransparentGlassPos3D = sett.nTransparentGlassPos3D;
            settings.bTransparentGlassInvert3D = sett.bTransparentGlassInvert3D == 1;
            settings.bDrawLinesOverWave = sett.bDrawLinesOverWave == 1;
            return m_recorder.m_errorLast;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes SettingsWaveGet(ref AdjMmsEngWrapper.WANALYZER_WAVEFORM_SETTINGS_DLL settings)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGetWaveSettings((short)(m_recorder.m_nRecorderIndex + 1000), ref settings);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes SettingsWaveSet(WANALYZER_WAVEFORM_SETTINGS settings)
        {
            AdjMmsEngWrapper.WANALYZER_WAVEFORM_SETTINGS_DLL sett = new AdjMmsEngWrapper.WANALYZER_WAVEFORM_SETTINGS_DLL();

            sett.nStereoVisualizationMode = (int)settings.nStereoVisualizationMode;
            sett.colorWaveLinePeak = m_recorder.ColorToInt(settings.colorWaveLinePeak);
            sett.colorWaveLineCenter = m_recorder.ColorToInt(settings.colorWaveLineCenter);
            sett.nWaveLineIntensityFactor = settings.nWaveLineIntensityFactor;
            sett.colorWaveBackground = m_recorder.ColorToInt(settings.colorWaveBackground);
            sett.bUseHalfColorsForPeaks = (short)(settings.bUseHalfColorsForPeaks ? 1 : 0);
            // Unlike the other enum fields, which are cast to int, the selection mode is narrowed
            // to a 16-bit value.
            sett.nSelectionMode = (short)settings.nSelectionMode;
            sett.colorWaveLineSelPeak = m_recorder.ColorToInt(settings.colorWaveLineSelPeak);
            sett.colorWaveLineSelCenter = m_recorder.ColorToInt(settings.colorWaveLineSelCenter);
            // The selection background colour is written here.
            sett.colorWaveSelBackground = m_recorder.ColorToInt(settings.colorWaveSelBackground);
            sett.colorTransparentGlass = m_recorder.ColorToInt(settings.colorTransparentGlass);
            sett.nTransparentGlassFactor = settings.nTransparentGlassFactor;
            sett.colorVolumeLevelLine = m_recorder.ColorToInt(settings.colorVolumeLevelLine);
            sett.colorTimeLine = m_recorder.ColorToInt(settings.colorTimeLine);
            sett.nTransparentGlassType = (int)settings.nTransparentGlassType;
            sett.nTransparentGlassPos3D = settings.nTransparentGlassPos3D;
            sett.bTransparentGlassInvert3D = (short)(settings.bTransparentGlassInvert3D ? 1 : 0);
            sett.bDrawLinesOverWave = (short)(settings.bDrawLinesOverWave ? 1 : 0);
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerSetWaveSettings((short)(m_recorder.m_nRecorderIndex + 1000), ref sett);
            return m_recorder.m_errorLast;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes SettingsWaveSet(ref AdjMmsEngWrapper.WANALYZER_WAVEFORM_SETTINGS_DLL settings)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerSetWaveSettings((short)(m_recorder.m_nRecorderIndex + 1000), ref settings);
            return m_recorder.m_errorLast;
        }
        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes SettingsSave(string strPathname)
        {
            // Save target, so the pathname check gets true.
            strPathname = m_recorder.CheckUnicodePathname(strPathname, true);
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerSaveSettings((short)(m_recorder.m_nRecorderIndex + 1000), strPathname);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes SettingsLoad(string strPathname)
        {
            // Load source, so the pathname check gets false.
            strPathname = m_recorder.CheckUnicodePathname(strPathname, false);
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerLoadSettings((short)(m_recorder.m_nRecorderIndex + 1000), strPathname);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes SettingsLoadFromMemoryStream(MemoryStream ms)
        {
            // As with the other memory-stream loaders, the ms.Length bytes of data are copied out.
            byte[] buffer = ms.ToArray();
            int nLength = (int)ms.Length;
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerLoadSettingsFromBuffer((short)(m_recorder.m_nRecorderIndex + 1000), buffer, nLength);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes PeaksSave(string strPathname)
        {
            // Save target, so the pathname check gets true.
            strPathname = m_recorder.CheckUnicodePathname(strPathname, true);
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.SoundWaveformPeaksSave((short)(m_recorder.m_nRecorderIndex + 1000), strPathname);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes PeaksLoad(string strPathname)
        {
            // Load source, so the pathname check gets false.
            strPathname = m_recorder.CheckUnicodePathname(strPathname, false);
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.SoundWaveformPeaksLoad((short)(m_recorder.m_nRecorderIndex + 1000), strPathname);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes PeaksLoadFromMemory(Byte[] pBuffer, int nBufferLength)
        {
            // nBufferLength tells the engine how many bytes of pBuffer are valid, and it should
            // not exceed the array length.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.SoundWaveformPeaksLoadFromMemory((short)(m_recorder.m_nRecorderIndex + 1000), pBuffer, nBufferLength);
            return m_recorder.m_errorLast;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes PeaksLoadFromMemory(IntPtr pBuffer, int nBufferLength)
        {
            // The pointer must reference at least nBufferLength readable bytes for the duration of
            // the call.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.SoundWaveformPeaksLoadFromMemory((short)(m_recorder.m_nRecorderIndex + 1000), pBuffer, nBufferLength);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes SetEmptySettings(int nDurationMs, int nChannels)
        {
            // The channel count is narrowed to 16 bits.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerSetEmptySettings((short)(m_recorder.m_nRecorderIndex + 1000), nDurationMs, (short)nChannels);
            return m_recorder.m_errorLast;
        }


        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes ViewModeSet(enumWaveAnalyzerViewModes nMode)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerViewModeSet((short)(m_recorder.m_nRecorderIndex + 1000), (short)nMode);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes ViewModeGet(ref enumWaveAnalyzerViewModes nMode)
        {
            short nVal = 0;
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerViewModeGet((short)(m_recorder.m_nRecorderIndex + 1000), ref nVal);
            // nMode is assigned even on failure, so it can then be the default 0 cast to the enum.
            nMode = (enumWaveAnalyzerViewModes)nVal;
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes SnapshotViewSaveToFile(enumWaveSnapshotViewMode nMode, int nStartPos, int nEndPos, int nBitmapWidth, int nBitmapHeight, enumWaveformChannels nChannel, string strPathname, enumGraphicFormats nFormat, int nFormatParameter)
        {
            // The pathname is passed through without the CheckUnicodePathname step used by
            // BitmapViewSaveToFile.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CreateWaveSnapshotViewOnSizedBitmap((short)(m_recorder.m_nRecorderIndex + 1000), (short)nMode, nStartPos, nEndPos, nBitmapWidth, nBitmapHeight, (short)nChannel, strPathname, (short)nFormat, nFormatParameter);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public IntPtr SnapshotViewSaveToMemory(enumWaveSnapshotViewMode nMode, int nStartPos, int nEndPos, int nBitmapWidth, int nBitmapHeight, enumWaveformChannels nChannel)
        {
            // An empty pathname with format and parameter set to 0 asks for an in-memory bitmap,
            // which is then read back by handle.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.CreateWaveSnapshotViewOnSizedBitmap((short)(m_recorder.m_nRecorderIndex + 1000), (short)nMode, nStartPos, nEndPos, nBitmapWidth, nBitmapHeight, (short)nChannel, "", 0, 0);
            // A zero handle means creation failed, and the reason is in m_errorLast.
            if (m_recorder.m_errorLast != enumErrorCodes.ERR_NOERROR)
                return IntPtr.Zero;
            // This is the same bitmap fetch used by BitmapViewSaveToMemory, so it returns
            // whichever bitmap was created last for this recorder.
            return (IntPtr)m_recorder.DJ.GetSoundWaveformBitmap((short)(m_recorder.m_nRecorderIndex + 1000));
        }

        ///<summary>
        ///View the long description in the corresponding VB or COM dll
        ///COM dll - AudioSoundRecorderApi.dll/tlb
        ///Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        ///</summary>
        public enumErrorCodes SnapshotViewDrawToHdc(enumWaveSnapshotViewMode nMode, int hDC, int nPosLeft, int nPosTop, int nWidth, int nHeight, enumWaveformChannels nChannel, bool bShowMaskedGraphicItems, int nStartPos, int nEndPos)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.DrawWaveSnapshotViewOnHDC((short)(m_recorder.m_nRecorderIndex + 1000), (short)nMode, hDC, nPosLeft, nPosTop, nWidth, nHeight, (short)nChannel, bShowMaskedGraphicItems, nStartPos, nEndPos);
            return m_recorder.m_errorLast;
        }

        ///<summary>
        ///View the long description in the corresponding VB or COM dll
        ///COM dll - AudioSoundRecorderApi.dll/tlb
        ///Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        ///</summary>
        public enumErrorCodes SnapshotViewGraphicItemsMaskSet(enumGraphicItemMaskValues nGraphicItemsMask)
        {
            // This writes the same engine mask as BitmapViewGraphicItemsMaskSet, so setting one
            // replaces the other.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerGraphicItemsMaskSet((short)(m_recorder.m_nRecorderIndex + 1000), (int)nGraphicItemsMask);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes SnapshotViewGetWidthForWaveform(int nStartPos, int nEndPos, ref int nWidth)
        {
            // The same combined result as BitmapViewGetWidth, but split apart: the width goes to
            // the ref argument and only the error code is returned.
            int nRet = m_recorder.DJ.GetSoundWaveformPeaksNumForRange((short)(m_recorder.m_nRecorderIndex + 1000), nStartPos, nEndPos);
            // nWidth is written only on success. On failure the caller's value stays as it was.
            if (nRet >= 0)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                nWidth = nRet;
            }
            else
                m_recorder.m_errorLast = (enumErrorCodes)nRet;
            return m_recorder.m_errorLast;
        }


        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes SettingsRulersTimeFormatSet(bool bShowHour, int nNumberOfMsDigits, string strHourSeparator, string strMsSeparator, bool bRemoveZeroes)
        {
            // The engine takes the separators before the digit count, which is a different order
            // from this method's parameters. The count is narrowed to 16 bits.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerFormattedTimeSettings((short)(m_recorder.m_nRecorderIndex + 1000), bShowHour, strHourSeparator, strMsSeparator, (short)nNumberOfMsDigits, bRemoveZeroes);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes AutoZoomEnable(bool bEnable)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerAutoZoomEnable((short)(m_recorder.m_nRecorderIndex + 1000), bEnable);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes PeaksBufferLengthGet(int nStartPos, int nEndPos, ref int nBufferLength)
        {
            // Call this with the same start and end as PeaksBufferGet to size its buffers.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.GetSoundWaveformPeakLevelsForRangeSize((short)(m_recorder.m_nRecorderIndex + 1000), nStartPos, nEndPos, ref nBufferLength);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes PeaksBufferGet(Int16 nChannel, int nStartPos, int nEndPos, bool bValueInPerc, Int16[] pBufferMin, Int16[] pBufferMax, int nBufferLength)
        {
            // The min and max buffers must each hold nBufferLength entries. PeaksBufferLengthGet
            // gives the size needed for the same range.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.GetSoundWaveformPeakLevelsForRange((short)(m_recorder.m_nRecorderIndex + 1000), nChannel, nStartPos, nEndPos, bValueInPerc, pBufferMin, pBufferMax, nBufferLength);
            return m_recorder.m_errorLast;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes PeaksBufferGet(Int16 nChannel, int nStartPos, int nEndPos, bool bValueInPerc, IntPtr pBufferMin, IntPtr pBufferMax, int nBufferLength)
        {
            // Raw pointers must point to memory for nBufferLength 16-bit values each. The engine
            // writes into them directly.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.GetSoundWaveformPeakLevelsForRange((short)(m_recorder.m_nRecorderIndex + 1000), nChannel, nStartPos, nEndPos, bValueInPerc, pBufferMin, pBufferMax, nBufferLength);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes SnapshotWindowSaveToFile(string strPathname, enumGraphicFormats nFormat, int nFormatParameter)
        {
            // This path goes to the engine exactly as given, without the CheckUnicodePathname step
            // the other file methods use.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerSnapshotWindowSaveToFile((short)(m_recorder.m_nRecorderIndex + 1000), strPathname, (short)nFormat, nFormatParameter);
            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// View the long description in the corresponding VB or COM dll
        /// COM dll - AudioSoundRecorderApi.dll/tlb
        /// Class name - AudioSoundRecorderApi.AudioSoundRecorderApiObj
        /// </summary>
        public enumErrorCodes MouseActionRectangleGet(int xPos, int yPos, ref enumWaveAnalyzerRectangles nRectangle)
        {
            short nVal = 0;
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformAnalyzerMouseActionRectangleGet((short)(m_recorder.m_nRecorderIndex + 1000), xPos, yPos, ref nVal);
            // nRectangle is set even when the engine reports an error, so check the returned code
            // first.
            nRectangle = (enumWaveAnalyzerRectangles)nVal;
            return m_recorder.m_errorLast;
        }
    }
}
