using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("Esta14")]
[assembly: AssemblyProduct("Esta14")]
[assembly: AssemblyVersion("14.0.0.0")]
[assembly: InternalsVisibleTo("Esta14.Tests")]
