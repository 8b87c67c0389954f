using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("Servers")]
[assembly: AssemblyDescription("TFTP, DHCP and Multicast servers for deploying PCs")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("Deployment Servers")]
[assembly: AssemblyCopyright("")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
