using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace AudioSoundRecorderApi
{
    /// <summary>
    /// Class for accessing frequency bands points
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ProgId("AudioSoundRecorderApi.Spectrum.4")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("CA31C395-36B6-4279-BE16-7D80C211F1FB")]
    public class Spectrum : ISpectrum
    {

        /// <summary>
        /// Owning recorder. Every property and method in this class delegates to it, so Init must
        /// be called first.
        /// </summary>
        private AudioSoundRecorderApiObj m_recorder;

        /// <summary>
        /// Internal use only
        /// </summary>
        internal void Init(AudioSoundRecorderApiObj sender)
        {
            // No null check; a null sender fails on first use.
            this.m_recorder = sender;
        }

        /// <summary>
        /// Gets or sets the color of spectrum background
        /// </summary>
        public Color ColorBackground
        {
            get
            {
                // Each property access reads the whole spectrum descriptor from the recorder;
                // nothing is cached in this class.
                AdjMmsEngWrapper.SPECTR_PARAMS_DESC pDesc = new AdjMmsEngWrapper.SPECTR_PARAMS_DESC();
                this.m_recorder.GetConfigFeedback(ref pDesc);
                Color col;
                int r, g, b;
                // When GetRGB fails, Color.Empty is returned instead of a colour, so callers can
                // tell a failed read from black.
                if(!this.m_recorder.GetRGB(pDesc.colorBackground,out r, out g, out b))
                {
                    col = Color.Empty;
                }
                else
                {
                    // Alpha is always 255; only RGB is stored in the descriptor.
                    col = Color.FromArgb(255,r,g,b);
                }
                return col;
            }
            set
            {
                // Read-modify-write: the current descriptor is fetched first so that the other
                // fields keep their values when it is written back. A fresh struct alone would
                // send default values for every other field.
                AdjMmsEngWrapper.SPECTR_PARAMS_DESC pDesc = new AdjMmsEngWrapper.SPECTR_PARAMS_DESC();
                this.m_recorder.GetConfigFeedback(ref pDesc);
                // Any alpha in value is handled by ColorToInt; the getter always reports full
                // opacity.
                pDesc.colorBackground = this.m_recorder.ColorToInt(value);
                this.m_recorder.SetConfigFeedback(ref pDesc); 
            }
        }
        /// <summary>
        /// Gets or sets the color of spectrum peaks
        /// </summary>
        public Color ColorPeaks
        {
            get
            {
                // Same read pattern as ColorBackground, for the peaks colour.
                AdjMmsEngWrapper.SPECTR_PARAMS_DESC pDesc = new AdjMmsEngWrapper.SPECTR_PARAMS_DESC();
                this.m_recorder.GetConfigFeedback(ref pDesc);
                Color col;
                int r, g, b;
                if(!this.m_recorder.GetRGB(pDesc.colorPeaks,out r, out g, out b))
                {
                    col = Color.Empty;
                }
                else
                {
                    col = Color.FromArgb(255,r,g,b);
                }
                return col;
            }
            set
            {
                // Fetch before write, so only colorPeaks changes.
                AdjMmsEngWrapper.SPECTR_PARAMS_DESC pDesc = new AdjMmsEngWrapper.SPECTR_PARAMS_DESC();
                this.m_recorder.GetConfigFeedback(ref pDesc);
                pDesc.colorPeaks = this.m_recorder.ColorToInt(value);
                this.m_recorder.SetConfigFeedback(ref pDesc); 
            }
        }
        /// <summary>
        /// Gets or sets the color of spectrum bands
        /// </summary>
        public Color ColorBands
        {
            get
            {
                // Same read pattern, for the bands colour.
                AdjMmsEngWrapper.SPECTR_PARAMS_DESC pDesc = new AdjMmsEngWrapper.SPECTR_PARAMS_DESC();
                this.m_recorder.GetConfigFeedback(ref pDesc);
                Color col;
                int r, g, b;
                if(!this.m_recorder.GetRGB(pDesc.colorBands,out r, out g, out b))
                {
                    col = Color.Empty;
                }
                else
                {
                    col = Color.FromArgb(255,r,g,b);
                }
                return col;
            }
            set
            {
                // Fetch before write, so only colorBands changes.
                AdjMmsEngWrapper.SPECTR_PARAMS_DESC pDesc = new AdjMmsEngWrapper.SPECTR_PARAMS_DESC();
                this.m_recorder.GetConfigFeedback(ref pDesc);
                pDesc.colorBands = this.m_recorder.ColorToInt(value);
                this.m_recorder.SetConfigFeedback(ref pDesc); 
            }
        }
        /// <summary>
        /// Gets or sets the width, in pixels, for bands of spectrum
        /// </summary>
        public Int16 BandsWidth
        {
            get
            {
                AdjMmsEngWrapper.SPECTR_PARAMS_DESC pDesc = new AdjMmsEngWrapper.SPECTR_PARAMS_DESC();
                this.m_recorder.GetConfigFeedback(ref pDesc);
                return pDesc.nBandsWidth;
            }
            set
            {
                // Width is stored as Int16 and passed unchecked; range limits are left to the
                // engine.
                AdjMmsEngWrapper.SPECTR_PARAMS_DESC pDesc = new AdjMmsEngWrapper.SPECTR_PARAMS_DESC();
                this.m_recorder.GetConfigFeedback(ref pDesc);
                pDesc.nBandsWidth = value;
                this.m_recorder.SetConfigFeedback(ref pDesc); 
            }
        }
        /// <summary>
        /// Gets or sets the option to draw spectrum peaks (true) or not (false)
        /// </summary>
        public bool HasPeaks
        {
            get
            {
                AdjMmsEngWrapper.SPECTR_PARAMS_DESC pDesc = new AdjMmsEngWrapper.SPECTR_PARAMS_DESC();
                this.m_recorder.GetConfigFeedback(ref pDesc);
                // Stored as Int16; any non-zero value reads as true.
                if (pDesc.bHasPeaks != 0) return true;
                else return false;
            }
            set
            {
                AdjMmsEngWrapper.SPECTR_PARAMS_DESC pDesc = new AdjMmsEngWrapper.SPECTR_PARAMS_DESC();
                this.m_recorder.GetConfigFeedback(ref pDesc);
                // Written as exactly 1 or 0.
                pDesc.bHasPeaks = (Int16)(value ? 1 : 0);
                this.m_recorder.SetConfigFeedback(ref pDesc); 
            }
        }
        /// <summary>
        /// Gets or sets the zoom of spectrum graph
        /// </summary>
        public Int16 ZoomPerc
        {
            get
            {
                AdjMmsEngWrapper.SPECTR_PARAMS_DESC pDesc = new AdjMmsEngWrapper.SPECTR_PARAMS_DESC();
                this.m_recorder.GetConfigFeedback(ref pDesc);
                return pDesc.nZoomPerc;
            }
            set
            {
                // Zoom is Int16 in percent, stored as given.
                AdjMmsEngWrapper.SPECTR_PARAMS_DESC pDesc = new AdjMmsEngWrapper.SPECTR_PARAMS_DESC();
                this.m_recorder.GetConfigFeedback(ref pDesc);
                pDesc.nZoomPerc = value;
                this.m_recorder.SetConfigFeedback(ref pDesc); 
            }
        }

        /// <summary>
        /// Gets or sets the option to draw spectrum using logarithmic scale
        /// </summary>
        public bool UseLogarithmic
        {
            get
            {
                // Defaults to false if the engine does not write the ref value. The engine return
                // value is ignored, so m_errorLast is not updated.
                bool val = false;
                this.m_recorder.DJ.SpectrumUseLogarithmicGet((Int16)(this.m_recorder.m_nRecorderIndex + 1000),ref val);
                return val;
            }
            set
            {
                // Unlike the descriptor-based properties, this setting goes directly to the engine
                // with the index-plus-1000 addressing.
                this.m_recorder.DJ.SpectrumUseLogarithmicSet((Int16)(this.m_recorder.m_nRecorderIndex + 1000),value);
            }
        }


        /// <summary>
        /// Opens the Spectrum window inside another window (example: a Panel)
        /// </summary>
        /// <param name="hWndTarget">Handle of parent window, example: this.Handle inside a Form constructor</param>
        public enumErrorCodes Create(IntPtr hWndTarget)
        {
            // All window operations in this class pass FBK_SPECTRUM, so they act only on the
            // spectrum feedback window.
            return this.m_recorder.CreateFeedback(enumFeedbacks.FBK_SPECTRUM, hWndTarget);
        }
        /// <summary>
        /// Opens the Spectrum window inside another window (example: a Panel), at a certain coordinates and size
        /// </summary>
        /// <param name="hWndParent">Handle of parent window, example: this.Handle inside a Form constructor</param>
        /// <param name="nLeft">Left coordinate in pixels</param>
        /// <param name="nTop">Top coordinate in pixels</param>
        /// <param name="nWidth">Width in pixels</param>
        /// <param name="nHeight">Height in pixels</param>
        public enumErrorCodes CreateNew(IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight)
        {
            // Same as Create, with explicit placement and size in pixels relative to the parent.
            return this.m_recorder.CreateFeedbackEx(enumFeedbacks.FBK_SPECTRUM,hWndParent,nLeft,nTop,nWidth,nHeight); 
        }
        /// <summary>
        /// Resizes the window
        /// </summary>
        /// <param name="nWidth">Width in pixels</param>
        /// <param name="nHeight">Height in pixels</param>
        public enumErrorCodes Resize(int nWidth, int nHeight)
        {
            return this.m_recorder.ResizeFeedback(enumFeedbacks.FBK_SPECTRUM,nWidth,nHeight);
        }
        /// <summary>
        /// Shows or hides the window
        /// </summary>
        /// <param name="bShow">True to show, False to hide</param>
        public enumErrorCodes Show(bool bShow)
        {
            return this.m_recorder.ShowFeedback(enumFeedbacks.FBK_SPECTRUM,bShow);
        }
        /// <summary>
        /// Reopens a window
        /// </summary>
        /// <param name="hWndTarget">Handle of parent window, example: this.Handle inside a Form constructor</param>
        public enumErrorCodes SetHwnd(IntPtr hWndTarget)
        {
            return this.m_recorder.SetFeedbackHwnd(enumFeedbacks.FBK_SPECTRUM,hWndTarget);
        }
        /// <summary>
        /// Changes background picture from a picture file
        /// </summary>
        /// <param name="strPathname">File name with pathname, for loading</param>
        public enumErrorCodes SetBackPictureFromFile(string strPathname)
        {
            // The second argument is false, so UTF-8 pathnames are not allowed here, unlike the
            // recording file pathnames.
            strPathname = this.m_recorder.CheckUnicodePathname(strPathname,false);  // does not allow UTF-8 files
            return this.m_recorder.SetFeedbackBackPictureFromFile(enumFeedbacks.FBK_SPECTRUM,strPathname);
        }
        /// <summary>
        /// Changes background picture from a bitmap already created
        /// </summary>
        /// <param name="hBitmap">Bitmap handle as IntPtr</param>
        public enumErrorCodes SetBackPictureFromHandle(IntPtr hBitmap)
        {
            return this.m_recorder.SetFeedbackBackPictureFromHandle(enumFeedbacks.FBK_SPECTRUM,hBitmap);
        }
        /// <summary>
        /// Gets spectrum table from low-level member
        /// </summary>
        /// <param name="tableValues">Array of Int16 with at least "nTableLength" elements for table content; pass null if you want only the size of the table to be sent back</param>
        /// <param name="nTableLength">Size of table to be sent back. Is recommended that size passed here is AT LEAST equal to number of bands, so any scripting or .NET consumer knows how to work out table boundaries (yet this is not a problem for C and C++ consumers)</param>
        public enumErrorCodes GetTable(Int16[] tableValues, int nTableLength)
        {
            // Passing null for tableValues asks only for the table size, as the parameter
            // documentation says. Otherwise the array must hold at least nTableLength elements.
            return this.m_recorder.GetSpectrumTable(tableValues,nTableLength);
        }
        /// <summary>
        /// Gets spectrum table from low-level member
        /// </summary>
        /// <param name="tableValues">Pointer (IntPtr) to an Int16 table</param>
        /// <param name="nTableLength">Size of table to be sent back. Is recommended that size passed here is AT LEAST equal to number of bands, so any scripting or .NET consumer knows how to work out table boundaries (yet this is not a problem for C and C++ consumers)</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public enumErrorCodes GetTable(IntPtr tableValues, int nTableLength)
        {
            // Raw-pointer overload, hidden from editors. The buffer behind the pointer must hold
            // nTableLength Int16 values.
            return this.m_recorder.GetSpectrumTable(tableValues,nTableLength);
        }

        /// <summary>
        /// Sets number of spectrum bands to be drawn
        /// </summary>
        /// <param name="nBands">Number of spectrum bands to be drawn, from 1 to 140</param>
        public enumErrorCodes SetNumberOfBands(Int16 nBands)
        {
            // Uses the index-plus-1000 addressing; nBands is not range-checked here.
            this.m_recorder.m_errorLast = (enumErrorCodes)this.m_recorder.DJ.SetSpectrumNumberOfBands((Int16)(this.m_recorder.m_nRecorderIndex + 1000),nBands);
            return this.m_recorder.m_errorLast;
        }
    }
}
