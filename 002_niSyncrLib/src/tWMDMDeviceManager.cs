using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using std;

namespace n_iSyncrLib
{
	internal partial class tWMDMDeviceManager : IDisposable
	{
		private EventHandler ceRaise_DeviceConnected;
		private EventHandler ceRaise_DeviceDisconnected;
		private ValueType pDeviceManager;
		private ValueType pCookie;
		private ValueType pSink;
		private ValueType pConnectionPoint;

		/// <summary>
		/// Reports a device arrival under its readable name as the sender, with null event
		/// arguments.
		/// </summary>
		internal unsafe void RaiseEventDeviceArrival(dq* canonicalName)
		{
			string name = null;

			name = GetName(canonicalName);
			this.raise_DeviceConnected(name, null);
		}

		/// <summary>
		/// Reports a removal the same way as an arrival: name as sender, null arguments.
		/// </summary>
		internal unsafe void RaiseEventDeviceDisconnected(dq* canonicalName)
		{
			string name = null;

			name = GetName(canonicalName);
			this.raise_DeviceDisconnected(name, null);
		}

		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "1")]
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0")]
		public event EventHandler DeviceConnected
		{
			// Synchronized accessors lock this instance, so concurrent subscribes and unsubscribes
			// cannot lose a handler.
			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0")]
			add
			{
				this.ceRaise_DeviceConnected = (EventHandler)Delegate.Combine(this.ceRaise_DeviceConnected, value);
			}
			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0")]
			remove
			{
				this.ceRaise_DeviceConnected = (EventHandler)Delegate.Remove(this.ceRaise_DeviceConnected, value);
			}
		}

		[SpecialName]
		protected void raise_DeviceConnected(object value0, EventArgs value1)
		{
			// The delegate is read once into a local, so a handler removed on another thread
			// between the null check and the call cannot cause a null call.
			EventHandler inv_0 = default(EventHandler);
			inv_0 = ceRaise_DeviceConnected;
			if (inv_0 != null)
				inv_0(value0, value1);
		}

		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "1")]
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0")]
		public event EventHandler DeviceDisconnected
		{
			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0")]
			add
			{
				this.ceRaise_DeviceDisconnected = (EventHandler)Delegate.Combine(this.ceRaise_DeviceDisconnected, value);
			}
			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0")]
			remove
			{
				this.ceRaise_DeviceDisconnected = (EventHandler)Delegate.Remove(this.ceRaise_DeviceDisconnected, value);
			}
		}

		[SpecialName]
		protected void raise_DeviceDisconnected(object value0, EventArgs value1)
		{
			// Same local copy as for connect, for the same reason.
			EventHandler inv_0 = default(EventHandler);
			inv_0 = ceRaise_DeviceDisconnected;
			if (inv_0 != null)
				inv_0(value0, value1);
		}

		/// <summary>
		/// The manager is released only on explicit dispose; a finalizer call with false releases
		/// nothing.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				_ReleaseManager();
			}
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}
	}
}
