using System;

namespace BriveLio.CalroTia.Version1_2.Forms.NoLicense
{
    /// <summary>
    /// Shown when the trial's detection time is used up; detection has been stopped by then.
    /// </summary>
    public class FormNoLicensingAfterDetection : FormNoLicense
    {
        public FormNoLicensingAfterDetection()
            : base("Trial time used up", "OK",
                "The trial version of {0} detects for {1} minutes. This time is used up and detection has been stopped." + Environment.NewLine + Environment.NewLine +
                "Restart the program to detect again, or order a licence.")
        {
            // Opened from the trial timer's thread without an owner, so it is kept on top.
            this.TopMost = true;
        }
    }
}
