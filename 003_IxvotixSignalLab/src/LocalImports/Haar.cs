/*
 * Declares platform-invoke entry points into the native package library that get and set the
 * input, detail output and coarse output pins of a native Haar instance. Each pin crosses as a raw
 * handle, and each call takes the native instance handle first.
 */
namespace Ixvotix.SignalLab.LocalImports {
    class Haar
    {
        /// <summary>
        /// SetLastError keeps the native error code available to Marshal.GetLastWin32Error after
        /// each call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
        public static extern System.IntPtr SLHaar_o_TSLHaar_o_GetProperty_o_InputPin(System.IntPtr _Instance );
        [System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
        public static extern void SLHaar_o_TSLHaar_o_SetProperty_o_InputPin(System.IntPtr _Instance, System.IntPtr _Value);
        [System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
        public static extern System.IntPtr SLHaar_o_TSLHaar_o_GetProperty_o_DetailOutputPin(System.IntPtr _Instance );
        [System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
        public static extern void SLHaar_o_TSLHaar_o_SetProperty_o_DetailOutputPin(System.IntPtr _Instance, System.IntPtr _Value);
        [System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
        public static extern System.IntPtr SLHaar_o_TSLHaar_o_GetProperty_o_CoarseOutputPin(System.IntPtr _Instance );
        [System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
        public static extern void SLHaar_o_TSLHaar_o_SetProperty_o_CoarseOutputPin(System.IntPtr _Instance, System.IntPtr _Value);
        public Haar(){}
    }
}
