using System.Drawing;

namespace iSyncrWiFi.Properties
{
	/// <summary>
	/// Images embedded in the assembly: bitmap1 is the unselected box of a list item, bitmap2 the
	/// selected one.
	/// </summary>
	internal static class Resources
	{
		private static Bitmap _bitmap1;
		private static Bitmap _bitmap2;

		internal static Bitmap bitmap1 { get { return _bitmap1 ?? (_bitmap1 = _load("bitmap1.png")); } }

		internal static Bitmap bitmap2 { get { return _bitmap2 ?? (_bitmap2 = _load("bitmap2.png")); } }

		private static Bitmap _load(string name)
		{
			return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("iSyncrWiFi.Properties." + name));
		}
	}
}
