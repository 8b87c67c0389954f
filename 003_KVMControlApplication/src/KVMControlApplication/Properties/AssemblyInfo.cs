using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("KVM Control Application")]
[assembly: AssemblyDescription("Sessão KVM remota com a máquina gerenciada")]
[assembly: AssemblyCompany("KVM Control Application")]
[assembly: AssemblyProduct("KVM Control Application")]
[assembly: AssemblyCopyright("")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
