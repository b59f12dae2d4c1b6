/*
 * Hands a native harmonic-bin result to managed handlers and lets them decide whether the bin mask
 * is enabled. Native code calls StaticDispatch, which turns the instance pointer back into the
 * handler through GCHandle.FromIntPtr and wraps the result pointer in a new HarmonicBinResults.
 * After the user callback runs with mOwner as sender, Dispatch copies EnableBinMask back into the
 * by-ref flag the native caller passed in.
 */
using Vcl;
using System;
using System.Runtime.InteropServices;

namespace Ixvotix.SignalLab
{
	public class BinMaskOpportunityEventArgs : EventArgs
	{
		HarmonicBinResults _m_Harmonics;
		public HarmonicBinResults Harmonics
		{
			get
			{
				return _m_Harmonics;
			}
		}

		/// <summary>
		/// Writable so a handler can change the answer; Dispatch reads it back after the callback
		/// returns.
		/// </summary>
		bool _m_EnableBinMask; public bool EnableBinMask
		{
			get
			{
				return _m_EnableBinMask;
			}
			set
			{
			_m_EnableBinMask=value;
			}
		}

		public BinMaskOpportunityEventArgs( HarmonicBinResults _a_Harmonics, bool _a_EnableBinMask )
		{
			_m_Harmonics = _a_Harmonics;
			_m_EnableBinMask = _a_EnableBinMask;
		}
	}

	public abstract class _TSLBinMaskOpportunityEvent_EventHandler_ : _VCLBasicEventHandler_<BinMaskOpportunityEvent>
 {
		protected delegate void CallbackDelegateType( IntPtr __Handler__Instance__, IntPtr __Instance__, IntPtr P1, IntPtr P2, ref Boolean P3 );
		CallbackDelegateType m_Delegate;

		protected abstract void RegisterDelegate(IntPtr aVCLHandle, CallbackDelegateType aDelegate, IntPtr aInstance);

		public _TSLBinMaskOpportunityEvent_EventHandler_( object aOwner ) : base ( aOwner ) { }

		private void Dispatch( Object P1, HarmonicBinResults P2, ref Boolean P3)
		{
			BinMaskOpportunityEventArgs e = new BinMaskOpportunityEventArgs(P2, P3 );
			mCallBack( mOwner, e );
				P3 = e.EnableBinMask;
		}

		private static void StaticDispatch(IntPtr __Handler__Instance__, IntPtr __Instance__, IntPtr P1, IntPtr P2, ref bool P3 )
		{
			(((_TSLBinMaskOpportunityEvent_EventHandler_)GCHandle.FromIntPtr(__Instance__).Target)).Dispatch(P1, new HarmonicBinResults(P2), ref P3 );
		}
		
		protected override void IntClearDelegate()
		{
			m_Delegate = null;
		}

		protected override void AddReffInt( IntPtr aHandle )
		{
			// Registers only once: a zero handle or an existing delegate makes this a no-op until
			// IntClearDelegate sets the field back to null.
			if( ( m_Delegate == null ) && ( aHandle != IntPtr.Zero ) )
			{
				m_Delegate = new CallbackDelegateType( StaticDispatch );
				IntPtr instance=(IntPtr)GCHandle;
				RegisterDelegate(aHandle, m_Delegate, instance );
			}
		}
	}
}
