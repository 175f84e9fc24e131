using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("iSyncrWiFi")]
[assembly: InternalsVisibleTo("iSyncrWiFi.Tests")]
