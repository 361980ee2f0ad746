using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel;
using Color = System.Drawing.Color;
using System.Drawing;

namespace AudioSoundRecorderApi
{
    /// <summary>
    /// COM-visible manager for the level-bar windows, which the engine creates and which are
    /// identified by their window handles. Init must run before any call.
    /// </summary>
    [Guid("458278B9-FE09-4C81-A41A-FA86B02E2010")]
    [ProgId("AudioSoundRecorderApi.GraphicBarsMan.4")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class GraphicBarsMan : IGraphicBarsMan
    {
        private AudioSoundRecorderApiObj m_recorder = null;

        /// <summary>
        /// GraphicBarsMan constructor
        /// </summary>
        public GraphicBarsMan()
        {
        }

        /// <summary>
        /// Init initializes the GraphicBarsMan object
        /// </summary>
        /// <param name="sender">AudioSoundRecorderApiObj</param>
        internal void Init(AudioSoundRecorderApiObj sender)
        {
            m_recorder = sender;
        }

        #region methods

        /// <summary>
        /// Create method creates the graphic bar
        /// </summary>
        /// <param name="hWndParent">Handle of the parent</param>
        /// <param name="nLeft">Left position</param>
        /// <param name="nTop">Top position</param>
        /// <param name="nWidth">Width</param>
        /// <param name="nHeight">Height</param>
        /// <param name="colorParentBackColor">Graphic bar background color </param>
        public IntPtr Create(IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight, Color colorParentBackColor)
        {
            // Converts the Color into the engine's integer color form.
            int ParentBackColor = m_recorder.ColorToInt(colorParentBackColor);

            m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
            // The parent handle is narrowed to int for the engine, and the created handle is
            // widened back to IntPtr.
            IntPtr hWndGraphicBar = (IntPtr)m_recorder.DJ.GraphicBarCreateDotNet((int)hWndParent, 0, nLeft, nTop, nWidth, nHeight, ParentBackColor);
            // A zero handle means creation failed; the reason is read from the engine's own
            // last-error value.
            if (hWndGraphicBar == (IntPtr)0)
            {
                m_recorder.m_errorLast = (enumErrorCodes)(m_recorder.DJ.GetLastError());
                return hWndGraphicBar;
            }

            m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
            return (hWndGraphicBar);
        }

        /// <summary>
        /// Move method moves the graphic bar
        /// </summary>
        /// <param name="hWndGraphicBar">Handle of the graphic bar</param>
        /// <param name="nLeft">Left position</param>
        /// <param name="nTop">Top position</param>
        /// <param name="nWidth">Width</param>
        /// <param name="nHeight">Height</param>
        public enumErrorCodes Move(IntPtr hWndGraphicBar, int nLeft, int nTop, int nWidth, int nHeight)
        {
            // These calls return the engine result directly and do not update m_errorLast, unlike
            // Create and the settings methods.
            return ((enumErrorCodes)m_recorder.DJ.GraphicBarMove((int)hWndGraphicBar, nLeft, nTop, nWidth, nHeight));
        }

        /// <summary>
        /// Show method shows (or hides) the graphic bar
        /// </summary>
        /// <param name="hWndGraphicBar">Handle of the graphic bar</param>
        /// <param name="bShow">show (or hide) the graphic bar</param>
        public enumErrorCodes Show(IntPtr hWndGraphicBar, bool bShow)
        {
            return ((enumErrorCodes)m_recorder.DJ.GraphicBarShow((int)hWndGraphicBar, bShow));
        }

        /// <summary>
        /// Destroy method destroys the graphic bar
        /// </summary>
        /// <param name="hWndGraphicBar">Handle of the graphic bar</param>
        public enumErrorCodes Destroy(IntPtr hWndGraphicBar)
        {
            return ((enumErrorCodes)m_recorder.DJ.GraphicBarDestroy((int)hWndGraphicBar));
        }

        /// <summary>
        /// Refresh method refreshes the graphic bar
        /// </summary>
        /// <param name="hWndGraphicBar">Handle of the graphic bar</param>
        public enumErrorCodes Refresh(IntPtr hWndGraphicBar)
        {
            return (enumErrorCodes)m_recorder.DJ.GraphicBarRefresh((int)hWndGraphicBar); 
        }

        /// <summary>
        /// GetRange method gets the minimum and maximum  values of the graphic bar
        /// </summary>
        /// <param name="hWndGraphicBar">Handle of the graphic bar</param>
        /// <param name="nMinValue">minimum value</param>
        /// <param name="nMaxValue">maximum value</param>
        public enumErrorCodes GetRange(IntPtr hWndGraphicBar, ref int nMinValue, ref int nMaxValue)
        {
            return ((enumErrorCodes)m_recorder.DJ.GraphicBarGetRange((int)hWndGraphicBar, ref nMinValue, ref nMaxValue));
        }

        /// <summary>
        /// SetRange method sets the minimum and maximum  values of the graphic bar
        /// </summary>
        /// <param name="hWndGraphicBar">Handle of the graphic bar</param>
        /// <param name="nMinValue">minimum value</param>
        /// <param name="nMaxValue">maximum value</param>
        public enumErrorCodes SetRange(IntPtr hWndGraphicBar, int nMinValue, int nMaxValue)
        {
            return ((enumErrorCodes)m_recorder.DJ.GraphicBarSetRange((int)hWndGraphicBar, nMinValue, nMaxValue));
        }

        /// <summary>
        /// GetValue method gets the value of the graphic bar
        /// </summary>
        /// <param name="hWndGraphicBar">Handle of the graphic bar</param>
        /// <param name="nValue">value</param>
        public enumErrorCodes GetValue(IntPtr hWndGraphicBar, ref int nValue)
        {
            return ((enumErrorCodes)m_recorder.DJ.GraphicBarGetValue((int)hWndGraphicBar, ref nValue));
        }

        /// <summary>
        /// SetValue method sets the value of the graphic bar
        /// </summary>
        /// <param name="hWndGraphicBar">Handle of the graphic bar</param>
        /// <param name="nValue">value</param>
        public enumErrorCodes SetValue(IntPtr hWndGraphicBar, int nValue)
        {
            return ((enumErrorCodes)m_recorder.DJ.GraphicBarSetValue((int)hWndGraphicBar, nValue));
        }

        /// <summary>
        /// GetGraphicalSettings method gets graphic bar settings (from DLL)
        /// </summary>
        /// <param name="hWndGraphicBar">Handle of the graphic bar</param>
        /// <param name="settings">AudioSoundRecorderApi.GRAPHIC_BAR_SETTINGS</param>
        public enumErrorCodes GetGraphicalSettings(IntPtr hWndGraphicBar, ref GRAPHIC_BAR_SETTINGS settings)
        {
            int Red, Green, Blue;
            AdjMmsEngWrapper.GRAPHIC_BAR_SETTINGS_DLL dllSettings = new AdjMmsEngWrapper.GRAPHIC_BAR_SETTINGS_DLL();

            //GetGraphicalSettings = char nOrientation, bAppearance3d, bSmoothing, bAutomaticDrop
            m_recorder.m_errorLast = (enumErrorCodes)(m_recorder.DJ.GraphicBarGetSettings((int)hWndGraphicBar, ref dllSettings));

            // Maps the engine's plain ints onto the managed struct; only the exact value 1 maps to
            // true.
            settings.nOrientation = (enumGraphicBarOrientations)dllSettings.nOrientation;
            if (dllSettings.bAppearance3d == 1)
            {
                settings.bAppearance3d = true;
            }
            else
            {
                settings.bAppearance3d = false;
            }
            if (dllSettings.bSmoothing == 1)
            {
                settings.bSmoothing = true;
            }
            else
            {
                settings.bSmoothing = false;
            }
            if (dllSettings.bAutomaticDrop == 1)
            {
                settings.bAutomaticDrop = true;
            }
            else
            {
                settings.bAutomaticDrop = false;
            }

            //Color colorStart as RGB
            int dwColor = dllSettings.colorStart;
            // The return value of GetRGB is not checked here, so alpha is always forced to 255
            // whatever the stored value.
            m_recorder.GetRGB(dwColor, out Red, out Green, out Blue);
            settings.colorStart = Color.FromArgb(255, Red, Green, Blue);
            
            //Color colorEnd as RGB
            dwColor = dllSettings.colorEnd;
            m_recorder.GetRGB(dwColor, out Red, out Green, out Blue);
            settings.colorEnd = Color.FromArgb(255, Red, Green, Blue);

            //Color colorBackground as RGB
            dwColor = dllSettings.colorBackground;
            m_recorder.GetRGB(dwColor, out Red, out Green, out Blue);
            settings.colorBackground = Color.FromArgb(255, Red, Green, Blue);
            
            // The fields are filled even when the engine call fails, so the result should be
            // checked before the settings are used.
            settings.nShape = (enumGraphicBarShapes)dllSettings.nShape;  
            return (m_recorder.m_errorLast);
        }

        /// <summary>
        /// GetGraphicalSettings method gets graphic bar settings (from DLL)
        /// </summary>
        /// <param name="hWndGraphicBar">Handle of the graphic bar</param>
        /// <param name="settings">AudioSoundRecorderApi.GRAPHIC_BAR_SETTINGS_DLL</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes GetGraphicalSettings(IntPtr hWndGraphicBar, ref AdjMmsEngWrapper.GRAPHIC_BAR_SETTINGS_DLL settings)
        {
            //GetGraphicalSettings = char nOrientation, bAppearance3d, bSmoothing, bAutomaticDrop
            m_recorder.m_errorLast = (enumErrorCodes)(m_recorder.DJ.GraphicBarGetSettings((int)hWndGraphicBar, ref settings));
            return (m_recorder.m_errorLast);
        }

        /// <summary>
        /// SetGraphicalSettings method sets graphic bar settings
        /// </summary>
        /// <param name="hWndGraphicBar">Handle of the graphic bar</param>
        /// <param name="settings">AudioSoundRecorderApi.GRAPHIC_BAR_SETTINGS</param>
        public enumErrorCodes SetGraphicalSettings(IntPtr hWndGraphicBar, GRAPHIC_BAR_SETTINGS settings)
        {
            // Builds the flat interop struct, with bools as 0 or 1 and colors as integers, before
            // handing it to the engine.
            AdjMmsEngWrapper.GRAPHIC_BAR_SETTINGS_DLL dllSettings = new AdjMmsEngWrapper.GRAPHIC_BAR_SETTINGS_DLL();

            //SetGraphicalSettings = char nOrientation, bAppearance3d, bSmoothing, bAutomaticDrop
            dllSettings.nOrientation = (int)settings.nOrientation;
            if (settings.bAppearance3d == true)
            {
                dllSettings.bAppearance3d = 1;
            }
            else
            {
                dllSettings.bAppearance3d = 0;
            }
            if (settings.bSmoothing == true)
            {
                dllSettings.bSmoothing = 1;
            }
            else
            {
                dllSettings.bSmoothing = 0;
            }
            if (settings.bAutomaticDrop == true)
            {
                dllSettings.bAutomaticDrop = 1;
            }
            else
            {
                dllSettings.bAutomaticDrop = 0;
            }

            //Color colorStart from RGB to COLORREF
            dllSettings.colorStart = m_recorder.ColorToInt(settings.colorStart);
  
            //Color colorEnd from RGB to COLORREF
            dllSettings.colorEnd = m_recorder.ColorToInt(settings.colorEnd);

            //Color colorBackground from RGB to COLORREF
            dllSettings.colorBackground = m_recorder.ColorToInt(settings.colorBackground);
            
            dllSettings.nShape = (int)settings.nShape;  

            //GraphicBarSetSettings = int nOrientation, bAppearance3d, bSmoothing, bAutomaticDrop 
            m_recorder.m_errorLast = (enumErrorCodes)(m_recorder.DJ.GraphicBarSetSettings((int)hWndGraphicBar, ref dllSettings));
            return (m_recorder.m_errorLast);
        }

        /// <summary>
        /// SetGraphicalSettings method sets graphic bar settings
        /// </summary>
        /// <param name="hWndGraphicBar">Handle of the graphic bar</param>
        /// <param name="settings">AudioSoundRecorderApi.GRAPHIC_BAR_SETTINGS_DLL</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes SetGraphicalSettings(IntPtr hWndGraphicBar, ref AdjMmsEngWrapper.GRAPHIC_BAR_SETTINGS_DLL settings)
        {
            //SetGraphicalSettings = char nOrientation, bAppearance3d, bSmoothing, bAutomaticDrop        
            m_recorder.m_errorLast = (enumErrorCodes)(m_recorder.DJ.GraphicBarSetSettings((int)hWndGraphicBar, ref settings));
            return (m_recorder.m_errorLast);
        }

        /// <summary>
        /// SetFlatBorder method sets the border of the graphic bar
        /// </summary>
        /// <param name="hWndGraphicBar">Handle of the graphic bar</param>
        /// <param name="nWidth">Border width</param>
        /// <param name="color">Border background color</param>
        public enumErrorCodes SetFlatBorder(IntPtr hWndGraphicBar, int nWidth, Color color)
        {
            int dwColor = m_recorder.ColorToInt(color);

            // The width is narrowed to short, so values outside its range wrap around.
            return ((enumErrorCodes)m_recorder.DJ.GraphicBarSetFlatBorder((int)hWndGraphicBar, (short)nWidth, dwColor));
        }

        #endregion
    }
}
