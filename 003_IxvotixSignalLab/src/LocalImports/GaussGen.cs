/*
 * Declares the native entry points that read and write GaussGen's Mean, StdDev and Seed on a
 * native instance, each taking that instance's handle first. All are imported from the
 * VSSignalLabPkg260.bpl package. SetLastError makes the runtime save the thread's last error after
 * each call, so Marshal.GetLastWin32Error can read it. The GaussGen component calls them only
 * while it holds a non-zero handle.
 */
using System.Runtime.InteropServices;

namespace Ixvotix.SignalLab.LocalImports
{
	internal class GaussGen
	{
		#region Slab Globals
		#region Properies
		#region Mean
		[DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLGaussGen_o_TSLGaussGen_o_GetProperty_o_Mean", SetLastError = true)]
		public static extern double SLGaussGen_o_TSLGaussGen_o_GetProperty_o_Mean(System.IntPtr _Instance);

		[DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLGaussGen_o_TSLGaussGen_o_SetProperty_o_Mean", SetLastError = true)]
		public static extern void SLGaussGen_o_TSLGaussGen_o_SetProperty_o_Mean(System.IntPtr _Instance, double _Value);
		#endregion
		#region StdDev
		[DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLGaussGen_o_TSLGaussGen_o_GetProperty_o_StdDev", SetLastError = true)]
		public static extern double SLGaussGen_o_TSLGaussGen_o_GetProperty_o_StdDev(System.IntPtr _Instance);

		[DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLGaussGen_o_TSLGaussGen_o_SetProperty_o_StdDev", SetLastError = true)]
		public static extern void SLGaussGen_o_TSLGaussGen_o_SetProperty_o_StdDev(System.IntPtr _Instance, double _Value);
		#endregion
		#region Seed
		/// <summary>
		/// Seed crosses as an unsigned 32-bit value, matching the uint property.
		/// </summary>
		[DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLGaussGen_o_TSLGaussGen_o_GetProperty_o_Seed", SetLastError = true)]
		public static extern uint SLGaussGen_o_TSLGaussGen_o_GetProperty_o_Seed(System.IntPtr _Instance);

		[DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLGaussGen_o_TSLGaussGen_o_SetProperty_o_Seed", SetLastError = true)]
		public static extern void SLGaussGen_o_TSLGaussGen_o_SetProperty_o_Seed(System.IntPtr _Instance, uint _Value);
		#endregion
		#endregion
		#endregion
	}
}
