/*
 * Declares platform-invoke entry points into the native package library for a single-frequency
 * component. They cover getters and setters for its input, output and spectrum pins, which cross
 * as raw handles, and for its Frequency as a double. A nested handler class binds and clears the
 * native OnCalculate callback through two more entry points. Every call takes the native instance
 * handle as its first argument.
 */
namespace Ixvotix.SignalLab.LocalImports {
    class GoertzOne
    {
        /// <summary>
        /// SetLastError makes the marshaler save the native error code, so
        /// Marshal.GetLastWin32Error can read it right after the call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
        public static extern System.IntPtr SLGoertzOne_o_TSLGoertzOne_o_GetProperty_o_InputPin(System.IntPtr _Instance );
        [System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
        public static extern void SLGoertzOne_o_TSLGoertzOne_o_SetProperty_o_InputPin(System.IntPtr _Instance, System.IntPtr _Value);
        [System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
        public static extern System.IntPtr SLGoertzOne_o_TSLGoertzOne_o_GetProperty_o_OutputPin(System.IntPtr _Instance );
        [System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
        public static extern void SLGoertzOne_o_TSLGoertzOne_o_SetProperty_o_OutputPin(System.IntPtr _Instance, System.IntPtr _Value);
        [System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
        public static extern System.IntPtr SLGoertzOne_o_TSLGoertzOne_o_GetProperty_o_SpectrumOutputPin(System.IntPtr _Instance );
        [System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
        public static extern void SLGoertzOne_o_TSLGoertzOne_o_SetProperty_o_SpectrumOutputPin(System.IntPtr _Instance, System.IntPtr _Value);
        /// <summary>
        /// The frequency crosses as a plain double in both directions, with no conversion.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
        public static extern double SLGoertzOne_o_TSLGoertzOne_o_GetProperty_o_Frequency(System.IntPtr _Instance );
        [System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
        public static extern void SLGoertzOne_o_TSLGoertzOne_o_SetProperty_o_Frequency(System.IntPtr _Instance, double _Value);
        /// <summary>
        /// Connects the OnCalculate event to the native instance through the two private entry
        /// points below.
        /// </summary>
        internal class __t_VCL_OnCalculate : _TSLComplexNotifyEvent_EventHandler_
        {
            /// <summary>
            /// The callback crosses as a function pointer, so the delegate passed in must stay
            /// referenced on the managed side for as long as it is registered.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError=true )]
            private static extern System.IntPtr SLGoertzOne_o_TSLGoertzOne_o_SetProperty_o_OnCalculate( System.IntPtr _Instance, CallbackDelegateType CallbackFunc, System.IntPtr CallbackInstance );
            [System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError=true )]
            private static extern void SLGoertzOne_o_TSLGoertzOne_o_ClearProperty_o_OnCalculate ( System.IntPtr _Instance );
            public __t_VCL_OnCalculate( System.Object aOwner ) : base( aOwner ) {}
            protected override void RegisterDelegate( System.IntPtr aVCLHandle, CallbackDelegateType aDelegate, System.IntPtr aInstance )
            {
                // Passes the delegate and the instance pointer straight through; the handle
                // returned by the native setter is discarded.
                SLGoertzOne_o_TSLGoertzOne_o_SetProperty_o_OnCalculate( aVCLHandle, aDelegate, aInstance );
            }
            protected override void ClearDelegate( System.IntPtr aVCLHandle )
            {
                // Clears the native callback using only the instance handle.
                SLGoertzOne_o_TSLGoertzOne_o_ClearProperty_o_OnCalculate( aVCLHandle );
            }
        }
        public GoertzOne(){}
    }
}
