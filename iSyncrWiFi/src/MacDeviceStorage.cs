namespace iSyncrWiFi
{
}
