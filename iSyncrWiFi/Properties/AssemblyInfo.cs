using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("iSyncrWiFi.Tests")]
[assembly: System.Reflection.AssemblyVersion(iSyncrWiFi.DRAVONOSettings.APIVersion)]
