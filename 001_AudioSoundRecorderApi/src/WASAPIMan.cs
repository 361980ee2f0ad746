/*
 * Wraps the engine's WASAPI device calls for the recorder. Each method forwards its arguments to
 * m_recorder.DJ, with the device type and channel mode narrowed to short. Every method except
 * DeviceIsStarted also stores the outcome in m_recorder.m_errorLast. Init must run before any
 * call, because m_recorder starts as null.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    /// <summary>
    /// WASAPI capture and loopback devices; each type has its own index space starting at 0.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("55A640C5-091D-42A3-B72B-827D36DB05E6"), ProgId("AudioSoundRecorderApi.WASAPIMan.4")]
    public class WASAPIMan
    {
        // pointer to main parent object aka "this"
        private AudioSoundRecorderApiObj m_recorder = null;

        // Construction
        public WASAPIMan()
        {
        }

        // init
        internal void Init(AudioSoundRecorderApiObj sender)
        {
            // save the parameter
            m_recorder = sender;
        }

        public enumErrorCodes DeviceGetCount(enumWasapiDeviceTypes nType, ref int nCount)
        {
            // The returned code is the one just stored in m_errorLast, so callers may check
            // either.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WasapiDeviceGetCount((short)nType, ref nCount);

            return m_recorder.m_errorLast;
        }

        public string DeviceGetDesc(int nDeviceIndex, enumWasapiDeviceTypes nType)
        {
            // A new char array is zeroed, so every slot the engine leaves unwritten stays '\0'.
            char[] tChars = new char[1024];
            uint nErrorCode = m_recorder.DJ.WasapiDeviceGetDescDotNet(nDeviceIndex, (short)nType, tChars, 1024);
            if (0 == nErrorCode)
            {
                m_recorder.m_errorLast = enumErrorCodes.ERR_NOERROR;
                // For example, "Mic" followed by 1021 NULs becomes "Mic": TrimEnd strips the
                // trailing NULs and Trim then strips surrounding whitespace.
                return new string(tChars).TrimEnd('\0').Trim();
            }

            // The code arrives as uint; in the default unchecked context 0xFFFFFFFF casts to -1,
            // which is DriverListIsEmpty.
            m_recorder.m_errorLast = (enumErrorCodes)nErrorCode;
            return "";
        }

        public bool DeviceIsStarted(int nDeviceIndex, enumWasapiDeviceTypes nType)
        {
            // This call does not touch m_errorLast, so the code left by the previous call stays in
            // place.
            return m_recorder.DJ.WasapiDeviceIsStarted(nDeviceIndex, (short)nType);
        }

        public enumErrorCodes DeviceLatencyGet(int nDeviceIndex, enumWasapiDeviceTypes nType, ref int nLatencyInMs)
        {
            // This follows the same pattern as DeviceGetCount: nLatencyInMs is filled through ref,
            // and the code is both stored and returned.
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WasapiDeviceLatencyGet(nDeviceIndex, (short)nType, ref nLatencyInMs);

            return m_recorder.m_errorLast;
        }

        // The device must be started before a StartFromWasapi* call can use it
        public enumErrorCodes DeviceStartShared(int nDeviceIndex, enumWasapiDeviceTypes nType, enumWasapiChannelModes nChannelMode, int nLatencyInMs, int nSpeakers)
        {
            m_recorder.m_errorLast = (enumErrorCodes)m_recorder.DJ.WasapiDeviceStartShared(nDeviceIndex, (short)nType, (short)nChannelMode, nLatencyInMs, nSpeakers);

            return m_recorder.m_errorLast;
        }
    }
}
