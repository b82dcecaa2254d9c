using System.Reflection;

#pragma warning disable SA1600, SA1201, SA1302

[assembly: AssemblyTitle("Access Admin")]
[assembly: AssemblyProduct("Accesspro")]
[assembly: AssemblyCompany("CALVIDOR")]
[assembly: AssemblyVersion("1.0.0.7")]
[assembly: AssemblyFileVersion("1.0.0.7")]
[assembly: AssemblyCopyright("Accesspro© 2021, access systems")]

internal class AssemblyInfo
{
    public const string AssemblyTitle = "Access Admin";
    public const string AssemblyProduct = "Accesspro";
    public const string AssemblyCompany = "CALVIDOR";
    public const string AssemblyCopyright = "Accesspro© 2021, access systems";
    public const string AssemblyVersion = "1.0.0.7";
    public const string AssemblyFileVersion = "1.0.0.7";
}
