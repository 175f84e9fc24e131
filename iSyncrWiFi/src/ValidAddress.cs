/*
 * Pairs an IP address with the name of its adapter. Both values are set once in the constructor
 * and are read-only afterwards.
 */
using System.Timers;
using System.Net;

using System.Management;


using n_iSyncrLib;
using Newtonsoft.Json;

namespace iSyncrWiFi
{
	internal class ValidAddress
	{
		private IPAddress _address;
		private string _adapterName;

		public ValidAddress(IPAddress address, string name)
		{
			_address = address;
			_adapterName = name;
		}

		public IPAddress Address
		{
			get
			{
				return _address;
			}
		}

		public string Name
		{
			get
			{
				return _adapterName;
			}
		}
	}

}
