/*
 * Declares the native entry points for a Fourier component's properties and connects that
 * component's frequency-result callback to a managed event. When a native handle exists,
 * AddReffInt stores StaticDispatch in a field and passes it to RegisterDelegate together with the
 * value of the inherited GCHandle property. The OnFrequencyResult subclass then forwards both to
 * the native setter. When native code calls back, StaticDispatch turns that value back into the
 * handler object, and Dispatch wraps the two doubles in a FrequencyEventArgs for the managed
 * callback. IntClearDelegate drops the delegate reference, so a later AddReffInt registers the
 * callback again.
 */
using System;
using System.Drawing.Design;

using Vcl;

namespace Ixvotix.SignalLab.LocalImports
{
	/// <summary>
	/// Entry points for the native TSLFourierBase properties; each takes the native instance
	/// handle.
	/// </summary>
	class FourierBase
	{
		/// <summary>
		/// SetLastError=true lets callers read the native error code through
		/// Marshal.GetLastWin32Error after each call. Every entry point here takes the native
		/// instance handle as its first argument.
		/// </summary>
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError=true )]
		public extern static Ixvotix.BasicLab.ExtendedWindowType SLFourier_o_TSLFourierBase_o_GetProperty_o_WindowType( IntPtr _Instance );
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError=true )]
		public extern static void SLFourier_o_TSLFourierBase_o_SetProperty_o_WindowType( IntPtr _Instance, Ixvotix.BasicLab.ExtendedWindowType _Value );
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError=true )]
		public extern static UInt32 SLFourier_o_TSLFourierBase_o_GetProperty_o_NumberTerms( IntPtr _Instance );
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError=true )]
		public extern static void SLFourier_o_TSLFourierBase_o_SetProperty_o_NumberTerms( IntPtr _Instance, UInt32 _Value );
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError=true )]
		public extern static Int32 SLFourier_o_TSLFourierBase_o_GetProperty_o_Order( IntPtr _Instance );
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError=true )]
		public extern static void SLFourier_o_TSLFourierBase_o_SetProperty_o_Order( IntPtr _Instance, Int32 _Value );
	}
}

namespace Ixvotix.SignalLab
{
	/// <summary>
	/// Holds one frequency result. Both values are fixed at construction and exposed only through
	/// read-only properties.
	/// </summary>
	public class FrequencyEventArgs : EventArgs
	{
		double	_m_Frequency;
		public double Frequency{ get { return _m_Frequency; } }

		double	_m_MaxFrequency;
		public double MaxFrequency{ get { return _m_MaxFrequency; } }

		/// <summary>
		/// Stores both arguments unchanged, with no range or ordering check. The receiver sees
		/// exactly the two doubles the native callback passed.
		/// </summary>
		public FrequencyEventArgs( double _a_Frequency, double _a_MaxFrequency )
		{
			_m_Frequency	= _a_Frequency;
			_m_MaxFrequency	= _a_MaxFrequency;
		}
	}

	/// <summary>
	/// Bridges the native frequency callback to a managed FrequencyEvent, passing the owner as
	/// sender.
	/// </summary>
	public abstract class _TSLFrequencyEvent_EventHandler_ : _VCLBasicEventHandler_<FrequencyEvent>
	{
		public _TSLFrequencyEvent_EventHandler_( object aOwner ) : base( aOwner )
		{
		}

		/// <summary>
		/// P1, the native sender, is ignored; the managed owner is reported instead.
		/// </summary>
		internal void Dispatch( Object P1, Double P2, Double P3)
		{
			// P2 becomes Frequency and P3 becomes MaxFrequency. For example, a callback carrying
			// 50.0 and 500.0 gives args with Frequency 50 and MaxFrequency 500.
			mCallBack(mOwner, new FrequencyEventArgs( P2, P3 ) );
		}

		/// <summary>
		/// The native side calls back with this layout: a handler instance pointer, the instance
		/// value given at registration, the native sender and two doubles. The order must match the
		/// native declaration, or the values land in the wrong parameters.
		/// </summary>
		protected delegate void CallbackDelegateType( IntPtr __Handler__Instance__, IntPtr	__Instance__, IntPtr P1, Double P2, Double P3 );

		/// <summary>
		/// The native side passes back the GCHandle registered in AddReffInt as __Instance__, which
		/// is turned back into the handler object; that handle must stay allocated while the
		/// callback is registered.
		/// </summary>
		static internal void StaticDispatch( IntPtr __Handler__Instance__, IntPtr __Instance__, IntPtr P1, Double P2, Double P3)
		{
			((_TSLFrequencyEvent_EventHandler_)System.Runtime.InteropServices.GCHandle.FromIntPtr(__Instance__).Target).Dispatch( P1, P2, P3 ); 
		}

		/// <summary>
		/// Each concrete event implements this by calling its own native setter. It passes the
		/// delegate to be marshaled as a function pointer and the instance value that comes back
		/// later as __Instance__.
		/// </summary>
		protected abstract void RegisterDelegate( IntPtr	aVCLHandle, CallbackDelegateType	aDelegate, IntPtr	aInstance );

		/// <summary>
		/// Holding the delegate in a field keeps it from being garbage collected while native code
		/// still holds its function pointer.
		/// </summary>
		CallbackDelegateType	m_Delegate	= null;
		/// <summary>
		/// Clears only the managed reference and makes no native call. Once it is null, the next
		/// AddReffInt with a nonzero handle registers the callback again.
		/// </summary>
		protected override void IntClearDelegate()
		{
			m_Delegate	= null;
		}

		protected override void AddReffInt( IntPtr aHandle )
		{
			// Registers only once per handler and only when a native handle exists; a second call
			// with the delegate set does nothing.
			if( m_Delegate == null && aHandle != IntPtr.Zero )
			{
				// Assigned before RegisterDelegate, so the field already holds the delegate by the
				// time native code receives its function pointer.
				m_Delegate	= StaticDispatch;
				// StaticDispatch later resolves this value through GCHandle.FromIntPtr to reach
				// this handler.
				IntPtr	LVCLInstance = (IntPtr)GCHandle;
				RegisterDelegate( aHandle, m_Delegate, LVCLInstance );
			}
		}
	}

}

namespace Ixvotix.SignalLab.LocalImports
{
	/// <summary>
	/// Entry points for the native TSLFourierBaseComponent properties and the OnFrequencyResult
	/// callback.
	/// </summary>
	class FourierBaseComponent
	{
		/// <summary>
		/// Pin properties pass native object pointers as IntPtr, so the managed side applies no
		/// type check to what is set or returned.
		/// </summary>
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError=true )]
		public extern static IntPtr SLFourier_o_TSLFourierBaseComponent_o_GetProperty_o_InputPin( IntPtr _Instance );
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError=true )]
		public extern static void SLFourier_o_TSLFourierBaseComponent_o_SetProperty_o_InputPin( IntPtr _Instance, IntPtr _Value );
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError=true )]
		public extern static IntPtr SLFourier_o_TSLFourierBaseComponent_o_GetProperty_o_OutputPin( IntPtr _Instance );
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError=true )]
		public extern static void SLFourier_o_TSLFourierBaseComponent_o_SetProperty_o_OutputPin( IntPtr _Instance, IntPtr _Value );
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError=true )]
		public extern static IntPtr SLFourier_o_TSLFourierBaseComponent_o_GetProperty_o_SpectrumOutputPin( IntPtr _Instance );
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError=true )]
		public extern static void SLFourier_o_TSLFourierBaseComponent_o_SetProperty_o_SpectrumOutputPin( IntPtr _Instance, IntPtr _Value );
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError=true )]
		public extern static IntPtr SLFourier_o_TSLFourierBaseComponent_o_GetProperty_o_FrequencyOutputPin( IntPtr _Instance );
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError=true )]
		public extern static void SLFourier_o_TSLFourierBaseComponent_o_SetProperty_o_FrequencyOutputPin( IntPtr _Instance, IntPtr _Value );
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError=true )]
		public extern static Double SLFourier_o_TSLFourierBaseComponent_o_GetProperty_o_Alpha( IntPtr _Instance );
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError=true )]
		public extern static void SLFourier_o_TSLFourierBaseComponent_o_SetProperty_o_Alpha( IntPtr _Instance, Double _Value );
		/// <summary>
		/// Uses the default marshaling of bool as a 4-byte value, in which any nonzero native value
		/// reads as true.
		/// </summary>
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError=true )]
		public extern static bool SLFourier_o_TSLFourierBaseComponent_o_GetProperty_o_IgnoreDC( IntPtr _Instance );
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError=true )]
		public extern static void SLFourier_o_TSLFourierBaseComponent_o_SetProperty_o_IgnoreDC( IntPtr _Instance, bool _Value );
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError=true )]
		public extern static UInt32 SLFourier_o_TSLFourierBaseComponent_o_GetProperty_o_SamplingWindowStep( IntPtr _Instance );
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError=true )]
		public extern static void SLFourier_o_TSLFourierBaseComponent_o_SetProperty_o_SamplingWindowStep( IntPtr _Instance, UInt32 _Value );
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError=true )]
		public extern static bool SLFourier_o_TSLFourierBaseComponent_o_GetProperty_o_Synchronize( IntPtr _Instance );
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError=true )]
		public extern static void SLFourier_o_TSLFourierBaseComponent_o_SetProperty_o_Synchronize( IntPtr _Instance, bool _Value );

		/// <summary>
		/// Binds the generic frequency handler to the OnFrequencyResult native setter and clearer.
		/// </summary>
		internal class __t_VCL_OnFrequencyResult : Ixvotix.SignalLab._TSLFrequencyEvent_EventHandler_
		{
			public __t_VCL_OnFrequencyResult( object aOwner ) : base( aOwner )
			{
			}
			/// <summary>
			/// Hands the handle, delegate and instance value to the native setter; the IntPtr it
			/// returns is discarded.
			/// </summary>
			protected override void RegisterDelegate( IntPtr	aVCLHandle, CallbackDelegateType	aDelegate, IntPtr	aInstance )
			{
				SLFourier_o_TSLFourierBaseComponent_o_SetProperty_o_OnFrequencyResult( aVCLHandle, aDelegate, aInstance );
			}
			/// <summary>
			/// Detaches the callback on the native side only. It leaves m_Delegate untouched;
			/// IntClearDelegate clears that separately.
			/// </summary>
			protected override void ClearDelegate( IntPtr aVCLHandle )
			{
				SLFourier_o_TSLFourierBaseComponent_o_ClearProperty_o_OnFrequencyResult( aVCLHandle );
			}
			/// <summary>
			/// The callback parameter is marshaled as an unmanaged function pointer. That pointer
			/// stays usable only while the delegate object remains reachable from managed code.
			/// </summary>
			[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError=true )]
			private extern static IntPtr SLFourier_o_TSLFourierBaseComponent_o_SetProperty_o_OnFrequencyResult( IntPtr _Instance, CallbackDelegateType	CallbackFunc, IntPtr	CallbackInstance ); 
			[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError=true )]
			private extern static void SLFourier_o_TSLFourierBaseComponent_o_ClearProperty_o_OnFrequencyResult( IntPtr _Instance ); 
		}
	}
}
