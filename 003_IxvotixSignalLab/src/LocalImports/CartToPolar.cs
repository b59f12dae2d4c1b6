/*
 * P/Invoke getters and setters for the magnitude and phase output pins of a native TSLCartToPolar
 * object. Each entry takes the instance handle first; pins are passed as raw IntPtr values.
 * SetLastError makes any native error code readable through Marshal.GetLastWin32Error.
 */
using System;
using System.Drawing.Design;
using Vcl;
using System.Runtime.InteropServices;

namespace Ixvotix.SignalLab.LocalImports
{
	internal class CartToPolar
	{
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern IntPtr SLCartToPolar_o_TSLCartToPolar_o_GetProperty_o_MagnOutputPin( IntPtr _Instance );

		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern void SLCartToPolar_o_TSLCartToPolar_o_SetProperty_o_MagnOutputPin( IntPtr _Instance, IntPtr _Value );

		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern IntPtr SLCartToPolar_o_TSLCartToPolar_o_GetProperty_o_PhaseOutputPin( IntPtr _Instance );

		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern void SLCartToPolar_o_TSLCartToPolar_o_SetProperty_o_PhaseOutputPin( IntPtr _Instance, IntPtr _Value );
	}
}
