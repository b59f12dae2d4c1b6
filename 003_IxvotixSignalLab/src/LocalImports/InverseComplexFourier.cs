/*
 * Declares the native getter and setter for the TSLInverseComplexFourier class's OutputPin,
 * passing both the instance and the pin as raw native pointers rather than managed proxies.
 */
using System;
using System.Runtime.InteropServices;
using Vcl;
using Ixvotix.SignalLab;

namespace Ixvotix.SignalLab.LocalImports {
    internal class InverseComplexFourier {
        [DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLFourier_o_TSLInverseComplexFourier_o_GetProperty_o_OutputPin", SetLastError = true)]
        public static extern IntPtr SLFourier_o_TSLInverseComplexFourier_o_GetProperty_o_OutputPin(IntPtr _Instance);

        [DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLFourier_o_TSLInverseComplexFourier_o_SetProperty_o_OutputPin", SetLastError = true)]
        public static extern void SLFourier_o_TSLInverseComplexFourier_o_SetProperty_o_OutputPin(IntPtr _Instance, IntPtr _Value);
    }
}
