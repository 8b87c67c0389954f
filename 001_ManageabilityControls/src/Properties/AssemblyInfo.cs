using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("Manageability Controls")]
[assembly: AssemblyDescription("Serial-over-LAN terminal and its dialogs")]
[assembly: AssemblyCompany("Manageability Controls")]
[assembly: AssemblyProduct("Manageability Controls")]
[assembly: AssemblyCopyright("")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
