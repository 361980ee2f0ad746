using System;
using System.Reflection;
using System.Windows.Forms;

namespace BriveLio.CalroTia.Version1_2
{
  public class ReadAssemblyInfo
  {
    public static string AssemblyTitle => System.Windows.Forms.Application.ProductName;
    public static string AssemblyShortName => "PELLARELStilteDt";

    public static string AssemblyVersion()
    {
      string version = System.Windows.Forms.Application.ProductVersion;
      return version.Substring(0, version.LastIndexOf(".", StringComparison.Ordinal));
    }

    public static string ProductID { get; set; }
    public static bool IsTrial { get; set; }
  }
}
