/*
 * Hands a native noise-statistics result to managed handlers. Native code calls StaticDispatch,
 * which turns the instance pointer back into the handler through GCHandle.FromIntPtr and wraps the
 * result pointer in a new NoiseStatResults. It then calls the user callback with mOwner as sender;
 * unlike the bin-mask event, nothing is passed back to the native caller.
 */
using Vcl;
using System;
using System.Runtime.InteropServices;

namespace Ixvotix.SignalLab
{
	public class NoiseStatsNotifyEventArgs : EventArgs
	{
		NoiseStatResults _m_Stats;
		public NoiseStatResults Stats
		{
			get
			{
				return _m_Stats;
			}
		}

		public NoiseStatsNotifyEventArgs( NoiseStatResults _a_Stats )
		{
			_m_Stats = _a_Stats;
		}
	}

	public abstract class _TSLNoiseStatsNotifyEvent_EventHandler_ : _VCLBasicEventHandler_<NoiseStatsNotifyEvent>
 {
		protected delegate void CallbackDelegateType( IntPtr __Handler__Instance__, IntPtr __Instance__, IntPtr P1, IntPtr P2 );
		CallbackDelegateType m_Delegate;

		protected abstract void RegisterDelegate(IntPtr aVCLHandle, CallbackDelegateType aDelegate, IntPtr aInstance);

		public _TSLNoiseStatsNotifyEvent_EventHandler_( object aOwner ) : base ( aOwner ) { }

		private void Dispatch( Object P1, NoiseStatResults P2)
		{
			NoiseStatsNotifyEventArgs e = new NoiseStatsNotifyEventArgs(P2);
			mCallBack( mOwner, e );
		}

		private static void StaticDispatch(IntPtr __Handler__Instance__, IntPtr __Instance__, IntPtr P1, IntPtr P2 )
		{
			(((_TSLNoiseStatsNotifyEvent_EventHandler_)GCHandle.FromIntPtr(__Instance__).Target)).Dispatch(P1, new NoiseStatResults(P2) );
		}
		
		protected override void IntClearDelegate()
		{
			m_Delegate = null;
		}

		/// <summary>
		/// Registers once, for the first non-zero handle; later calls do nothing until
		/// IntClearDelegate sets m_Delegate back to null.
		/// </summary>
		protected override void AddReffInt( IntPtr aHandle )
		{
			if( ( m_Delegate == null ) && ( aHandle != IntPtr.Zero ) )
			{
				m_Delegate = new CallbackDelegateType( StaticDispatch );
				IntPtr instance=(IntPtr)GCHandle;
				RegisterDelegate(aHandle, m_Delegate, instance );
			}
		}
	}
}
