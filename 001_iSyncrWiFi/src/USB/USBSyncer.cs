using n_iSyncrLib;
using iTunesLib;
using System.Windows.Forms;



namespace iSyncrWiFi.USB
{
}
