using System.Net.Sockets;
using n_iSyncrLib;

namespace iSyncrWiFi
{
}
