using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using std;

namespace n_iSyncrLib
{
	internal partial class tWMDMStorage : IDisposable
	{
		private ValueType _storagePtr;
		/// <summary>
		/// Child storages of this node; order follows what the device returned.
		/// </summary>
		private List<tWMDMStorage> _children;
		private string _name;
		private bool m_isFolder;
		private bool m_attrsCached;
		private bool m_hasChildrenCached;
		private bool m_hasChildren;
		public ulong _size;

		public string Name
		{
			get
			{
				string text = default(string);
				text = _name;
				return text;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool HasAlbumArt()
		{
			bool result = false;
			result = true;
			return result;
		}

		public ValueType GetDate()
		{
			ValueType result = null;
			return result;
		}

		/// <summary>
		/// Only the explicit dispose path releases the storage; a finalizer call with false
		/// releases nothing.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				_ReleaseStorage();
			}
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			// Suppressing finalization is only correct because the storage was released just
			// above.
			GC.SuppressFinalize(this);
		}
	}
}
