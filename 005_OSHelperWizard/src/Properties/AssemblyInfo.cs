using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("OS Helper Wizard")]
[assembly: AssemblyDescription("Builds WinPE boot media and sysprep answer files")]
[assembly: AssemblyCompany("OS Helper")]
[assembly: AssemblyProduct("OS Helper Wizard")]
[assembly: AssemblyCopyright("")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
