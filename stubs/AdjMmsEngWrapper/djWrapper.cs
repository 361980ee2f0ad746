// Stand-in for the native sound engine AdjMmsEngWrapper.djWrapper (not rebuilt): recorders and players, one input device per driver type that captures the 16-bit PCM WAV named by SOUNDCARD_INPUT_WAV in real time, its peak levels and the VU-meter callback.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace AdjMmsEngWrapper
{
    public class DJx64 : djWrapper { }

    public class DJx86 : djWrapper { }

    public partial class djWrapper
    {
        // The numbers of 001's enumErrorCodes.
        const int ERR_NOERROR = 0, DriverListIsEmpty = -1, ERR_INVALID_INDEX = -5;
        const string InputDeviceName = "Stand-in Line In", LoopbackDeviceName = "Stand-in Speakers", AsioDeviceName = "Stand-in ASIO";

        class Recorder
        {
            public short Status;                        // 0 stopped, 1 listening, 2 recording to a file
            public int LeftChannel, RightChannel = 1;   // input channels reported as left and right
            public Delegate VuMeter;
            public short[] Samples;                     // what the input device captures, interleaved; null = silence
            public int Channels, Rate;
            public readonly Stopwatch Clock = new Stopwatch();
            public Timer VuTimer;
        }

        readonly List<Recorder> m_recorders = new List<Recorder>();
        short m_nDriverType, m_nPlayers;
        int m_nLastError;
        Delegate m_lastErrorCallback;
        readonly bool[] m_wasapiStarted = new bool[3];  // by WASAPI device type: 1 capture, 2 loopback
        readonly int[] m_wasapiLatency = new int[3];
        bool m_bAsioStarted;

        // A recorder is addressed by its index or by its unique id (index + 1000).
        Recorder Rec(short nRecorder)
        {
            int i = nRecorder >= 1000 ? nRecorder - 1000 : nRecorder;
            lock (m_recorders) return i >= 0 && i < m_recorders.Count ? m_recorders[i] : null;
        }

        int Err(int nCode)
        {
            m_nLastError = nCode;
            if (nCode != ERR_NOERROR) m_lastErrorCallback?.DynamicInvoke(nCode);
            return nCode;
        }

        // Fills a caller's buffer as the native engine does: the text, then '\0' up to nSize.
        static uint Text(char[] buffer, int nSize, string strText)
        {
            nSize = Math.Min(nSize, buffer.Length);
            int n = Math.Min(strText.Length, nSize - 1);
            strText.CopyTo(0, buffer, 0, n);
            Array.Clear(buffer, n, nSize - n);
            return 0;
        }

        /// <summary>
        /// The version is a fixed string in this stub; the real engine reports the version of its
        /// own build.
        /// </summary>
        public string GetVersion() => "1, 0, 0, 0";
        public int GetLastError() => m_nLastError;
        public int CallbackSetLastErrorSet(short nRecorder, Delegate function) { m_lastErrorCallback = function; return ERR_NOERROR; }
        public int RequestUniqueIdInPlaceOfHwndCtrl(short nUniqueId, ref IntPtr hWndCtrl) { hWndCtrl = (IntPtr)nUniqueId; return ERR_NOERROR; }

        public int InitDriverType(short nDriverType)
        {
            if (nDriverType < 0 || nDriverType > 2) return Err(ERR_INVALID_INDEX);
            m_nDriverType = nDriverType;
            return Err(ERR_NOERROR);
        }

        public short AddRecorder(IntPtr hWndParent, short nUnused)
        {
            if (GetInputDevicesCount() == 0) return DriverListIsEmpty;
            lock (m_recorders) { m_recorders.Add(new Recorder()); return (short)(m_recorders.Count - 1); }
        }

        public int RemoveRecorder(short nRecorder)
        {
            Recorder r = Rec(nRecorder);
            if (r == null) return Err(ERR_INVALID_INDEX);
            Stop(r);
            lock (m_recorders) m_recorders[m_recorders.IndexOf(r)] = null;
            return Err(ERR_NOERROR);
        }

        public short AddPlayerForRecorder(IntPtr hWndCtrl, short nRecorder) => Rec(nRecorder) == null ? (short)Err(ERR_INVALID_INDEX) : m_nPlayers++;

        public int DotNetExit()
        {
            lock (m_recorders) foreach (Recorder r in m_recorders) if (r != null) Stop(r);
            return ERR_NOERROR;
        }

        public int ResetEngineDotNet(string strPaths) => DotNetExit();

        // DirectSound: one input device with one channel, whatever the driver type.
        public short GetInputDevicesCount() => 1;
        public uint GetInputDeviceDescDotNet(short nDevice, char[] buffer, int nSize) => nDevice == 0 ? Text(buffer, nSize, InputDeviceName) : (uint)Err(ERR_INVALID_INDEX);
        public short GetInputDeviceDriverType(short nDevice) => nDevice == 0 ? m_nDriverType : (short)Err(ERR_INVALID_INDEX);
        public short GetInputDeviceChannelsCount(short nDevice) => (short)(nDevice == 0 ? 1 : Err(ERR_INVALID_INDEX));
        public uint GetInputDeviceChannelDescDotNet(short nDevice, short nChannel, char[] buffer, int nSize) => nDevice == 0 && nChannel == 0 ? Text(buffer, nSize, "Line In") : (uint)Err(ERR_INVALID_INDEX);
        public short GetInputDeviceChannelDefault(short nDevice) => (short)(nDevice == 0 ? 0 : Err(ERR_INVALID_INDEX));
        public int SetInputDeviceChannelDefault(short nDevice, short nChannel) => Err(nDevice == 0 && nChannel == 0 ? ERR_NOERROR : ERR_INVALID_INDEX);
        public int RecorderChangeInput(short nRecorder, short nDevice) => Err(Rec(nRecorder) != null && nDevice == 0 ? ERR_NOERROR : ERR_INVALID_INDEX);

        // WASAPI: one capture device (type 1) and one loopback device (type 2), both index 0.
        static bool IsWasapi(int nDevice, short nType) => nDevice == 0 && (nType == 1 || nType == 2);
        /// <summary>
        /// The count is fixed at one device for each of types 1 and 2 here, whereas the real engine
        /// counts the WASAPI endpoints present on the system.
        /// </summary>
        public int WasapiDeviceGetCount(short nType, ref int nCount) { nCount = IsWasapi(0, nType) ? 1 : 0; return Err(ERR_NOERROR); }
        public uint WasapiDeviceGetDescDotNet(int nDevice, short nType, char[] buffer, int nBufferSize) => IsWasapi(nDevice, nType) ? Text(buffer, nBufferSize, nType == 1 ? InputDeviceName : LoopbackDeviceName) : (uint)Err(ERR_INVALID_INDEX);
        public bool WasapiDeviceIsStarted(int nDevice, short nType) => IsWasapi(nDevice, nType) && m_wasapiStarted[nType];

        public int WasapiDeviceLatencyGet(int nDevice, short nType, ref int nLatencyInMs)
        {
            if (!IsWasapi(nDevice, nType)) return Err(ERR_INVALID_INDEX);
            nLatencyInMs = m_wasapiLatency[nType];
            return Err(ERR_NOERROR);
        }

        /// <summary>
        /// This only marks the device started and keeps the latency for WasapiDeviceLatencyGet. No
        /// audio stream is opened, and nChannelMode and nSpeakers are ignored, unlike the real
        /// engine, which opens the endpoint in shared mode.
        /// </summary>
        public int WasapiDeviceStartShared(int nDevice, short nType, short nChannelMode, int nLatencyInMs, int nSpeakers)
        {
            if (!IsWasapi(nDevice, nType)) return Err(ERR_INVALID_INDEX);
            m_wasapiStarted[nType] = true;
            m_wasapiLatency[nType] = nLatencyInMs;
            return Err(ERR_NOERROR);
        }

        // Core Audio enumerates like WASAPI: data flow 1 capture, 2 loopback; the default device is index 0.
        public int CoreAudioDefaultGet(short nDataFlow, short nRole, ref int nDeviceIndex)
        {
            if (!IsWasapi(0, nDataFlow)) return Err(ERR_INVALID_INDEX);
            nDeviceIndex = 0;
            return Err(ERR_NOERROR);
        }

        public int CoreAudioCountGet(short nDataFlow, ref short nCount) { nCount = (short)(IsWasapi(0, nDataFlow) ? 1 : 0); return Err(ERR_NOERROR); }
        public uint CoreAudioDescGetDotNet(short nDataFlow, int nDeviceIndex, short nTypeOfName, char[] buffer, int nBufferSize) => WasapiDeviceGetDescDotNet(nDeviceIndex, nDataFlow, buffer, nBufferSize);

        // ASIO: one driver with 2 input channels.
        public short AsioDeviceGetCount() => 1;
        public uint AsioDeviceGetDescDotNet(int nDeviceIndex, char[] buffer, int nBufferSize) => nDeviceIndex == 0 ? Text(buffer, nBufferSize, AsioDeviceName) : (uint)Err(ERR_INVALID_INDEX);
        public short AsioDeviceGetChannelsCount(int nDeviceIndex, bool bInput) => (short)(nDeviceIndex != 0 ? Err(ERR_INVALID_INDEX) : bInput ? 2 : 0);
        public uint AsioDeviceGetChannelDescDotNet(int nDeviceIndex, short nChannel, bool bInput, char[] buffer, int nBufferSize) => nDeviceIndex == 0 && bInput && nChannel >= 0 && nChannel < 2 ? Text(buffer, nBufferSize, "Input " + (nChannel + 1)) : (uint)Err(ERR_INVALID_INDEX);
        public bool AsioDeviceIsStarted(int nDeviceIndex) => nDeviceIndex == 0 && m_bAsioStarted;

        /// <summary>
        /// This only sets a flag: no ASIO driver is loaded, and the sample rate, channel mode and
        /// buffer size are ignored, whereas the real engine starts the driver with them.
        /// </summary>
        public int AsioDeviceStart(int nDeviceIndex, int nSampleRate, short nChannelMode, int nBufferSize)
        {
            if (nDeviceIndex != 0) return Err(ERR_INVALID_INDEX);
            m_bAsioStarted = true;
            return Err(ERR_NOERROR);
        }

        public int AsioDeviceListenInputStart(short nRecorderIndex, int nDeviceIndex, int nFirstChannel, int nLastChannel, int nVolume) => AsioListen(nRecorderIndex, nDeviceIndex, nFirstChannel, nLastChannel, "");

        int AsioListen(short nRecorder, int nDevice, int nFirstChannel, int nLastChannel, string strOutputPath)
            => nDevice == 0 && nFirstChannel >= 0 && nFirstChannel <= nLastChannel && nLastChannel < 2 ? Listen(nRecorder, strOutputPath, nFirstChannel, nLastChannel) : Err(ERR_INVALID_INDEX);

        // Starting from a device: an empty output path listens, any other path counts as recording (nothing is written).
        public int RecorderStart(short nRecorder, short nFormat, string strOutputPath) => Listen(nRecorder, strOutputPath, 0, 1);
        public int RecorderStartW(short nRecorder, short nFormat, string strOutputPaths) => Listen(nRecorder, strOutputPaths, 0, 1);
        /// <summary>
        /// nFrequency and nChannels are ignored in this stub, because the rate and channel count
        /// come from the loaded WAV. The real engine records in the format requested.
        /// </summary>
        public int RecorderStartParam(short nRecorder, int nFrequency, short nChannels, short nUnused, string strOutputPath) => Listen(nRecorder, strOutputPath, 0, 1);
        public int RecorderStartParamW(short nRecorder, int nFrequency, short nChannels, short nUnused, string strOutputPaths) => Listen(nRecorder, strOutputPaths, 0, 1);
        public int RecorderStartParamFromWasapiDevice(short nRecorder, int nFrequency, short nChannels, short nUnused, short nDeviceType, short nDevice, string strOutputPath) => IsWasapi(nDevice, nDeviceType) ? Listen(nRecorder, strOutputPath, 0, 1) : Err(ERR_INVALID_INDEX);
        public int RecorderStartParamFromWasapiDeviceW(short nRecorder, int nFrequency, short nChannels, short nUnused, short nDeviceType, short nDevice, string strOutputPaths) => RecorderStartParamFromWasapiDevice(nRecorder, nFrequency, nChannels, nUnused, nDeviceType, nDevice, strOutputPaths);
        public int RecorderStartFromAsioDevice(short nRecorder, short nFormat, short nDevice, short nFirstChannel, short nChannels, string strOutputPath) => AsioListen(nRecorder, nDevice, nFirstChannel, nFirstChannel + nChannels - 1, strOutputPath);
        public int RecorderStartFromAsioDeviceW(short nRecorder, short nFormat, short nDevice, short nFirstChannel, short nChannels, string strOutputPaths) => AsioListen(nRecorder, nDevice, nFirstChannel, nFirstChannel + nChannels - 1, strOutputPaths);
        public int RecorderStartParamFromAsioDevice(short nRecorder, int nFrequency, short nChannelsOut, short nUnused, short nDevice, short nFirstChannel, short nChannels, string strOutputPath) => AsioListen(nRecorder, nDevice, nFirstChannel, nFirstChannel + nChannels - 1, strOutputPath);
        public int RecorderStartParamFromAsioDeviceW(short nRecorder, int nFrequency, short nChannelsOut, short nUnused, short nDevice, short nFirstChannel, short nChannels, string strOutputPaths) => AsioListen(nRecorder, nDevice, nFirstChannel, nFirstChannel + nChannels - 1, strOutputPaths);

        int Listen(short nRecorder, string strOutputPath, int nLeftChannel, int nRightChannel)
        {
            Recorder r = Rec(nRecorder);
            if (r == null) return Err(ERR_INVALID_INDEX);
            Stop(r);
            lock (r)
            {
                r.Samples = LoadInput(out r.Channels, out r.Rate);
                r.LeftChannel = nLeftChannel;
                r.RightChannel = nRightChannel;
                r.Status = (short)(string.IsNullOrEmpty(strOutputPath) ? 1 : 2);
                r.Clock.Restart();
                r.VuTimer = new Timer(VuMeterTick, r, 50, 50);
            }
            return Err(ERR_NOERROR);
        }

        public int RecorderStop(short nRecorder, bool bWait)
        {
            Recorder r = Rec(nRecorder);
            if (r == null) return Err(ERR_INVALID_INDEX);
            Stop(r);
            return Err(ERR_NOERROR);
        }

        static void Stop(Recorder r)
        {
            lock (r)
            {
                r.Status = 0;
                r.VuTimer?.Dispose();
                r.VuTimer = null;
                r.Clock.Reset();
            }
        }

        public short GetRecorderStatus(short nRecorder)
        {
            Recorder r = Rec(nRecorder);
            return r == null ? (short)Err(ERR_INVALID_INDEX) : r.Status;
        }

        public int CallbackEditorVuMeterValueChangeSet(short nRecorder, Delegate function)
        {
            Recorder r = Rec(nRecorder);
            if (r == null) return Err(ERR_INVALID_INDEX);
            lock (r) r.VuMeter = function;
            return Err(ERR_NOERROR);
        }

        // Fills float[2] (left, right) with the input's peak (or RMS) level over the last nPeriodInMs: in dB of full scale (no lower than -90)
        // with the logarithmic scale (1), else in percent of full scale.
        public int StreamPeakLevelsGet(short nRecorder, IntPtr pLevels, int nPeriodInMs, bool bRms, bool bStereo, short nScaleType)
        {
            Recorder r = Rec(nRecorder);
            if (r == null) return Err(ERR_INVALID_INDEX);
            float[] levels = new float[2];
            lock (r)
            {
                levels[0] = Level(r, nPeriodInMs, bRms, r.LeftChannel) * 100 / 32767;
                levels[1] = Level(r, nPeriodInMs, bRms, r.RightChannel) * 100 / 32767;
                if (nScaleType == 1)
                    for (int i = 0; i < 2; i++) levels[i] = Math.Max(-90f, (float)(20 * Math.Log10(levels[i] / 100)));
            }
            Marshal.Copy(levels, 0, pLevels, 2);
            return Err(ERR_NOERROR);
        }

        // About every 50 ms while a recorder runs: the peak sample values (0..32767) of the last 50 ms go to the VU-meter callback.
        static void VuMeterTick(object state)
        {
            Recorder r = (Recorder)state;
            Delegate vuMeter;
            short nLeft, nRight;
            lock (r)
            {
                if (r.Status == 0 || r.VuMeter == null) return;
                vuMeter = r.VuMeter;
                nLeft = (short)Level(r, 50, false, r.LeftChannel);
                nRight = (short)Level(r, 50, false, r.RightChannel);
            }
            vuMeter.DynamicInvoke(nLeft, nRight);
        }

        // Peak (or RMS) sample value 0..32767 of one input channel over the nPeriodInMs before now; 0 when stopped or past the input's end.
        static float Level(Recorder r, int nPeriodInMs, bool bRms, int nChannel)
        {
            if (r.Status == 0 || r.Samples == null) return 0;
            int ch = Math.Min(nChannel, r.Channels - 1);
            long now = (long)(r.Clock.Elapsed.TotalSeconds * r.Rate);
            long start = Math.Max(0, now - (long)nPeriodInMs * r.Rate / 1000), end = Math.Min(now, r.Samples.Length / r.Channels);
            double peak = 0, sum = 0;
            for (long i = start; i < end; i++)
            {
                int v = Math.Abs((int)r.Samples[i * r.Channels + ch]);
                peak = Math.Max(peak, v);
                sum += (double)v * v;
            }
            if (bRms) peak = end > start ? Math.Sqrt(sum / (end - start)) : 0;
            return (float)Math.Min(peak, 32767);
        }

        // The input device's capture: the 16-bit PCM WAV named by SOUNDCARD_INPUT_WAV, or null (silence).
        static short[] LoadInput(out int nChannels, out int nRate)
        {
            nChannels = 1;
            nRate = 44100;
            string strPath = Environment.GetEnvironmentVariable("SOUNDCARD_INPUT_WAV");
            if (string.IsNullOrEmpty(strPath) || !File.Exists(strPath)) return null;
            using (BinaryReader br = new BinaryReader(File.OpenRead(strPath)))
            {
                if (Encoding.ASCII.GetString(br.ReadBytes(4)) != "RIFF") return null;
                br.ReadInt32();
                if (Encoding.ASCII.GetString(br.ReadBytes(4)) != "WAVE") return null;
                int nBits = 0;
                while (br.BaseStream.Length - br.BaseStream.Position >= 8)
                {
                    string strChunk = Encoding.ASCII.GetString(br.ReadBytes(4));
                    long nSize = br.ReadUInt32();
                    if (strChunk == "fmt ")
                    {
                        br.ReadInt16();
                        nChannels = br.ReadInt16();
                        nRate = br.ReadInt32();
                        br.ReadBytes(6);
                        nBits = br.ReadInt16();
                        br.ReadBytes((int)nSize - 16 + (int)(nSize & 1));
                    }
                    else if (strChunk == "data")
                    {
                        if (nBits != 16 || nChannels < 1) return null;
                        byte[] data = br.ReadBytes((int)Math.Min(nSize, br.BaseStream.Length - br.BaseStream.Position));
                        short[] samples = new short[data.Length / 2];
                        Buffer.BlockCopy(data, 0, samples, 0, samples.Length * 2);
                        return samples;
                    }
                    else br.ReadBytes((int)(nSize + (nSize & 1)));
                }
            }
            return null;
        }
    }
}
