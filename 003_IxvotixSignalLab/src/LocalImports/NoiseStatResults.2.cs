using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Ixvotix.SignalLab.LocalImports
{
	/// <summary>
	/// Read-only P/Invoke accessors for one noise-analysis result object; every entry point takes
	/// the native instance handle as its first argument, so that handle must stay alive for each
	/// call.
	/// </summary>
	internal class NoiseStatResults
	{
		[DllImport("VSSignalLabPkg260.bpl", EntryPoint = "SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_Harmonic", SetLastError = true)]
		public static extern double SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_Harmonic(IntPtr _Instance, uint I);

		[DllImport("VSSignalLabPkg260.bpl", EntryPoint = "SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_DataMean", SetLastError = true)]
		public static extern double SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_DataMean(IntPtr _Instance);

		[DllImport("VSSignalLabPkg260.bpl", EntryPoint = "SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_DCDataOffset", SetLastError = true)]
		public static extern double SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_DCDataOffset(IntPtr _Instance);

		[DllImport("VSSignalLabPkg260.bpl", EntryPoint = "SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_AvgNoise", SetLastError = true)]
		public static extern double SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_AvgNoise(IntPtr _Instance);

		[DllImport("VSSignalLabPkg260.bpl", EntryPoint = "SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_IntNoiseFloor", SetLastError = true)]
		public static extern double SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_IntNoiseFloor(IntPtr _Instance);

		[DllImport("VSSignalLabPkg260.bpl", EntryPoint = "SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_ENOB", SetLastError = true)]
		public static extern double SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_ENOB(IntPtr _Instance);

		[DllImport("VSSignalLabPkg260.bpl", EntryPoint = "SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_SINAD", SetLastError = true)]
		public static extern double SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_SINAD(IntPtr _Instance);

		[DllImport("VSSignalLabPkg260.bpl", EntryPoint = "SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_THD", SetLastError = true)]
		public static extern double SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_THD(IntPtr _Instance);

		[DllImport("VSSignalLabPkg260.bpl", EntryPoint = "SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_SNR", SetLastError = true)]
		public static extern double SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_SNR(IntPtr _Instance);

		/// <summary>
		/// Unlike the others this returns a uint, because it is the bin position of the
		/// spurious-free dynamic range rather than a level.
		/// </summary>
		[DllImport("VSSignalLabPkg260.bpl", EntryPoint = "SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_SFDRBin", SetLastError = true)]
		public static extern uint SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_SFDRBin(IntPtr _Instance);

		[DllImport("VSSignalLabPkg260.bpl", EntryPoint = "SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_SFDR", SetLastError = true)]
		public static extern double SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_SFDR(IntPtr _Instance);

		[DllImport("VSSignalLabPkg260.bpl", EntryPoint = "SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_Fundamental", SetLastError = true)]
		public static extern double SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_Fundamental(IntPtr _Instance);
	}
}
