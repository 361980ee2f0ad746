/*
 * Holds the managed option sets for the recorder's visual controls, plus a LOGFONT for font
 * interop. The controls covered are bar graphics, the enhanced spectrum, the waveform analyzer
 * with its lines, rulers, scrollbars, ranges and buddy items, and the waveform scroller. Every
 * settings type is a struct of public fields with no constructor, so new or default zeroes each
 * field: bools are false, ints, floats and enums are 0, and Color fields are Color.Empty. Being
 * value types, they are copied on assignment or when passed by value, so changing a copy leaves
 * the original unchanged.
 */
using System.Drawing;
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    // Managed settings; the engine's *_DLL counterparts carry bools as short/int, colors as int
    // COLORREF and enums as int.

    // Win32 LOGFONT; a class so that Font.ToLogFont can fill it in place.
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public class LOGFONT
    {
        /// <summary>
        /// By the Win32 rules, a negative lfHeight asks for that character height in logical units,
        /// a positive one for that cell height, and 0 for a default size. An lfWeight of 400 is
        /// normal and 700 is bold.
        /// </summary>
        public int lfHeight;
        public int lfWidth;
        public int lfEscapement;
        public int lfOrientation;
        public int lfWeight;
        /// <summary>
        /// The italic, underline and strike-out bytes are flags where any non-zero value means set.
        /// </summary>
        public byte lfItalic;
        public byte lfUnderline;
        public byte lfStrikeOut;
        public byte lfCharSet;
        public byte lfOutPrecision;
        public byte lfClipPrecision;
        public byte lfQuality;
        public byte lfPitchAndFamily;
        /// <summary>
        /// With CharSet.Auto this marshals as 32 UTF-16 chars on Windows. The struct is then 20
        /// bytes of ints, 8 bytes of byte fields and 64 bytes of name, 92 in all. A face name
        /// longer than 31 characters is cut so the terminator fits.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string lfFaceName;
    }

    public struct KSJACK_DESCRIPTION
    {
    }

    /// <summary>
    /// nOrientation and nShape use enums that declare no members, so they hold whatever int is cast
    /// into them, and 0 when left unset.
    /// </summary>
    public struct GRAPHIC_BAR_SETTINGS
    {
        public bool bAppearance3d;
        public bool bAutomaticDrop;
        public bool bSmoothing;
        public Color colorBackground;
        public Color colorEnd;
        public Color colorStart;
        public enumGraphicBarOrientations nOrientation;
        public enumGraphicBarShapes nShape;
    }

    /// <summary>
    /// nResolution is a plain int here, while WANALYZER_GENERAL_SETTINGS types its resolution as
    /// enumAnalyzerResolutions.
    /// </summary>
    public struct SPECTR_ENH_GENERAL_SETTINGS
    {
        public bool bAppearance3d;
        public bool bBackBitmapStretch;
        public bool bBackBitmapVisible;
        public bool bDbGridVisible;
        public bool bFreqGridVisible;
        public bool bSubGridVisible;
        public Color colorBackground;
        public Color colorDbGrid;
        public Color colorFreqGrid;
        public Color colorSubGrid;
        public enumSpectrumEnhWindowTypes nFFTWindowType;
        public enumSpectrumEnhTypes nGraphType;
        public int nResolution;
    }

    public struct SPECTR_ENH_RULERS_SETTINGS
    {
        public bool bLinearScale;
        public bool bScaleBottomVisible;
        public bool bScaleLeftVisible;
        public bool bScaleRightVisible;
        public bool bScaleTopVisible;
        public Color colorBackground;
        public Color colorText;
        public Color colorTicks;
    }

    /// <summary>
    /// The colors come in left and right channel pairs, with a plain and a covered variant for both
    /// areas and lines.
    /// </summary>
    public struct SPECTR_ENH_WAVE_SETTINGS
    {
        public bool bClearSpectralViewOnEnd;
        public Color colorAreaCoveredLeftChan;
        public Color colorAreaCoveredRightChan;
        public Color colorAreaLeftChan;
        public Color colorAreaRightChan;
        public Color colorLineCoveredLeftChan;
        public Color colorLineCoveredRightChan;
        public Color colorLineTopLeftChan;
        public Color colorLineTopRightChan;
        public Color colorVertLineSpectralView;
        public int nAreaTransparency;
    }

    /// <summary>
    /// This shares bKeepVisible, nAlignment and nTranspFactor with WANALYZER_BUDDY_TEXT. The
    /// picture adds a transparent color and a resize width and height; the text adds text and
    /// outline colors and an outline width.
    /// </summary>
    public struct WANALYZER_BUDDY_PICTURE
    {
        public bool bKeepVisible;
        public Color colorTransp;
        public enumBuddyAlignment nAlignment;
        public int nResizeHeight;
        public int nResizeWidth;
        public int nTranspFactor;
    }

    public struct WANALYZER_BUDDY_TEXT
    {
        public bool bKeepVisible;
        public Color colorText;
        public Color colorTextOutline;
        public enumBuddyAlignment nAlignment;
        public int nOutlineWidth;
        public int nTranspFactor;
    }

    /// <summary>
    /// The playback line and the position line each get the same set of options: color, dash cap,
    /// dash style, low and high caps, transparency factor and width.
    /// </summary>
    public struct WANALYZER_GENERAL_SETTINGS
    {
        public bool bAppearance3d;
        public bool bAutoRefresh;
        public bool bPlaybackLineVisible;
        public bool bVerticalLinesOnTimeRuler;
        public Color colorPlaybackLine;
        public Color colorPositionLine;
        /// <summary>
        /// The zoom factors are floats whose zeroed default is 0.0, so a struct built with new
        /// carries zero zoom until they are set.
        /// </summary>
        public float fHorizontalZoomFactor;
        public float fVerticalZoomFactor;
        public enumLineDashCaps nPlaybackLineDashCap;
        public enumWaveformLineDashStyles nPlaybackLineDashStyle;
        public enumLineCaps nPlaybackLineHighCap;
        public enumLineCaps nPlaybackLineLowCap;
        public int nPlaybackLineTranspFactor;
        public int nPlaybackLineWidth;
        public enumLineDashCaps nPositionLineDashCap;
        public enumWaveformLineDashStyles nPositionLineDashStyle;
        public enumLineCaps nPositionLineHighCap;
        public enumLineCaps nPositionLineLowCap;
        public int nPositionLineTranspFactor;
        public int nPositionLineWidth;
        public enumAnalyzerResolutions nResolution;
    }

    /// <summary>
    /// The channel, dash and cap fields use member-less enums and so hold raw numbers.
    /// nVertPosInPerc and nHeightInPix are plain ints with no range check here.
    /// </summary>
    public struct WANALYZER_HORIZONTAL_LINE
    {
        public Color color;
        public enumHorizontalLineChannel nChannel;
        public enumLineDashCaps nDashCap;
        public enumWaveformLineDashStyles nDashStyle;
        public int nHeightInPix;
        public enumLineCaps nLeftCap;
        public enumLineCaps nRightCap;
        public int nTranspFactor;
        public int nVertPosInPerc;
    }

    public struct WANALYZER_VERTICAL_LINE
    {
        public Color color;
        public enumLineDashCaps nDashCap;
        public enumWaveformLineDashStyles nDashStyle;
        public enumLineCaps nHighCap;
        public enumLineCaps nLowCap;
        public int nTranspFactor;
        public int nWidth;
    }

    /// <summary>
    /// nAmplitudeScale starts at 0, which is not LogarithmicDecibel (1), so a zeroed struct carries
    /// an unnamed scale value until it is set.
    /// </summary>
    public struct WANALYZER_RULERS_SETTINGS
    {
        public bool bTicksBottom;
        public bool bTicksLeft;
        public bool bTicksRight;
        public bool bTicksTop;
        public bool bVisibleBottom;
        public bool bVisibleLeft;
        public bool bVisibleRight;
        public bool bVisibleTop;
        public Color colorBackground;
        public Color colorText;
        public Color colorTicks;
        public float fTimeTicksFrequencyInPix;
        public enumVolumeScales nAmplitudeScale;
        public int nBottomRulerHeightInPix;
        public int nTopRulerHeightInPix;
        public int nVertRulerWidthInPix;
    }

    /// <summary>
    /// bVisibleTop and bVisibleBottom are separate flags, so either scrollbar, both or neither can
    /// be on; a zeroed struct has both off.
    /// </summary>
    public struct WANALYZER_SCROLLBARS_SETTINGS
    {
        public bool bEnabledDuringPlayback;
        public bool bTransparentGlassInvert3D;
        public bool bVisibleBottom;
        public bool bVisibleTop;
        public Color colorBackground;
        public Color colorThumb;
        public Color colorVisibleRange;
        public enumGraphicItemMaskValues nGraphicItemsMask;
        public int nHeightInPixels;
        public int nTransparentGlassPos3D;
        public enumTranspGlassType nTransparentGlassType;
        public enumWaveScrollbarType nType;
        public int nVisibleRangeLinesWidth;
        public int nVisibleRangeTranspGlassFactor;
        public enumScrollbarWaveVisibleRangeType nVisibleRangeType;
    }

    /// <summary>
    /// The center-line and peak-line colors come in a plain pair and a selected pair, and
    /// colorWaveSelBackground is the selected counterpart of colorWaveBackground.
    /// </summary>
    public struct WANALYZER_WAVEFORM_SETTINGS
    {
        public bool bDrawLinesOverWave;
        public bool bTransparentGlassInvert3D;
        public bool bUseHalfColorsForPeaks;
        public Color colorTimeLine;
        public Color colorTransparentGlass;
        public Color colorVolumeLevelLine;
        public Color colorWaveBackground;
        public Color colorWaveLineCenter;
        public Color colorWaveLinePeak;
        public Color colorWaveLineSelCenter;
        public Color colorWaveLineSelPeak;
        public Color colorWaveSelBackground;
        public enumWaveformSelectionMode nSelectionMode;
        public enumWaveformStereoModes nStereoVisualizationMode;
        public int nTransparentGlassFactor;
        public int nTransparentGlassPos3D;
        public enumTranspGlassType nTransparentGlassType;
        public int nWaveLineIntensityFactor;
    }

    /// <summary>
    /// This holds only colors: the back color plus center-line and peak-line colors, which parallel
    /// the wave colors in WANALYZER_WAVEFORM_SETTINGS.
    /// </summary>
    public struct WANALYZER_WAVE_RANGE
    {
        public Color colorBack;
        public Color colorWaveLineCenter;
        public Color colorWaveLinePeak;
    }

    /// <summary>
    /// This repeats the analyzer's position-line options and waveform colors for the scroller, with
    /// its own vertical zoom and nUpdateSpeed.
    /// </summary>
    public struct WSCROLLER_SETTINGS
    {
        public bool bAppearance3d;
        public bool bPositionLineShow;
        public bool bUseHalfColorsForPeaks;
        public Color colorBorder;
        public Color colorPositionLine;
        public Color colorWaveBackground;
        public Color colorWaveLineCenter;
        public Color colorWaveLinePeak;
        public float fVerticalZoomFactor;
        public enumGraphicItemMaskValues nGraphicItemsMask;
        public enumLineDashCaps nPositionLineDashCap;
        public enumWaveformLineDashStyles nPositionLineDashStyle;
        public enumLineCaps nPositionLineHighCap;
        public enumLineCaps nPositionLineLowCap;
        public int nPositionLineTranspFactor;
        public int nPositionLineWidth;
        public enumWaveformStereoModes nStereoVisualizationMode;
        public enumWaveScrollerAutoUpdate nUpdateSpeed;
        public int nWaveLineIntensityFactor;
    }
}
