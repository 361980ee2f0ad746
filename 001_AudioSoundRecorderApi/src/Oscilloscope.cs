using System;
using System.Runtime.InteropServices;
using Color = System.Drawing.Color;

namespace AudioSoundRecorderApi
{
    /// <summary>
    /// COM-visible wrapper for the recorder's oscilloscope feedback; every member forwards to the
    /// recorder with FBK_OSCILLOSCOPE. Init must run before use.
    /// </summary>
    [Guid("AF67E013-BFE8-4DAC-8E0E-7DC648685790")]
    [ProgId("AudioSoundRecorderApi.Oscilloscope.4")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class Oscilloscope : IOscilloscope
    {
        private AudioSoundRecorderApiObj m_recorder = null;

        /// <summary>
        /// Oscilloscope constructor
        /// </summary>
        public Oscilloscope()
        {
        }

        /// <summary>
        /// Init initializes the Oscilloscope object
        /// </summary>
        /// <param name="sender">AudioSoundRecorderApiObj</param>
        internal void Init(AudioSoundRecorderApiObj sender)
        {
            m_recorder = sender;
        }

        #region properties

        /// <summary>
        /// ColorBackground property gets (sets) the background Color 
        /// </summary>
        public Color ColorBackground
        {
            get
            {
                Color retRGB;
                int Red, Green, Blue;
                AdjMmsEngWrapper.OSCILL_PARAMS_DESC settings = new AdjMmsEngWrapper.OSCILL_PARAMS_DESC();

                // Every getter reads the whole parameter block fresh from the recorder; nothing is
                // cached on this object.
                m_recorder.GetConfigFeedback(ref settings);

                // If the stored value cannot be split into RGB, Color.Empty is returned instead of
                // a color.
                if (m_recorder.GetRGB(settings.colorBackground, out Red, out Green, out Blue) == false)
                {
                    retRGB = Color.Empty;
                }
                else
                {
                    retRGB = Color.FromArgb(255, Red, Green, Blue);
                }
                return retRGB; 
            }
            set
            {
                AdjMmsEngWrapper.OSCILL_PARAMS_DESC settings = new AdjMmsEngWrapper.OSCILL_PARAMS_DESC();

                // Read, modify, write back: the current block is fetched first so that setting one
                // field leaves the others unchanged.
                m_recorder.GetConfigFeedback(ref settings);
                settings.colorBackground = m_recorder.ColorToInt(value);
                m_recorder.SetConfigFeedback(ref settings);
            }
        }

        /// <summary>
        /// ColorLine property gets (sets) the Color of the line
        /// </summary>
        public Color ColorLine
        {
            get
            {
                Color retRGB;
                int Red, Green, Blue;
                AdjMmsEngWrapper.OSCILL_PARAMS_DESC settings = new AdjMmsEngWrapper.OSCILL_PARAMS_DESC();

                m_recorder.GetConfigFeedback(ref settings);

                if (m_recorder.GetRGB(settings.colorLine, out Red, out Green, out Blue) == false)
                {
                    retRGB = Color.Empty;
                }
                else
                {
                    retRGB = Color.FromArgb(255, Red, Green, Blue);
                }
                return retRGB; 
            }
            set
            {
                AdjMmsEngWrapper.OSCILL_PARAMS_DESC settings = new AdjMmsEngWrapper.OSCILL_PARAMS_DESC();

                m_recorder.GetConfigFeedback(ref settings);
                settings.colorLine = m_recorder.ColorToInt(value);
                m_recorder.SetConfigFeedback(ref settings);
            }
        }

        /// <summary>
        /// LineWidth property gets (sets) the width of the line
        /// </summary>
        public short LineWidth
        {
            get
            {
                AdjMmsEngWrapper.OSCILL_PARAMS_DESC settings = new AdjMmsEngWrapper.OSCILL_PARAMS_DESC();
                m_recorder.GetConfigFeedback(ref settings);

                return (settings.nLineWidth);
            }
            set
            {
                AdjMmsEngWrapper.OSCILL_PARAMS_DESC settings = new AdjMmsEngWrapper.OSCILL_PARAMS_DESC();

                m_recorder.GetConfigFeedback(ref settings);
                settings.nLineWidth = value;
                m_recorder.SetConfigFeedback(ref settings);
            }
        }

        /// <summary>
        /// Type property gets (sets) the type of the oscilloscope
        /// </summary>
        public enumOscillType Type
        {
            get
            {
                AdjMmsEngWrapper.OSCILL_PARAMS_DESC settings = new AdjMmsEngWrapper.OSCILL_PARAMS_DESC();                              
                m_recorder.GetConfigFeedback(ref settings);
                return ((enumOscillType)settings.nType); 
            }
            set
            {
                AdjMmsEngWrapper.OSCILL_PARAMS_DESC settings = new AdjMmsEngWrapper.OSCILL_PARAMS_DESC();

                m_recorder.GetConfigFeedback(ref settings);
                // The enum is narrowed to short to match the block's field.
                settings.nType = (short)value;
                m_recorder.SetConfigFeedback(ref settings);
            }
        }
 
        /// <summary>
        /// ZoomPerc property gets (sets) the zooming percentage value
        /// </summary>
        public short ZoomPerc
        {
            get
            {
                AdjMmsEngWrapper.OSCILL_PARAMS_DESC settings = new AdjMmsEngWrapper.OSCILL_PARAMS_DESC();
                m_recorder.GetConfigFeedback(ref settings);

                return (settings.nZoomPerc);
            }
            set
            {
                AdjMmsEngWrapper.OSCILL_PARAMS_DESC settings = new AdjMmsEngWrapper.OSCILL_PARAMS_DESC();

                m_recorder.GetConfigFeedback(ref settings);
                settings.nZoomPerc = value;
                m_recorder.SetConfigFeedback(ref settings);
            }
        }
        #endregion

        #region methods

        /// <summary>
        /// Create method creates the Oscilloscope object
        /// <param name="hWndTarget">The handle of the parent that hosts the feedback</param>
        /// </summary>
        public enumErrorCodes Create(IntPtr hWndTarget)
        {
            return m_recorder.CreateFeedback(enumFeedbacks.FBK_OSCILLOSCOPE, hWndTarget);
        }

        /// <summary>
        /// CreateNew method creates the Oscilloscope object.
        /// </summary>
        /// <param name="hWndParent">Handle of the parent</param>
        /// <param name="nLeft">Left position</param>
        /// <param name="nTop">Top position</param>
        /// <param name="nWidth">Width</param>
        /// <param name="nHeight">Height</param>
        public enumErrorCodes CreateNew(IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight)
        {
            return m_recorder.CreateFeedbackEx(enumFeedbacks.FBK_OSCILLOSCOPE, hWndParent, nLeft, nTop, nWidth, nHeight);
        }

        /// <summary>
        /// Resize method resizes the Oscilloscope object
        /// <param name="nWidth">Width</param>
        /// <param name="nHeight">Height</param>
        /// </summary>
        public enumErrorCodes Resize(int nWidth, int nHeight)
        {
            return m_recorder.ResizeFeedback(enumFeedbacks.FBK_OSCILLOSCOPE, nWidth, nHeight);
        }

        /// <summary>
        /// Show method shows (or hides) the Oscilloscope object
        /// <param name="bShow">Show (or hide)</param>
        /// </summary>
        public enumErrorCodes Show(bool bShow)
        {
            return (m_recorder.ShowFeedback(enumFeedbacks.FBK_OSCILLOSCOPE, bShow));
        }

        /// <summary>
        /// SetHwnd method uses the specified window as a target outgoing recorded data, 
        /// instead of the integrated visual out clue 
        /// <param name="hWndTarget"> Handle of the window </param>
        /// </summary>
        public enumErrorCodes SetHwnd(IntPtr hWndTarget)
        {
            return m_recorder.SetFeedbackHwnd(enumFeedbacks.FBK_OSCILLOSCOPE, hWndTarget);
        }

        /// <summary>
        /// SetBackPictureFromFile method sets a background picture from a file
        /// </summary>
        /// <param name="strPathname">Pathname of the picture</param>
        public enumErrorCodes SetBackPictureFromFile(string strPathname)
        {
            // The path is normalized by the recorder before it is passed to the engine.
            strPathname = m_recorder.CheckUnicodePathname(strPathname, false);

            return (m_recorder.SetFeedbackBackPictureFromFile(enumFeedbacks.FBK_OSCILLOSCOPE, strPathname));
        }


        /// <summary>
        ///  SetBackPictureFromHandle method sets a background picture from a handle
        /// </summary>
        /// <param name="hBitmap">Handle of the bitmap</param>
        public enumErrorCodes SetBackPictureFromHandle(IntPtr hBitmap)
        {
            return (m_recorder.SetFeedbackBackPictureFromHandle(enumFeedbacks.FBK_OSCILLOSCOPE, hBitmap));
        }
        #endregion
    }
}
