/*
 * P/Invoke getter and setter for Flip, called by the Conjugate component. Boolean is marshaled by
 * default as a four-byte Win32 BOOL.
 */
using System;
using System.Drawing.Design;
using Vcl;
using System.Runtime.InteropServices;

namespace Ixvotix.SignalLab.LocalImports
{
	internal class Conjugate
	{
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern Boolean SLConjugate_o_TSLConjugate_o_GetProperty_o_Flip( IntPtr _Instance );

		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern void SLConjugate_o_TSLConjugate_o_SetProperty_o_Flip( IntPtr _Instance, Boolean _Value );
	}
}
