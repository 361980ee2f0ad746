using System;
using System.Security.Cryptography;
using System.Text;

namespace BriveLio.CalroTia.Version1_2.License
{
    /// <summary>
    /// The licence check at start. It sets the product id of this installation and asks the
    /// licence service whether that id is licensed; without a licence the program runs as the
    /// trial.
    /// </summary>
    public class LicenseControl
    {
        /// <summary>
        /// Returns true for a licensed and for a trial installation (ReadAssemblyInfo.IsTrial
        /// tells which). Returns false, with the reason in result, only when the check itself
        /// fails.
        /// </summary>
        public bool CheckLicenseOnStartup(out string result)
        {
            result = string.Empty;
            // Trial until the licence service answers otherwise.
            ReadAssemblyInfo.IsTrial = true;

            FormLicenceProgress LFormProgress = null;
            try
            {
                ReadAssemblyInfo.ProductID = ProductIdOfThisInstallation();

                LFormProgress = new FormLicenceProgress();
                LFormProgress.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                LFormProgress.Show();
                LFormProgress.Refresh();

                ReadAssemblyInfo.IsTrial = !PELLARELCodeLibrary.Licence.LicenceService.IsLicensed(ReadAssemblyInfo.ProductID);
                return true;
            }
            catch (Exception ex)
            {
                result = ex.Message;
                return false;
            }
            finally
            {
                if (LFormProgress != null)
                {
                    LFormProgress.Close();
                }
            }
        }

        /// <summary>
        /// Stable for a user on a computer, e.g. "1A2B-3C4D-5E6F-7A8B": the first 8 bytes of the
        /// SHA-1 hash of machine name and user name.
        /// </summary>
        private static string ProductIdOfThisInstallation()
        {
            byte[] LHash;
            using (SHA1 LSha1 = SHA1.Create())
            {
                LHash = LSha1.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "\\" + Environment.UserName));
            }

            string LHex = BitConverter.ToString(LHash, 0, 8).Replace("-", "");
            return string.Format("{0}-{1}-{2}-{3}", LHex.Substring(0, 4), LHex.Substring(4, 4), LHex.Substring(8, 4), LHex.Substring(12, 4));
        }
    }
}
