/*
 * Checks the audio engine through a recorder object that each test builds with Recorder, which
 * picks a driver type and initialises the recording system before anything else runs. The tests
 * cover device counts and descriptions for three driver types, text getters, a second
 * initialisation, starting and stopping listening, how a failing call reaches LastError, values
 * handed to the engine and read back, and colour conversion. AssertClean is the shared check for
 * strings read back from the engine. Each test makes its own recorder object.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AudioSoundRecorderApi;
using Xunit;

namespace Tests
{
    // 001 as 002 uses it: device lists, initialisation, listening, and the wrapper's own rules.
    public class AudioSoundRecorderTests
    {
        /// <summary>
        /// The driver type is chosen before InitRecordingSystem runs, and the init result is
        /// asserted here, so a failure later in a test comes from the call under test and not from
        /// setup.
        /// </summary>
        static AudioSoundRecorderApiObj Recorder(enumDriverTypes type)
        {
            var recorder = new AudioSoundRecorderApiObj();
            recorder.InitDriversType(type);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, recorder.InitRecordingSystem());
            return recorder;
        }

        /// <summary>
        /// A string read from the engine must be non-empty, hold no NUL character and carry no
        /// leading or trailing whitespace; an untrimmed fixed-size text buffer would fail the
        /// second or third check.
        /// </summary>
        static void AssertClean(string text)
        {
            Assert.False(string.IsNullOrEmpty(text));
            Assert.DoesNotContain('\0', text);
            Assert.Equal(text.Trim(), text);
        }

        [Fact]
        public void DevicesOfEachDriverTypeComeBackAsCleanStrings()
        {
            var direct = Recorder(enumDriverTypes.DirectSound);
            Assert.True(direct.GetInputDevicesCount() > 0);
            AssertClean(direct.GetInputDeviceDesc(0));

            var wasapi = Recorder(enumDriverTypes.WASAPI);
            int count = 0;
            // The count is filled through the ref argument; the return code is not checked, so the
            // count itself is the assertion.
            wasapi.WASAPI.DeviceGetCount(enumWasapiDeviceTypes.Capture, ref count);
            Assert.True(count > 0);
            AssertClean(wasapi.WASAPI.DeviceGetDesc(0, enumWasapiDeviceTypes.Capture));
            // Starts at -1 so that a DefaultGet which writes nothing fails the range check below;
            // a written index must lie between 0 and count - 1.
            int index = -1;
            Assert.Equal(enumErrorCodes.ERR_NOERROR, wasapi.CoreAudioDevices.DefaultGet(enumCoreAudioDataFlows.Capture, enumCoreAudioRoles.Multimedia, ref index));
            Assert.InRange(index, 0, count - 1);

            var asio = Recorder(enumDriverTypes.ASIO);
            Assert.True(asio.ASIO.DeviceGetCount() > 0);
            AssertClean(asio.ASIO.DeviceGetDesc(0));
            // Device 0 must expose at least one channel for the same direction flag that is then
            // used to read channel 0's description.
            Assert.True(asio.ASIO.DeviceGetChannelsCount(0, true) > 0);
            AssertClean(asio.ASIO.DeviceGetChannelDesc(0, 0, true));
        }

        [Fact]
        public void TextGettersComeBackWithoutTheBufferTail()
        {
            var recorder = Recorder(enumDriverTypes.DirectSound);
            // With nothing loaded or recorded, each of these getters must give exactly the empty
            // string, not a buffer of NULs or spaces.
            Assert.Equal("", recorder.EncodeFormats.MP3.GetEncodeModeDesc(0));
            Assert.Equal("", recorder.EncodeFormats.WMA.GetEncodeModeDesc(0));
            Assert.Equal("", recorder.EncodeFormats.ACM.GetCodecDesc(0));
            Assert.Equal("", recorder.RecordedSound.DurationStringGet(true, true, ":", ".", 3));
            // A marker text written at position 7 has to come back unchanged, so text going into
            // the engine and text coming out are both checked for padding.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, recorder.PositionMarkerAdd(7, "Intro"));
            Assert.Equal("Intro", recorder.PositionMarkerDescGet(7));
        }

        [Fact]
        public void SecondInitialisationAnswersAlreadyInitialized()
        {
            var recorder = Recorder(enumDriverTypes.DirectSound);
            // A repeated InitRecordingSystem is refused, and LastError holds the same code that
            // the call returned.
            Assert.Equal(enumErrorCodes.ERR_ALREADY_INITIALIZED, recorder.InitRecordingSystem());
            Assert.Equal(enumErrorCodes.ERR_ALREADY_INITIALIZED, recorder.LastError);
        }

        [Theory]
        [InlineData(enumDriverTypes.DirectSound)]
        [InlineData(enumDriverTypes.WASAPI)]
        [InlineData(enumDriverTypes.ASIO)]
        public void ListeningReachesListeningAndStopEndsIt(enumDriverTypes type)
        {
            var recorder = Recorder(type);
            enumErrorCodes started;
            // Each driver type opens device 0 in its own way; all three paths end in the same
            // assertions on the result and on Status.
            if (type == enumDriverTypes.WASAPI)
            {
                // The WASAPI capture device is started in shared stereo mode first, and the
                // recorder then listens on it.
                Assert.Equal(enumErrorCodes.ERR_NOERROR, recorder.WASAPI.DeviceStartShared(0, enumWasapiDeviceTypes.Capture, enumWasapiChannelModes.Stereo, 0, 0));
                started = recorder.StartFromWasapiCaptureDevice(0, "");
            }
            else if (type == enumDriverTypes.ASIO)
            {
                // The ASIO device is started in stereo, then listening on it begins through the
                // ASIO sub-object instead of a Start method on the recorder.
                Assert.Equal(enumErrorCodes.ERR_NOERROR, recorder.ASIO.DeviceStart(0, 0, enumAsioChannelModes.Stereo, 0));
                started = recorder.ASIO.DeviceListenInputStart(0, 0, 0, 1);
            }
            else
                started = recorder.StartFromDirectSoundDevice(0, 0, "");

            Assert.Equal(enumErrorCodes.ERR_NOERROR, started);
            Assert.Equal(enumRecorderStates.Listening, recorder.Status);
            // After Stop the status may be any state except Listening.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, recorder.Stop());
            Assert.NotEqual(enumRecorderStates.Listening, recorder.Status);
        }

        [Fact]
        public void FailingEngineCallReachesLastError()
        {
            var recorder = Recorder(enumDriverTypes.DirectSound);
            // Device index 99 is expected not to exist, so this start has to fail.
            enumErrorCodes result = recorder.StartFromDirectSoundDevice(99, 0, "");
            // Error codes are compared as numbers: any value below zero counts as a failure, so
            // the test does not depend on which code the engine picks.
            Assert.True(result < 0);
            Assert.Equal(result, recorder.LastError);
            Assert.NotEqual(enumRecorderStates.Listening, recorder.Status);
        }

        // What the caller hands over reaches the engine: the selection background comes back, an equalizer in a stream
        // over a byte array loads, and an empty dialog filter opens the dialog (closed here at once).
        [Fact]
        public void WhatTheCallerHandsOverReachesTheEngine()
        {
            var recorder = Recorder(enumDriverTypes.DirectSound);
            // Red, green and blue differ (1, 2, 3), so a swapped red and blue would read back as
            // 3, 2, 1 and fail the comparison.
            var wave = new WANALYZER_WAVEFORM_SETTINGS { colorWaveSelBackground = Color.FromArgb(255, 1, 2, 3) };
            Assert.Equal(enumErrorCodes.ERR_NOERROR, recorder.DisplayWaveformAnalyzer.SettingsWaveSet(wave));
            // Starts empty, so a match below can only come from SettingsWaveGet filling it.
            var back = new WANALYZER_WAVEFORM_SETTINGS();
            Assert.Equal(enumErrorCodes.ERR_NOERROR, recorder.DisplayWaveformAnalyzer.SettingsWaveGet(ref back));
            Assert.Equal(wave.colorWaveSelBackground, back.colorWaveSelBackground);

            // Three bytes in a MemoryStream; the load has to answer ERR_NOERROR.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, recorder.EqualizerLoadFromMemoryStream(new MemoryStream(new byte[] { 1, 2, 3 })));

            // An empty folder: Mono's file dialog can hang when closed while it still makes thumbnails of images.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            int filterIndex = 0;
            // The dialog is modal, so it runs on the UI thread, and a timer on the same thread
            // closes it from inside its own loop.
            App.OnUiThread(() =>
            {
                // After 300 ms every visible form is closed, which ends the dialog so that
                // CommonDialogShowOpen returns; a dialog closed this way gives the empty string.
                var close = new System.Windows.Forms.Timer { Interval = 300 };
                // ToList copies the forms first, because closing a form changes OpenForms while it
                // is being enumerated.
                close.Tick += (s, e) => { foreach (Form f in System.Windows.Forms.Application.OpenForms.OfType<Form>().Where(f => f.Visible).ToList()) f.Close(); };
                close.Start();
                Assert.Equal("", recorder.CommonDialogShowOpen("Open", folder, "", ref filterIndex));
                // Disposed once the dialog has returned, so the timer cannot close windows that
                // appear later.
                close.Dispose();
            });
        }

        [Fact]
        public void ColoursTravelAsColorrefAndEmptyAsMinusOne()
        {
            var recorder = Recorder(enumDriverTypes.DirectSound);
            // Alpha 128 does not survive the trip as a COLORREF: the same red, green and blue come
            // back with alpha 255.
            recorder.DisplayVUMeter.ColorBackground = Color.FromArgb(128, 10, 20, 30);
            Assert.Equal(Color.FromArgb(255, 10, 20, 30), recorder.DisplayVUMeter.ColorBackground);
            // Color.Empty travels as -1 and has to read back as Color.Empty, not as an opaque
            // colour.
            recorder.DisplayVUMeter.ColorBackground = Color.Empty;
            Assert.Equal(Color.Empty, recorder.DisplayVUMeter.ColorBackground);
        }
    }
}
