/*
 * Exposes the recorder's VU meter feedback to COM. Each property is a read-modify-write of the
 * whole VU_PARAMS_DESC. The getter fetches the current config with GetConfigFeedback and returns
 * one field. The setter fetches the config, changes one field and writes it all back with
 * SetConfigFeedback, so the other fields keep their values. The window and background-picture
 * methods forward to the recorder's feedback helpers tagged FBK_VUMETER, and Init must bind
 * m_recorder before any member is used.
 */
namespace AudioSoundRecorderApi
{
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using AdjMmsEngWrapper;

    [ComVisible(true)]
    [Guid("52AE8112-F0AA-4577-93FA-5BA67BDE7F5A")]
    [ProgId("AudioSoundRecorderApi.VUMeter.4")]
    [ClassInterface(ClassInterfaceType.None)]
    public class VUMeter : IVUMeter
    {
        /// <summary>
        /// Owning recorder; holds the VU configuration that every property reads and rewrites.
        /// </summary>
        private AudioSoundRecorderApiObj m_recorder;

        public VUMeter()
        {
        }

        /// <summary>
        /// Internal, so only code in this assembly can bind the recorder; until then every member
        /// dereferences null.
        /// </summary>
        internal void Init(AudioSoundRecorderApiObj sender)
        {
            this.m_recorder = sender;
        }

        /// <summary>
        /// If GetRGB cannot split the stored integer, the getter returns Color.Empty; otherwise it
        /// rebuilds the color with alpha always 255.
        /// </summary>
        public System.Drawing.Color ColorBackground
        {
            get
            {
                VU_PARAMS_DESC config = new VU_PARAMS_DESC();
                this.m_recorder.GetConfigFeedback(ref config);
                int nRed;
                int nGreen;
                int nBlue;
                if (!this.m_recorder.GetRGB(config.colorBackground, out nRed, out nGreen, out nBlue)) {
                    return System.Drawing.Color.Empty;
                }
                return Color.FromArgb(0xff, nRed, nGreen, nBlue);
            }
            set
            {
                // Fetching first keeps the other VU fields as they are when only the background
                // color is rewritten.
                VU_PARAMS_DESC config = new VU_PARAMS_DESC();
                this.m_recorder.GetConfigFeedback(ref config);
                config.colorBackground = this.m_recorder.ColorToInt(value);
                this.m_recorder.SetConfigFeedback(ref config);
            }
        }

        public System.Drawing.Color ColorPeaks
        {
            get
            {
                VU_PARAMS_DESC config = new VU_PARAMS_DESC();
                this.m_recorder.GetConfigFeedback(ref config);
                int nRed;
                int nGreen;
                int nBlue;
                if (!this.m_recorder.GetRGB(config.colorPeaks, out nRed, out nGreen, out nBlue)) {
                    return System.Drawing.Color.Empty;
                }
                return Color.FromArgb(0xff, nRed, nGreen, nBlue);
            }
            set
            {
                VU_PARAMS_DESC config = new VU_PARAMS_DESC();
                this.m_recorder.GetConfigFeedback(ref config);
                config.colorPeaks = this.m_recorder.ColorToInt(value);
                this.m_recorder.SetConfigFeedback(ref config);
            }
        }

        public System.Drawing.Color ColorBands
        {
            get
            {
                VU_PARAMS_DESC config = new VU_PARAMS_DESC();
                this.m_recorder.GetConfigFeedback(ref config);
                int nRed;
                int nGreen;
                int nBlue;
                if (!this.m_recorder.GetRGB(config.colorBands, out nRed, out nGreen, out nBlue)) {
                    return System.Drawing.Color.Empty;
                }
                return Color.FromArgb(0xff, nRed, nGreen, nBlue);
            }
            set
            {
                VU_PARAMS_DESC config = new VU_PARAMS_DESC();
                this.m_recorder.GetConfigFeedback(ref config);
                config.colorBands = this.m_recorder.ColorToInt(value);
                this.m_recorder.SetConfigFeedback(ref config);
            }
        }

        /// <summary>
        /// Stored as a short; both directions cast without a range check, so any short value can be
        /// set or read.
        /// </summary>
        public enumVuBandsMode BandType
        {
            get
            {
                VU_PARAMS_DESC config = new VU_PARAMS_DESC();
                this.m_recorder.GetConfigFeedback(ref config);
                return (enumVuBandsMode)config.nBandType;
            }
            set
            {
                VU_PARAMS_DESC config = new VU_PARAMS_DESC();
                this.m_recorder.GetConfigFeedback(ref config);
                config.nBandType = (short)value;
                this.m_recorder.SetConfigFeedback(ref config);
            }
        }

        /// <summary>
        /// Any nonzero stored value reads as true here, while the setter writes only 0 or 1.
        /// </summary>
        public bool HasPeaks
        {
            get
            {
                VU_PARAMS_DESC config = new VU_PARAMS_DESC();
                this.m_recorder.GetConfigFeedback(ref config);
                if (config.bHasPeaks != 0) {
                    return true;
                }
                return false;
            }
            set
            {
                VU_PARAMS_DESC config = new VU_PARAMS_DESC();
                this.m_recorder.GetConfigFeedback(ref config);
                config.bHasPeaks = (short)(value ? 1 : 0);
                this.m_recorder.SetConfigFeedback(ref config);
            }
        }

        /// <summary>
        /// The zoom percentage is passed through unchanged, with no range check in this class.
        /// </summary>
        public short ZoomPerc
        {
            get
            {
                VU_PARAMS_DESC config = new VU_PARAMS_DESC();
                this.m_recorder.GetConfigFeedback(ref config);
                return config.nZoomPerc;
            }
            set
            {
                VU_PARAMS_DESC config = new VU_PARAMS_DESC();
                this.m_recorder.GetConfigFeedback(ref config);
                config.nZoomPerc = value;
                this.m_recorder.SetConfigFeedback(ref config);
            }
        }

        /// <summary>
        /// No handle check is made here; the handle goes straight to CreateFeedback.
        /// </summary>
        public enumErrorCodes Create(IntPtr hWndTarget)
        {
            return this.m_recorder.CreateFeedback(enumFeedbacks.FBK_VUMETER, hWndTarget);
        }

        public enumErrorCodes CreateNew(IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight)
        {
            return this.m_recorder.CreateFeedbackEx(enumFeedbacks.FBK_VUMETER, hWndParent, nLeft, nTop, nWidth, nHeight);
        }

        /// <summary>
        /// Width and height go unchanged to the recorder's ResizeFeedback; position is not changed
        /// by this call.
        /// </summary>
        public enumErrorCodes Resize(int nWidth, int nHeight)
        {
            return this.m_recorder.ResizeFeedback(enumFeedbacks.FBK_VUMETER, nWidth, nHeight);
        }

        public enumErrorCodes Show(bool bShow)
        {
            return this.m_recorder.ShowFeedback(enumFeedbacks.FBK_VUMETER, bShow);
        }

        public enumErrorCodes SetHwnd(IntPtr hWndTarget)
        {
            return this.m_recorder.SetFeedbackHwnd(enumFeedbacks.FBK_VUMETER, hWndTarget);
        }

        public enumErrorCodes SetBackPictureFromFile(string strPathname)
        {
            // The path is passed through CheckUnicodePathname, and its result replaces the
            // original string before use.
            strPathname = this.m_recorder.CheckUnicodePathname(strPathname, false);
            return this.m_recorder.SetFeedbackBackPictureFromFile(enumFeedbacks.FBK_VUMETER, strPathname);
        }

        /// <summary>
        /// The bitmap handle is forwarded unchanged to the recorder.
        /// </summary>
        public enumErrorCodes SetBackPictureFromHandle(IntPtr hBitmap)
        {
            return this.m_recorder.SetFeedbackBackPictureFromHandle(enumFeedbacks.FBK_VUMETER, hBitmap);
        }
    }
}
