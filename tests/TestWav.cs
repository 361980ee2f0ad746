using System;
using System.IO;

namespace Tests
{
    // Writes the 16-bit PCM WAV that the stand-in sound card captures (SOUNDCARD_INPUT_WAV): a tone, then the file ends (silence).
    static class TestWav
    {
        public static string Tone(int nMilliseconds)
        {
            const int rate = 8000;
            int samples = rate * nMilliseconds / 1000;
            string path = Path.Combine(Path.GetTempPath(), "tone" + Guid.NewGuid().ToString("N") + ".wav");
            using (var w = new BinaryWriter(File.Create(path)))
            {
                w.Write("RIFF".ToCharArray()); w.Write(36 + samples * 2); w.Write("WAVEfmt ".ToCharArray());
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(rate); w.Write(rate * 2); w.Write((short)2); w.Write((short)16);
                w.Write("data".ToCharArray()); w.Write(samples * 2);
                for (int i = 0; i < samples; i++) w.Write((short)(16000 * Math.Sin(2 * Math.PI * 440 * i / rate)));
            }
            return path;
        }

        // Points the stand-in sound card at the given WAV (null: silence).
        public static void Feed(string path) => Environment.SetEnvironmentVariable("SOUNDCARD_INPUT_WAV", path);
    }
}
