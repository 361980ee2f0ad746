/*
 * Callback signature for license messages: sender, message text, and a stop flag.
 */
namespace BriveLio.CalroTia.Version1_2.License
{
    public delegate void LicenseMessageDelegate(object sender, string ErrorMessage, bool StopProgram);
}
