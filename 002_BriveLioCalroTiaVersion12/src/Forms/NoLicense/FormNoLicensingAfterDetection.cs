using BriveLio.CalroTia.Version1_2.Application;

namespace BriveLio.CalroTia.Version1_2.Forms.NoLicense
{
    /// <summary>
    /// Shown when the trial's detection time is used up; detection has been stopped by then.
    /// </summary>
    public class FormNoLicensingAfterDetection : FormNoLicense
    {
        public FormNoLicensingAfterDetection()
            : base(LanguageMessages.GetString("FormNoLicensingAfterDetection_Title"), "OK",
                LanguageMessages.GetString("FormNoLicensingAfterDetection_Notice"))
        {
            // Opened from the trial timer's thread without an owner, so it is kept on top.
            this.TopMost = true;
        }
    }
}
