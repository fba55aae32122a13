using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("OMServerManager")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Example Instruments Company, Example Street 1, 00000 Example Town, Germany")]
[assembly: AssemblyProduct("RescueServerManager")]
[assembly: AssemblyCopyright("Copyright © Rescue 2015")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// Das Setzen von ComVisible auf "false" macht die Typen in dieser Assembly unsichtbar
// für COM-Komponenten.  Wenn Sie auf einen Typ in dieser Assembly von
// COM aus zugreifen müssen, setzen Sie das ComVisible-Attribut für diesen Typ auf "true".
[assembly: ComVisible(false)]

[assembly: AssemblyVersion("1.2.5.4")]
