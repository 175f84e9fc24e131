/*
 * Reads the firewall's current profile once, through late-bound COM calls, and answers every later
 * query from that one object. If the COM class is missing or building the singleton throws, the
 * profile stays null, and each member then reports no firewall or returns an empty list.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace iSyncrWiFi
{
	/// <summary>
	/// Asks the Windows firewall through its COM class (ProgID HNetCfg.FwMgr). Where that class is
	/// absent the firewall is reported as not installed, not enabled and allowing no authorizations.
	/// </summary>
	internal class FirewallManager
	{
		private static FirewallManager _instance;
		private readonly object _profile;

		public static FirewallManager Instance
		{
			// The first read creates the instance, so the COM lookup in the constructor runs only
			// then.
			get { return _instance ?? (_instance = new FirewallManager()); }
		}

		private FirewallManager()
		{
			try
			{
				// With false as the second argument, an unregistered ProgID gives null instead of
				// an exception.
				Type type = Type.GetTypeFromProgID("HNetCfg.FwMgr", false);
				if (type != null)
				{
					object manager = Activator.CreateInstance(type);
					// Reads two levels deep, first LocalPolicy and then CurrentProfile, each
					// through _get.
					_profile = _get(_get(manager, "LocalPolicy"), "CurrentProfile");
				}
			}
			catch (Exception ex)
			{
				Logger.Log("Firewall not available: " + ex.Message);
				_profile = null;
			}
		}

		public bool IsFirewallInstalled { get { return _profile != null; } }

		public bool IsFirewallEnabled { get { return _profile != null && (bool)_get(_profile, "FirewallEnabled"); } }

		/// <summary>
		/// Authorizations are allowed when the profile's ExceptionsNotAllowed flag is false.
		/// </summary>
		public bool AppAuthorizationsAllowed { get { return _profile != null && !(bool)_get(_profile, "ExceptionsNotAllowed"); } }

		public IEnumerable<string> GetAuthorizedAppPaths()
		{
			var paths = new List<string>();
			if (_profile != null)
			{
				// The collection is late bound, so it is walked as a non-generic IEnumerable and
				// each entry is read through _get.
				foreach (object app in (System.Collections.IEnumerable)_get(_profile, "AuthorizedApplications"))
				{
					paths.Add((string)_get(app, "ProcessImageFileName"));
				}
			}
			return paths;
		}

		/// <summary>
		/// Reads a property by name with InvokeMember and GetProperty, so no firewall interop types
		/// are needed at compile time.
		/// </summary>
		private static object _get(object target, string property)
		{
			return target.GetType().InvokeMember(property, BindingFlags.GetProperty, null, target, null);
		}
	}
}
