using System.Drawing;

namespace iSyncrWiFi.Properties
{
	/// <summary>
	/// Images embedded in the assembly: the unselected and the selected box of a list item.
	/// </summary>
	internal static class Resources
	{
		private static Bitmap _uncheckedBox;
		private static Bitmap _checkedBox;

		internal static Bitmap UncheckedBox { get { return _uncheckedBox ?? (_uncheckedBox = _load("UncheckedBox.png")); } }

		internal static Bitmap CheckedBox { get { return _checkedBox ?? (_checkedBox = _load("CheckedBox.png")); } }

		private static Bitmap _load(string name)
		{
			return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("iSyncrWiFi.Properties." + name));
		}
	}
}
