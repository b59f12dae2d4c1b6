/*
 * Declares the native entry points behind a noise-statistics component. These are paired getters
 * and setters for the bin mask, normalization, data range, window threshold, harmonic count and
 * bin widths, synchronization type and per-bin masking. Every function takes the native instance
 * pointer first, and the enum types from the BasicLab and SignalLab namespaces cross the boundary
 * as their underlying integer values. Two nested handler classes bind managed event dispatch to
 * native callback slots. Each overrides RegisterDelegate to call the native setter and
 * ClearDelegate to call the matching native clear function.
 */
using System;
using System.Runtime.InteropServices;

using Ixvotix.BasicLab;
using Ixvotix.SignalLab;

namespace Ixvotix.SignalLab.LocalImports
{
	internal class NoiseStats
	{
		/// <summary>
		/// The bin mask travels as a raw pointer, so the getter returns a native object handle and
		/// the setter expects one rather than a managed value.
		/// </summary>
		[DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern IntPtr SLNoiseStats_o_TSLNoiseStats_o_GetProperty_o_BinMask(IntPtr _Instance);

		[DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern void SLNoiseStats_o_TSLNoiseStats_o_SetProperty_o_BinMask(IntPtr _Instance, IntPtr _Value);

		/// <summary>
		/// Normalization is passed by enum value; an out-of-range cast value would reach native
		/// code unchecked, because nothing here validates it.
		/// </summary>
		[DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern FourierNormalization SLNoiseStats_o_TSLNoiseStats_o_GetProperty_o_Normalization(IntPtr _Instance);

		[DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern void SLNoiseStats_o_TSLNoiseStats_o_SetProperty_o_Normalization(IntPtr _Instance, FourierNormalization _Value);

		/// <summary>
		/// MinDataVal and MaxDataVal are independent doubles, and nothing in these declarations
		/// keeps one below the other.
		/// </summary>
		[DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern double SLNoiseStats_o_TSLNoiseStats_o_GetProperty_o_MinDataVal(IntPtr _Instance);

		[DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern void SLNoiseStats_o_TSLNoiseStats_o_SetProperty_o_MinDataVal(IntPtr _Instance, double _Value);

		[DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern double SLNoiseStats_o_TSLNoiseStats_o_GetProperty_o_MaxDataVal(IntPtr _Instance);

		[DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern void SLNoiseStats_o_TSLNoiseStats_o_SetProperty_o_MaxDataVal(IntPtr _Instance, double _Value);

		[DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern double SLNoiseStats_o_TSLNoiseStats_o_GetProperty_o_WindowThreshold(IntPtr _Instance);

		[DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern void SLNoiseStats_o_TSLNoiseStats_o_SetProperty_o_WindowThreshold(IntPtr _Instance, double _Value);

		/// <summary>
		/// The harmonic count and both bin widths are unsigned 32-bit values. A negative int needs
		/// an explicit cast to reach them and would wrap to a large value, for example -1 becoming
		/// 4294967295.
		/// </summary>
		[DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern uint SLNoiseStats_o_TSLNoiseStats_o_GetProperty_o_NumHarmonics(IntPtr _Instance);

		[DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern void SLNoiseStats_o_TSLNoiseStats_o_SetProperty_o_NumHarmonics(IntPtr _Instance, uint _Value);

		[DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern uint SLNoiseStats_o_TSLNoiseStats_o_GetProperty_o_DCBinWidth(IntPtr _Instance);

		[DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern void SLNoiseStats_o_TSLNoiseStats_o_SetProperty_o_DCBinWidth(IntPtr _Instance, uint _Value);

		[DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern uint SLNoiseStats_o_TSLNoiseStats_o_GetProperty_o_HarmonicBinWidth(IntPtr _Instance);

		[DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern void SLNoiseStats_o_TSLNoiseStats_o_SetProperty_o_HarmonicBinWidth(IntPtr _Instance, uint _Value);

		/// <summary>
		/// The synchronization type is marshalled by enum value in both directions, like
		/// Normalization.
		/// </summary>
		[DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern SynchronizeType SLNoiseStats_o_TSLNoiseStats_o_GetProperty_o_SynchronizeType(IntPtr _Instance);

		[DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern void SLNoiseStats_o_TSLNoiseStats_o_SetProperty_o_SynchronizeType(IntPtr _Instance, SynchronizeType _Value);

		/// <summary>
		/// Masked takes an extra UInt32 argument after the instance. The bool return value and
		/// parameter use default bool marshalling, which is a 4-byte Win32 BOOL.
		/// </summary>
		[DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern bool SLNoiseStats_o_TSLNoiseStats_o_GetProperty_o_Masked(IntPtr _Instance, UInt32 X);

		[DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern void SLNoiseStats_o_TSLNoiseStats_o_SetProperty_o_Masked(IntPtr _Instance, UInt32 X, bool _Value);

		/// <summary>
		/// Connects the bin-mask-opportunity handler base to its native callback slot; the base
		/// decides when these overrides run.
		/// </summary>
		internal class __t_VCL_OnBinMaskOpportunity : Ixvotix.SignalLab._TSLBinMaskOpportunityEvent_EventHandler_
		{

			/// <summary>
			/// Receives the static callback and the instance pointer that native code passes back
			/// on each call. RegisterDelegate discards the IntPtr result.
			/// </summary>
			[DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
			private static extern IntPtr SLNoiseStats_o_TSLNoiseStats_o_SetProperty_o_OnBinMaskOpportunity(IntPtr _Instance, Ixvotix.SignalLab._TSLBinMaskOpportunityEvent_EventHandler_.CallbackDelegateType CallbackFunc, IntPtr CallbackInstance);

			[DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
			private static extern void SLNoiseStats_o_TSLNoiseStats_o_ClearProperty_o_OnBinMaskOpportunity(IntPtr _Instance);

			public __t_VCL_OnBinMaskOpportunity(Object aOwner) : base(aOwner) { }

			protected override void RegisterDelegate(IntPtr aVCLHandle, Ixvotix.SignalLab._TSLBinMaskOpportunityEvent_EventHandler_.CallbackDelegateType aDelegate, IntPtr aInstance)
			{
				SLNoiseStats_o_TSLNoiseStats_o_SetProperty_o_OnBinMaskOpportunity(aVCLHandle, aDelegate, aInstance);
			}

			/// <summary>
			/// Clears the native slot for this handle, so no further bin-mask callbacks reach the
			/// managed handler.
			/// </summary>
			protected override void ClearDelegate(IntPtr aVCLHandle)
			{
				SLNoiseStats_o_TSLNoiseStats_o_ClearProperty_o_OnBinMaskOpportunity(aVCLHandle);
			}
		}

		/// <summary>
		/// The same binding for the stats-available notification, using the notify-event handler
		/// base and its own callback signature.
		/// </summary>
		internal class __t_VCL_OnStatsAvailable : Ixvotix.SignalLab._TSLNoiseStatsNotifyEvent_EventHandler_
		{

			[DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
			private static extern IntPtr SLNoiseStats_o_TSLNoiseStats_o_SetProperty_o_OnStatsAvailable(IntPtr _Instance, Ixvotix.SignalLab._TSLNoiseStatsNotifyEvent_EventHandler_.CallbackDelegateType CallbackFunc, IntPtr CallbackInstance);

			[DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
			private static extern void SLNoiseStats_o_TSLNoiseStats_o_ClearProperty_o_OnStatsAvailable(IntPtr _Instance);

			public __t_VCL_OnStatsAvailable(Object aOwner) : base(aOwner) { }

			/// <summary>
			/// Forwards to the native OnStatsAvailable setter with the delegate kept alive by the
			/// base class field.
			/// </summary>
			protected override void RegisterDelegate(IntPtr aVCLHandle, Ixvotix.SignalLab._TSLNoiseStatsNotifyEvent_EventHandler_.CallbackDelegateType aDelegate, IntPtr aInstance)
			{
				SLNoiseStats_o_TSLNoiseStats_o_SetProperty_o_OnStatsAvailable(aVCLHandle, aDelegate, aInstance);
			}

			protected override void ClearDelegate(IntPtr aVCLHandle)
			{
				SLNoiseStats_o_TSLNoiseStats_o_ClearProperty_o_OnStatsAvailable(aVCLHandle);
			}
		}

	}
}
