/*
 * Builds a static list of recording sources for the chosen driver type and picks a default from
 * it. InitSoundSystem sets the driver type, starts the recording system, then fills SoundDevices
 * with one entry per ASIO device channel, with WASAPI capture endpoints followed by loopback
 * endpoints, or with DirectSound input devices. DefaultInputSoundDevice only reads that list, so
 * InitSoundSystem must run first. It checks the driver type in the global user settings, not the
 * value passed at init.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AudioSoundRecorderApi;
using static BriveLio.CalroTia.Version1_2.Application.Values;
using BriveLio.CalroTia.Version1_2.Classes;

namespace BriveLio.CalroTia.Version1_2.Helpers
{
    public static class MMSoundSystemHelpers
    {

        /// <summary>
        /// Null until the first InitSoundSystem call, which replaces it with a fresh list each
        /// time.
        /// </summary>
        public static List<SoundDevice> SoundDevices { get; private set; }

        public static bool InitSoundSystem(AudioSoundRecorderApiObj audioSoundRecorder, TypeAudioDevice typeAudio)
        {
            // Resetting here keeps entries from piling up when the sound system is set up again.
            SoundDevices = new List<SoundDevice>();

            // A value outside these three cases sets no driver type and falls through to the
            // DirectSound branch below.
            switch (typeAudio)
            {
                case TypeAudioDevice.DirectSound:
                    audioSoundRecorder.InitDriversType(enumDriverTypes.DirectSound);
                    break;

                case TypeAudioDevice.WASAPI:
                    audioSoundRecorder.InitDriversType(enumDriverTypes.WASAPI);
                    break;

                case TypeAudioDevice.ASIO:
                    audioSoundRecorder.InitDriversType(enumDriverTypes.ASIO);
                    break;
            }

            var err = audioSoundRecorder.InitRecordingSystem();
            // An empty driver list still counts as success, leaving SoundDevices empty. Any other
            // error returns false before the list is filled.
            if (err != enumErrorCodes.ERR_NOERROR) if (err != enumErrorCodes.DriverListIsEmpty) return false;

            if (typeAudio == TypeAudioDevice.ASIO)
            {
                // ASIO
                for (int idx = 0; idx < audioSoundRecorder.ASIO.DeviceGetCount(); idx++)
                {
                    string deviceDesc = audioSoundRecorder.ASIO.DeviceGetDesc(idx);
                    // Each channel becomes its own entry. For example, a device with two channels
                    // gives two entries that share IndexDevice, with AsioIndexChannel 0 and 1.
                    for (short jdx = 0; jdx < audioSoundRecorder.ASIO.DeviceGetChannelsCount(idx, true); jdx++)
                    {
                        string channelDesc = audioSoundRecorder.ASIO.DeviceGetChannelDesc(idx, jdx, true);
                        SoundDevice device = new SoundDevice()
                        {
                            Description = deviceDesc + " " + channelDesc,
                            IndexDevice = idx,
                            AsioIndexChannel = jdx
                        };
                        SoundDevices.Add(device);
                    }
                }
            }
            else if (typeAudio == TypeAudioDevice.WASAPI)
            {
                // WASAPI
                FillDevicesWithWasapiDevices(audioSoundRecorder, enumWasapiDeviceTypes.Capture);
                // Capture and loopback indexes both start at 0, so only WasapiDeviceType tells
                // apart two entries with the same IndexDevice.
                FillDevicesWithWasapiDevices(audioSoundRecorder, enumWasapiDeviceTypes.Loopback);
            }
            else
            {
                // Direct Sound
                FillDevicesWithDirectSoundDevices(audioSoundRecorder);
            }

            audioSoundRecorder.DisplayVUMeter.Create(IntPtr.Zero);

            return true;
        }

        public static SoundDevice DefaultInputSoundDevice(AudioSoundRecorderApiObj audioSoundRecorder)
        {
            SoundDevice soundDevice = null;
            if (UserSettingsVars.TypeAudio == TypeAudioDevice.WASAPI)
            {
                int defaultIndex = -1;
                // get the index of the default capture device
                if (audioSoundRecorder.CoreAudioDevices.DefaultGet(enumCoreAudioDataFlows.Capture, enumCoreAudioRoles.Multimedia, ref defaultIndex) == 0)
                {
                    // This matches on index alone. When a capture and a loopback entry share that
                    // index, the capture entry wins because capture endpoints are added first.
                    soundDevice = SoundDevices.FirstOrDefault(a => a.IndexDevice == defaultIndex);
                }

                // if there is no default capture device choose the default loopback device
                if (soundDevice == null && audioSoundRecorder.CoreAudioDevices.DefaultGet(enumCoreAudioDataFlows.Loopback, enumCoreAudioRoles.Multimedia, ref defaultIndex) == 0)
                {
                    // Reuses defaultIndex, now set by the loopback query, and restricts the match
                    // to loopback entries.
                    soundDevice = SoundDevices.FirstOrDefault(a => a.IndexDevice == defaultIndex && a.WasapiDeviceType == enumWasapiDeviceTypes.Loopback);
                }
            }

            if (soundDevice == null)
            {
                // Falls back to the lowest index. OrderBy is stable, so the earliest listed entry
                // wins a tie. First throws when the list is empty.
                soundDevice = SoundDevices.OrderBy(a => a.IndexDevice).First();
            }

            return soundDevice;
        }

        private static void FillDevicesWithWasapiDevices(AudioSoundRecorderApiObj audioSoundRecorder, enumWasapiDeviceTypes type)
        {
            int deviceCount = 0;
            // The count comes back through the ref argument and stays 0 if the call does not set
            // it.
            audioSoundRecorder.WASAPI.DeviceGetCount(type, ref deviceCount);
            for (int i = 0; i < deviceCount; i++)
            {
                string desc = audioSoundRecorder.WASAPI.DeviceGetDesc(i, type);
                if (type == enumWasapiDeviceTypes.Capture)
                {
                    desc = desc + " (capture)";
                }
                else
                {
                    desc = desc + " (loopback)";
                }

                SoundDevice device = new SoundDevice()
                {
                    Description = desc,
                    IndexDevice = i,
                    WasapiDeviceType = type
                };
                SoundDevices.Add(device);
            }
        }

        private static void FillDevicesWithDirectSoundDevices(AudioSoundRecorderApiObj audioSoundRecorder)
        {
            // The count is a short, so the loop index is cast back to short for each lookup.
            short deviceCount = audioSoundRecorder.GetInputDevicesCount();
            for (int i = 0; i < deviceCount; i++)
            {
                string desc = audioSoundRecorder.GetInputDeviceDesc((short)i);
                SoundDevice device = new SoundDevice()
                {
                    Description = desc,
                    IndexDevice = i
                };
                SoundDevices.Add(device);
            }
        }
    }
}
