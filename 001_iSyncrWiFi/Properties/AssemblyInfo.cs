using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("iSyncrWiFi.Tests")]
