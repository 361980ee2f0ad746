/*
 * Declares two internal callback signatures: one without arguments and one taking the bool
 * pByPlanning.
 */
using RTVSoftware;
using BriveLio.CalroTia.Version1_2.Classes;

namespace BriveLio.CalroTia.Version1_2.Application
{
    class ApplicationDelegates
    {
        internal delegate void DefaultThreadSafeCallBack();

        internal delegate void pSoundDetectionMain_SoundBackCallback(bool pByPlanning);
    }
}
