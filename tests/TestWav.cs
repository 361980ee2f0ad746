using System;
using System.IO;

namespace Tests
{
    // Writes the 16-bit PCM WAV that the stand-in sound card captures (SOUNDCARD_INPUT_WAV): tone and silence by turns, then the file ends (silence).
    static class TestWav
    {
        public static string Make(params int[] toneThenSilenceMs)
        {
            const int rate = 8000;
            string path = Path.Combine(Path.GetTempPath(), "input" + Guid.NewGuid().ToString("N") + ".wav");
            var samples = new MemoryStream();
            var data = new BinaryWriter(samples);
            for (int part = 0; part < toneThenSilenceMs.Length; part++)
                for (int i = 0; i < rate * toneThenSilenceMs[part] / 1000; i++)
                    data.Write(part % 2 == 0 ? (short)(16000 * Math.Sin(2 * Math.PI * 440 * i / rate)) : (short)0);
            using (var w = new BinaryWriter(File.Create(path)))
            {
                w.Write("RIFF".ToCharArray()); w.Write(36 + (int)samples.Length); w.Write("WAVEfmt ".ToCharArray());
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(rate); w.Write(rate * 2); w.Write((short)2); w.Write((short)16);
                w.Write("data".ToCharArray()); w.Write((int)samples.Length); w.Write(samples.ToArray());
            }
            return path;
        }

        // Points the stand-in sound card at the given WAV (null: silence).
        public static void Feed(string path) => Environment.SetEnvironmentVariable("SOUNDCARD_INPUT_WAV", path);
    }
}
