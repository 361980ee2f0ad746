/*
 * Two callback types: one without arguments, and one taking a single bool flag.
 */
namespace BriveLio.CalroTia.Version1_2.Classes
{
    internal delegate void NoSoundAlarm();
    internal delegate void SoundBack(bool pByPlanning);
}
