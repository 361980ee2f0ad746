// Stand-in for the maker's licence service (PELLARELCodeLibrary.Licence), which cannot be had: it never grants a licence.
namespace PELLARELCodeLibrary.Licence
{
    public static class LicenceService
    {
        /// <summary>Whether this installation is licensed for productId. Always false: the real check is not available.</summary>
        public static bool IsLicensed(string productId) => false;
    }
}
