/*
 * Wraps the audio engine's waveform scroller control for COM and .NET callers. Create asks the
 * engine, reached through the parent recorder's DJ object, to build the control inside a parent
 * window and returns its window handle, and every other method takes that handle and forwards one
 * operation to the engine. The class holds only the parent reference set by Init, so Init must run
 * before any other call or the first use of m_recorder throws. Each method stores the engine's
 * result in the parent's shared m_errorLast and returns it. SettingsGet and SettingsSet translate
 * between the managed settings structure and the engine's settings layout.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using System.Windows.Forms;

namespace AudioSoundRecorderApi
{
    /// <summary>
    /// ClassInterfaceType.None exposes no generated class interface, so COM clients reach this
    /// object only through IWaveformScroller; the fixed Guid and ProgId keep its COM registration
    /// stable.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("0B4C7267-81FC-40D1-83CD-DA603DC4F303"), ProgId("AudioSoundRecorderApi.WaveformScroller.4")]
    public class WaveformScroller : IWaveformScroller
    {
        // pointer to main parent object aka "this"
        private AudioSoundRecorderApiObj m_recorder = null;

        // Construction
        public WaveformScroller()
        {
        }

        // init
        internal void Init(AudioSoundRecorderApiObj sender)
        {
            // save the parameter
            m_recorder = sender;
        }

        /// <summary>
        /// The engine gets the recorder index offset by 1000 and narrowed to short, so recorder
        /// index 3 is sent as 1003. The parent's background colour is packed to an int by
        /// ColorToInt before the call.
        /// </summary>
        public IntPtr Create(IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight, System.Drawing.Color colorParentBackColor)
        {
            // set error default
            m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;

            // convert color
            int nColor = m_recorder.ColorToInt(colorParentBackColor);
            
            // call it
            IntPtr hWndWaveformScroller = (IntPtr)m_recorder.DJ.WaveformScrollerCreateDotNet((short)(m_recorder.m_nRecorderIndex + 1000), hWndParent, nLeft, nTop, nWidth,
                nHeight, nColor);

            // return on failure
            if (hWndWaveformScroller == System.IntPtr.Zero)
            {
                // get the error
                m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.GetLastError();

                // The engine returns a window handle here rather than an error code, so the reason
                // for the failure is read separately through DJ.GetLastError; the caller receives
                // IntPtr.Zero.
                return hWndWaveformScroller;
            }

            // success
            m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
            // On success the returned handle is what every other method of this class expects as
            // its hWndWaveformScroller argument.
            return hWndWaveformScroller;
        }
        
        /// <summary>
        /// Like the other single-call methods below, the engine's integer result is cast straight
        /// to enumErrorCodes; a value that matches no member keeps its number.
        /// </summary>
        public enumErrorCodes Move(IntPtr hWndWaveformScroller, int nLeft, int nTop, int nWidth, int nHeight)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformScrollerMove(hWndWaveformScroller, nLeft, nTop, nWidth, nHeight);

            return m_recorder.m_errorLast;
        }

        public enumErrorCodes Show(IntPtr hWndWaveformScroller, bool bShow)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformScrollerShow(hWndWaveformScroller, bShow);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// This class keeps no list of created handles, so the caller owns the handle from Create
        /// and decides when it is passed here.
        /// </summary>
        public enumErrorCodes Destroy(IntPtr hWndWaveformScroller)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformScrollerDestroy(hWndWaveformScroller);

            return m_recorder.m_errorLast;
        }

        public enumErrorCodes Refresh(IntPtr hWndWaveformScroller)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformScrollerRefresh(hWndWaveformScroller);

            return m_recorder.m_errorLast;
        }

        public enumErrorCodes SetBackPictureFromFile(IntPtr hWndWaveformScroller, string strPathname, enumBitmapModes nMode)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformScrollerSetBackPictureFromFile(hWndWaveformScroller, strPathname, (short)nMode);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// The bitmap handle is narrowed with an explicit IntPtr-to-int conversion; in a 64-bit
        /// process a handle value outside Int32 range makes that conversion throw OverflowException
        /// before the engine is called.
        /// </summary>
        public enumErrorCodes SetBackPictureFromHandle(IntPtr hWndWaveformScroller, IntPtr hBitmap, enumBitmapModes nMode)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformScrollerSetBackPictureFromHandle(hWndWaveformScroller, (int)hBitmap, (short)nMode);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// The view length is given in milliseconds and is passed to the engine's display-duration
        /// setting.
        /// </summary>
        public enumErrorCodes SetViewLength(IntPtr hWndWaveformScroller, int nLengthInMs)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformScrollerSetDisplayDuration(hWndWaveformScroller, nLengthInMs);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// The engine writes the current length directly into nLengthInMs through the ref argument.
        /// </summary>
        public enumErrorCodes GetViewLength(IntPtr hWndWaveformScroller, ref int nLengthInMs)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformScrollerGetDisplayDuration(hWndWaveformScroller, ref nLengthInMs);

            return m_recorder.m_errorLast;
        }

        public enumErrorCodes SetCursor(IntPtr hWndWaveformScroller, IntPtr hCursor)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformScrollerSetDisplayDuration(hWndWaveformScroller, (int)hCursor);

            return m_recorder.m_errorLast;
        }
        
        /// <summary>
        /// The engine fills a separate settings structure, and each field is then copied into the
        /// caller's settings; the copy runs even when the engine reports an error, so settings is
        /// overwritten in either case and the return value must be checked.
        /// </summary>
        public enumErrorCodes SettingsGet(IntPtr hWndWaveformScroller, ref WSCROLLER_SETTINGS settings)
        {
            // convert
            AdjMmsEngWrapper.WSCROLLER_SETTINGS_DLL dllSettings = new AdjMmsEngWrapper.WSCROLLER_SETTINGS_DLL();
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformScrollerSettingsGet(hWndWaveformScroller, ref dllSettings);

            // conversions
            settings.bAppearance3d = (dllSettings.bAppearance3d == 1);
            // IntToColor unpacks each engine colour integer into the matching Color field through
            // its ref argument.
            m_recorder.IntToColor(dllSettings.colorWaveBackground, ref settings.colorWaveBackground);
            m_recorder.IntToColor(dllSettings.colorWaveLinePeak, ref settings.colorWaveLinePeak);
            m_recorder.IntToColor(dllSettings.colorWaveLineCenter, ref settings.colorWaveLineCenter);
            m_recorder.IntToColor(dllSettings.colorPositionLine, ref settings.colorPositionLine);
            m_recorder.IntToColor(dllSettings.colorBorder, ref settings.colorBorder);
            settings.nWaveLineIntensityFactor = dllSettings.nWaveLineIntensityFactor;
            // The engine's flags are shorts; only 1 becomes true, so 0 or any other value such as
            // 2 reads as false.
            settings.bPositionLineShow = (dllSettings.bPositionLineShow == 1);

            // convert enums
            settings.nPositionLineDashStyle = (enumWaveformLineDashStyles)dllSettings.nPositionLineDashStyle;
            settings.nPositionLineWidth = dllSettings.nPositionLineWidth;
            settings.nPositionLineHighCap = (enumLineCaps)dllSettings.nPositionLineHighCap;
            settings.nPositionLineLowCap = (enumLineCaps)dllSettings.nPositionLineLowCap;
            settings.nPositionLineDashCap = (enumLineDashCaps)dllSettings.nPositionLineDashCap;
            settings.nPositionLineTranspFactor = dllSettings.nPositionLineTranspFactor;
            settings.bUseHalfColorsForPeaks = (dllSettings.bUseHalfColorsForPeaks == 1);
            settings.nStereoVisualizationMode = (enumWaveformStereoModes)dllSettings.nStereoVisualizationMode;
            // The mask is cast as a whole, so combined bits stay combined; no enum cast here
            // checks that the value is a defined member.
            settings.nGraphicItemsMask = (enumGraphicItemMaskValues)dllSettings.nGraphicItemsMask;
            settings.nUpdateSpeed = (enumWaveScrollerAutoUpdate)dllSettings.nUpdateSpeed;
            settings.fVerticalZoomFactor = dllSettings.fVerticalZoomFactor;

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Hidden from the editor's member lists; passes the engine's own structure through with no
        /// conversion.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes SettingsGet(IntPtr hWndWaveformScroller, ref AdjMmsEngWrapper.WSCROLLER_SETTINGS_DLL settings)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformScrollerSettingsGet(hWndWaveformScroller, ref settings);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Builds a fresh engine structure from every field of settings, so one call replaces the
        /// whole configuration; to change one value, read the others first with SettingsGet.
        /// </summary>
        public enumErrorCodes SettingsSet(IntPtr hWndWaveformScroller, WSCROLLER_SETTINGS settings)
        {
            // convert
            AdjMmsEngWrapper.WSCROLLER_SETTINGS_DLL dllSettings = new AdjMmsEngWrapper.WSCROLLER_SETTINGS_DLL();
            // Booleans become the shorts 1 and 0, the inverse of the mapping in SettingsGet.
            dllSettings.bAppearance3d = (short)(settings.bAppearance3d ? 1 : 0);
            dllSettings.colorWaveBackground = m_recorder.ColorToInt(settings.colorWaveBackground);
            dllSettings.colorWaveLinePeak = m_recorder.ColorToInt(settings.colorWaveLinePeak);
            dllSettings.colorWaveLineCenter = m_recorder.ColorToInt(settings.colorWaveLineCenter);
            dllSettings.colorPositionLine = m_recorder.ColorToInt(settings.colorPositionLine);
            dllSettings.colorBorder = m_recorder.ColorToInt(settings.colorBorder);
            dllSettings.nWaveLineIntensityFactor = settings.nWaveLineIntensityFactor;
            dllSettings.bPositionLineShow = (short)(settings.bPositionLineShow ? 1 : 0);

            // convert enums
            dllSettings.nPositionLineDashStyle = (int)settings.nPositionLineDashStyle;
            dllSettings.nPositionLineWidth = settings.nPositionLineWidth;
            dllSettings.nPositionLineHighCap = (int)settings.nPositionLineHighCap;
            dllSettings.nPositionLineLowCap = (int)settings.nPositionLineLowCap;
            dllSettings.nPositionLineDashCap = (int)settings.nPositionLineDashCap;
            dllSettings.nPositionLineTranspFactor = settings.nPositionLineTranspFactor;
            dllSettings.bUseHalfColorsForPeaks = (short)(settings.bUseHalfColorsForPeaks ? 1 : 0);
            dllSettings.nStereoVisualizationMode = (int)settings.nStereoVisualizationMode;
            dllSettings.nGraphicItemsMask = (int)settings.nGraphicItemsMask;
            dllSettings.nUpdateSpeed = (int)settings.nUpdateSpeed;
            dllSettings.fVerticalZoomFactor = settings.fVerticalZoomFactor;

            // The engine is called only once the whole structure has been filled.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformScrollerSettingsSet(hWndWaveformScroller, ref dllSettings);

            return m_recorder.m_errorLast;
        }

        /// <summary>
        /// Hidden overload that hands the caller's engine structure to the engine unchanged.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes SettingsSet(IntPtr hWndWaveformScroller, ref AdjMmsEngWrapper.WSCROLLER_SETTINGS_DLL settings)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformScrollerSettingsSet(hWndWaveformScroller, ref settings);

            return m_recorder.m_errorLast;
        }

        public enumErrorCodes PlaybackOnScrollEnable(IntPtr hWndWaveformScroller, bool bEnable, int nScrollSensitivity)
        {
            // The sensitivity is narrowed to short; in the default unchecked context a value past
            // the short range wraps, so 40000 becomes -25536.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformScrollerPlaybackOnScrollEnable(hWndWaveformScroller, bEnable, (short)nScrollSensitivity);

            return m_recorder.m_errorLast;
        }

        public enumErrorCodes PlaybackOnScrollInfoGet(IntPtr hWndWaveformScroller, ref bool bEnable, ref int nScrollSensitivity)
        {
            // since we are dealing with .NET types bool and int set up appropriate variables
            short nTempScrollSensitivity = 0;

            // The engine reports sensitivity as a short, so it is read into a temporary and
            // bEnable is filled through its ref argument.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformScrollerPlaybackOnScrollInfoGet(hWndWaveformScroller, ref bEnable, ref nTempScrollSensitivity);
            // Widening short to int is lossless, so the caller gets exactly the value the engine
            // reported.
            nScrollSensitivity = nTempScrollSensitivity;

            return m_recorder.m_errorLast;
        }

        public enumErrorCodes MouseWheelSensitivitySet(IntPtr hWndWaveformScroller, int nMsPerWheelMove, int nPixelsPerWheelMove, float fSampleRateMultiplier)
        {
            // Milliseconds and pixels per wheel step, plus a sample-rate multiplier, are forwarded
            // as given with no range checks here.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformScrollerMouseWheelSensitivitySet(hWndWaveformScroller, nMsPerWheelMove, nPixelsPerWheelMove, 
                fSampleRateMultiplier);

            return m_recorder.m_errorLast;
        }

        public enumErrorCodes MouseWheelSensitivityGet(IntPtr hWndWaveformScroller, ref int nMsPerWheelMove, ref int nPixelsPerWheelMove, ref float fSampleRateMultiplier)
        {
            // All three values are written by the engine straight into the caller's ref variables.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WaveformScrollerMouseWheelSensitivityGet(hWndWaveformScroller, ref nMsPerWheelMove, ref nPixelsPerWheelMove, 
                ref fSampleRateMultiplier);

            return m_recorder.m_errorLast;
        }
    }
}
