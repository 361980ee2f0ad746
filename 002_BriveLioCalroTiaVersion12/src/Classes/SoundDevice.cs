/*
 * Describes one selectable input device: its description, device index, ASIO channel and WASAPI
 * device type. ToString returns the description.
 */
namespace BriveLio.CalroTia.Version1_2.Classes
{
    public class SoundDevice
    {
        public string Description { get; set; }

        public int IndexDevice { get; set; }

        public int AsioIndexChannel { get; set; }

        public AudioSoundRecorderApi.enumWasapiDeviceTypes WasapiDeviceType { get; set; }

        public override string ToString() => Description;
    }
}
