using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using std;

namespace n_iSyncrLib
{
	internal partial class tWMDMDevice : IDisposable
	{
		private ValueType mDevicePtr;
		private unsafe IWMDMDevice3* mCastedDevicePtr;
		private List<tWMDMStorage> mChildren;

		public override string ToString()
		{
			string text = default(string);
			text = Name;
			return text;
		}

		/// <summary>
		/// The device handle is released only when disposing is true; finalization alone leaves it
		/// held.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				_ReleaseDevice();
			}
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}
	}
}
