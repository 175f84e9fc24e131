using n_iSyncrLib;

namespace iSyncrWiFi
{
}
