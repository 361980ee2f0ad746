using System;
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    /// <summary>
    /// ASIO devices and their input channels; device indexes are ASIO driver indexes.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("65895BF6-2554-4BE7-98D7-DE038D82E993"), ProgId("AudioSoundRecorderApi.ASIOMan.4")]
    public class ASIOMan
    {
        // pointer to main parent object aka "this"
        private AudioSoundRecorderApiObj m_recorder = null;

        // Construction
        public ASIOMan()
        {
        }

        // init
        internal void Init(AudioSoundRecorderApiObj sender)
        {
            // save the parameter
            m_recorder = sender;
        }

        // Returns the number of ASIO devices, or a negative error code
        public int DeviceGetCount()
        {
            short nCount = m_recorder.DJ.AsioDeviceGetCount();
            m_recorder.m_errorLast = nCount < 0 ? (enumErrorCodes)nCount : enumErrorCodes.ERR_NOERROR;

            return nCount;
        }

        public string DeviceGetDesc(int nDeviceIndex)
        {
            char[] tChars = new char[1024];
            uint nErrorCode = m_recorder.DJ.AsioDeviceGetDescDotNet(nDeviceIndex, tChars, 1024);
            if (0 == nErrorCode)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return new string(tChars).TrimEnd('\0').Trim();
            }

            m_recorder.m_errorLast = (enumErrorCodes)nErrorCode;
            return "";
        }

        // Returns the number of input (or output) channels of a device, or a negative error code
        public short DeviceGetChannelsCount(int nDeviceIndex, bool bInput)
        {
            short nCount = m_recorder.DJ.AsioDeviceGetChannelsCount(nDeviceIndex, bInput);
            m_recorder.m_errorLast = nCount < 0 ? (enumErrorCodes)nCount : enumErrorCodes.ERR_NOERROR;

            return nCount;
        }

        public string DeviceGetChannelDesc(int nDeviceIndex, short nChannel, bool bInput)
        {
            char[] tChars = new char[1024];
            uint nErrorCode = m_recorder.DJ.AsioDeviceGetChannelDescDotNet(nDeviceIndex, nChannel, bInput, tChars, 1024);
            if (0 == nErrorCode)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                return new string(tChars).TrimEnd('\0').Trim();
            }

            m_recorder.m_errorLast = (enumErrorCodes)nErrorCode;
            return "";
        }

        public bool DeviceIsStarted(int nDeviceIndex)
        {
            return m_recorder.DJ.AsioDeviceIsStarted(nDeviceIndex);
        }

        public enumErrorCodes DeviceStart(int nDeviceIndex, int nSampleRate, enumAsioChannelModes nChannelMode, int nBufferSize)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.AsioDeviceStart(nDeviceIndex, nSampleRate, (short)nChannelMode, nBufferSize);

            return m_recorder.m_errorLast;
        }

        // Puts the recorder into listening on the given input channels of a started device
        public enumErrorCodes DeviceListenInputStart(int nDeviceIndex, int nFirstChannel, int nLastChannel, int nVolume)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.AsioDeviceListenInputStart(m_recorder.m_nRecorderIndex, nDeviceIndex, nFirstChannel, nLastChannel, nVolume);

            return m_recorder.m_errorLast;
        }
    }
}
