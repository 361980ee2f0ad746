using System;
using System.Runtime.InteropServices;

namespace AudioSoundRecorderApi
{
    /// <summary>
    /// Waveform display object of the recorder; created by the constructor and bound by
    /// InitRecordingSystem.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("2E4FEDB5-5431-4CCC-8242-62F3AF0FE2F7"), ProgId("AudioSoundRecorderApi.Waveform.4")]
    public class Waveform
    {
        // pointer to main parent object aka "this"
        private AudioSoundRecorderApiObj m_recorder = null;

        // Construction
        public Waveform()
        {
        }

        // init
        internal void Init(AudioSoundRecorderApiObj sender)
        {
            // save the parameter
            m_recorder = sender;
        }
    }
}
