/*
 * Declares the native getter and setter functions for a pattern item's Sample, Min and Max
 * doubles, each taking the item's native instance pointer first. The managed PatternItem calls the
 * setters only when it has no temporary storage, and the getters only when its handle is non-zero
 * and nothing is stored.
 */
using System;
using System.Runtime.InteropServices;

namespace Ixvotix.SignalLab.LocalImports
{
	internal class PatternItem
	{
		[DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern double SLPatternDetector_o_TSLPatternItem_o_GetProperty_o_Sample( IntPtr _Instance);

		[DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern void SLPatternDetector_o_TSLPatternItem_o_SetProperty_o_Sample( IntPtr _Instance, double _Value);

		[DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern double SLPatternDetector_o_TSLPatternItem_o_GetProperty_o_Min( IntPtr _Instance);

		[DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern void SLPatternDetector_o_TSLPatternItem_o_SetProperty_o_Min( IntPtr _Instance, double _Value);

		[DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern double SLPatternDetector_o_TSLPatternItem_o_GetProperty_o_Max( IntPtr _Instance);

		[DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern void SLPatternDetector_o_TSLPatternItem_o_SetProperty_o_Max( IntPtr _Instance, double _Value);
	}
}
