/*
 * Channel counts as numbers: 1 for mono, 2 for stereo.
 */
namespace BriveLio.CalroTia.Version1_2.Enums
{
    public enum Channels
    {
        Mono = 1,
        Stereo = 2,
    }
}
