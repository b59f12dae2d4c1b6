/*
 * Bridges a native snapshot callback to a managed SnapshotEvent: AddReffInt registers the static
 * callback with the native handle, passing this handler's GCHandle as the instance pointer, and
 * StaticDispatch turns that pointer back into the handler, wraps the native buffer in a
 * GenericBuffer and raises the callback with SnapshotEventArgs.
 */
using System;
using System.Runtime.InteropServices;
using Vcl;
using Ixvotix.Imports;

namespace Ixvotix.SignalLab
{
#region TSLSnapshotEvent
public abstract class _TSLSnapshotEvent_EventHandler_ : _VCLBasicEventHandler_<SnapshotEvent>
{
	/// <summary>
	/// Kept in a field so the delegate handed to native code stays referenced while registered;
	/// IntClearDelegate drops it.
	/// </summary>
	private CallbackDelegateType	m_Delegate;
	protected abstract void RegisterDelegate( IntPtr aVCLHandle, CallbackDelegateType aDelegate, IntPtr aInstance );
	public _TSLSnapshotEvent_EventHandler_( object aOwner) : base( aOwner )
	{
	}
	void Dispatch( object P1, GenericBuffer P2)
	{
		this.mCallBack( mOwner, new SnapshotEventArgs( P2 ));
	}
	static void StaticDispatch( IntPtr __Handler__Instance__, IntPtr __Instance__, IntPtr P1, ISLGenericBuffer P2)
	{
		GenericBuffer a_P2;
		a_P2 = new GenericBuffer( P2 );
		((_TSLSnapshotEvent_EventHandler_)GCHandle.FromIntPtr( __Instance__ ).Target).Dispatch( P1, a_P2);
	}
	protected override void IntClearDelegate()
	{
		m_Delegate = null;
	}
	protected override void AddReffInt( IntPtr aHandle )
	{
		if(( m_Delegate == null ) && ( aHandle != IntPtr.Zero ))
		{
			m_Delegate = StaticDispatch;
			IntPtr __Instance__ = (IntPtr)GCHandle;
			RegisterDelegate( aHandle, m_Delegate, __Instance__ );

		}
	}
	protected delegate void CallbackDelegateType( IntPtr __Handler__Instance__, IntPtr __Instance__, IntPtr P1, ISLGenericBuffer P2);
}
#endregion
}
