/*
 * P/Invoke declarations for getting and setting the input pin of a native complex-input filter.
 * The pin travels as a raw IntPtr. SetLastError lets callers read any native error through
 * Marshal.GetLastWin32Error.
 */
using System;
using System.Drawing.Design;
using Vcl;
using System.Runtime.InteropServices;

namespace Ixvotix.SignalLab.LocalImports
{
	internal class BasicComplexInputFilter
	{
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern IntPtr SLComplexToReal_o_TSLBasicComplexInputFilter_o_GetProperty_o_InputPin( IntPtr _Instance );

		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern void SLComplexToReal_o_TSLBasicComplexInputFilter_o_SetProperty_o_InputPin( IntPtr _Instance, IntPtr _Value );
	}
}
