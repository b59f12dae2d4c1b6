/*
 * P/Invoke entry points that the CombFilter component calls for its three properties once a native
 * handle exists. Every getter takes the instance handle; every setter takes the handle and the new
 * value. Coefficient crosses as a double, Delay as an unsigned 32-bit integer, and Feed as the
 * enum's underlying integer type. SetLastError keeps native error codes available to
 * Marshal.GetLastWin32Error.
 */
using System;
using System.Drawing.Design;
using Vcl;
using System.Runtime.InteropServices;

namespace Ixvotix.SignalLab.LocalImports
{
	internal class CombFilter
	{
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern Double SLCombFilter_o_TSLCombFilter_o_GetProperty_o_Coefficient( IntPtr _Instance );

		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern void SLCombFilter_o_TSLCombFilter_o_SetProperty_o_Coefficient( IntPtr _Instance, Double _Value );

		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern UInt32 SLCombFilter_o_TSLCombFilter_o_GetProperty_o_Delay( IntPtr _Instance );

		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern void SLCombFilter_o_TSLCombFilter_o_SetProperty_o_Delay( IntPtr _Instance, UInt32 _Value );

		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern Ixvotix.BasicLab.CombFeed SLCombFilter_o_TSLCombFilter_o_GetProperty_o_Feed( IntPtr _Instance );

		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern void SLCombFilter_o_TSLCombFilter_o_SetProperty_o_Feed( IntPtr _Instance, Ixvotix.BasicLab.CombFeed _Value );
	}
}
