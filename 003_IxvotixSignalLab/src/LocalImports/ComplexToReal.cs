/*
 * P/Invoke getters and setters for the real and imaginary output pins of a native TSLComplexToReal
 * object. Pin values cross as raw IntPtr handles, with the instance handle always passed first.
 * SetLastError lets callers read native errors.
 */
using System;
using System.Drawing.Design;
using Vcl;
using System.Runtime.InteropServices;

namespace Ixvotix.SignalLab.LocalImports
{
	internal class ComplexToReal
	{
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern IntPtr SLComplexToReal_o_TSLComplexToReal_o_GetProperty_o_RealOutputPin( IntPtr _Instance );

		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern void SLComplexToReal_o_TSLComplexToReal_o_SetProperty_o_RealOutputPin( IntPtr _Instance, IntPtr _Value );

		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern IntPtr SLComplexToReal_o_TSLComplexToReal_o_GetProperty_o_ImagOutputPin( IntPtr _Instance );

		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern void SLComplexToReal_o_TSLComplexToReal_o_SetProperty_o_ImagOutputPin( IntPtr _Instance, IntPtr _Value );
	}
}
