/*
 * Carries one complex result plus a spectrum value to managed event handlers, and bridges native
 * callbacks to those handlers. Native code calls a static entry point with a GCHandle pointer,
 * which is resolved back to the handler object. That object builds a ComplexNotifyEventArgs from
 * the three doubles and calls its stored callback with its owner as sender. A handler registers
 * with the native side only once, and clearing its delegate lets the next reference register
 * again.
 */
using System;
using Vcl;
using Ixvotix.SignalLab;

namespace Ixvotix.SignalLab
{
    public class ComplexNotifyEventArgs : EventArgs
    {
        private double _m_RealValue;
        public double RealValue
        {
            [System.Diagnostics.DebuggerStepThrough]get { return _m_RealValue; }
        }

        private double _m_ImaginaryValue;
        public double ImaginaryValue
        {
            [System.Diagnostics.DebuggerStepThrough]get { return _m_ImaginaryValue; }
        }

        private double _m_SpectrumValue;
        public double SpectrumValue
        {
            [System.Diagnostics.DebuggerStepThrough]get { return _m_SpectrumValue; }
        }
        
        public ComplexNotifyEventArgs(  double _a_RealValue, double _a_ImaginaryValue, double _a_SpectrumValue )
        {
            _m_RealValue = _a_RealValue;
            _m_ImaginaryValue = _a_ImaginaryValue;
            _m_SpectrumValue = _a_SpectrumValue;
        }
    }

    public abstract class _TSLComplexNotifyEvent_EventHandler_ : Vcl._VCLBasicEventHandler_<ComplexNotifyEvent>
    {
        protected delegate void CallbackDelegateType(IntPtr __Handler__Instance__, IntPtr __Instance__, IntPtr P1, double P2, double P3, double P4);
        /// <summary>
        /// Held in a field so the delegate given to native code stays reachable for as long as it
        /// may be called; a delegate with no managed reference can be collected while native code
        /// still holds its function pointer.
        /// </summary>
        private CallbackDelegateType m_Delegate;

        public _TSLComplexNotifyEvent_EventHandler_(object aOwner) : base(aOwner)
        {
        }

        private static void StaticDispatch(IntPtr __Handler__Instance__, IntPtr __Instance__, IntPtr P1, double P2, double P3, double P4)
        {
            ((_TSLComplexNotifyEvent_EventHandler_)System.Runtime.InteropServices.GCHandle.FromIntPtr(__Instance__).Target).Dispatch(P1, P2, P3, P4);
        }

        private void Dispatch(object P1, double P2, double P3, double P4)
		{
			mCallBack(mOwner, new ComplexNotifyEventArgs(P2, P3, P4));
		}
		
		protected override void IntClearDelegate()
		{
			m_Delegate = null;
		}
		
        protected override void AddReffInt(System.IntPtr aHandle)
		{
            if ((m_Delegate == null) && (aHandle != System.IntPtr.Zero))
            {
                m_Delegate = new CallbackDelegateType(StaticDispatch);
                System.IntPtr hInstPtr = (System.IntPtr)GCHandle;
                this.RegisterDelegate(aHandle, m_Delegate, hInstPtr);
            }
		}		
		
        protected abstract void RegisterDelegate(IntPtr aVCLHandle, CallbackDelegateType aDelegate, IntPtr aInstance);
    }
}
