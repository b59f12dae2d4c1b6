/*
 * Exposes a native noise-statistics result: the harmonic bin data it inherits from
 * HarmonicBinResults, plus per-harmonic amplitudes and a set of noise, distortion and range
 * figures. LocalImports.NoiseStatResults declares one read-only native getter per value. Each
 * public property passes Get_Own_Handle() to its getter on every read, so nothing is kept in
 * managed memory. The notify-event dispatcher wraps the raw pointer it receives in a new instance
 * for each callback.
 */
using System;
using System.ComponentModel;
using Vcl;

namespace Ixvotix.SignalLab.LocalImports
{
	/// <summary>
	/// Every getter except Harmonic takes only the instance pointer; SFDRBin returns UInt32 and all
	/// the others return double.
	/// </summary>
	static class NoiseStatResults
	{
		/// <summary>
		/// SetLastError = true lets a caller read Marshal.GetLastWin32Error straight after any of
		/// these calls.
		/// </summary>
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError = true, EntryPoint = "SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_Harmonic")]
		internal static extern System.Double SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_Harmonic( IntPtr _Instance, UInt32 I );

		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError = true, EntryPoint = "SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_DataMean")]
		internal static extern System.Double SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_DataMean( IntPtr _Instance );

		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError = true, EntryPoint = "SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_DCDataOffset")]
		internal static extern System.Double SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_DCDataOffset( IntPtr _Instance );

		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError = true, EntryPoint = "SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_AvgNoise")]
		internal static extern System.Double SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_AvgNoise( IntPtr _Instance );

		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError = true, EntryPoint = "SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_IntNoiseFloor")]
		internal static extern System.Double SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_IntNoiseFloor( IntPtr _Instance );

		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError = true, EntryPoint = "SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_ENOB")]
		internal static extern System.Double SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_ENOB( IntPtr _Instance );

		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError = true, EntryPoint = "SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_SINAD")]
		internal static extern System.Double SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_SINAD( IntPtr _Instance );

		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError = true, EntryPoint = "SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_THD")]
		internal static extern System.Double SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_THD( IntPtr _Instance );

		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError = true, EntryPoint = "SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_SNR")]
		internal static extern System.Double SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_SNR( IntPtr _Instance );

		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError = true, EntryPoint = "SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_SFDRBin")]
		internal static extern UInt32 SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_SFDRBin( IntPtr _Instance );

		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError = true, EntryPoint = "SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_SFDR")]
		internal static extern System.Double SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_SFDR( IntPtr _Instance );

		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError = true, EntryPoint = "SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_Fundamental")]
		internal static extern System.Double SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_Fundamental( IntPtr _Instance );
	}
}

namespace Ixvotix.SignalLab
{
	[ToolboxItem( false )]
	[Description("Supplied as a parameter class in the OnBinMaskOpportunity event.")]
	public class NoiseStatResults : HarmonicBinResults
	{
	    /// <summary>
	    /// Runs once, before first use, and passes the native class name and this type's full name
	    /// to TGlobalMap.RegisterVclName; HarmonicBinResults registers its own name in its own
	    /// static constructor.
	    /// </summary>
	    static NoiseStatResults()
	    {
	        TGlobalMap.RegisterVclName("TSLNoiseStatResults", "Ixvotix.SignalLab.NoiseStatResults");
	    }
		
		/// <summary>
		/// The empty body is enough, because calling any static method runs the static constructor
		/// first; new hides the HarmonicBinResults version.
		/// </summary>
		public static new void ____ForceInit____() {} // This should force the type static ctor

		[Description("Returns the amplitude of the “I+1”th harmonic of the fundamental (dBFS).")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.Double get_Harmonic( System.UInt32 I )
		{
			return LocalImports.NoiseStatResults.SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_Harmonic( Get_Own_Handle(), I );
		}
		
		[Description("Returns the arithmetic mean of the incoming data.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.Double DataMean
		{
			get
			{
				// DataMean and DCDataOffset come from two separate native calls, and the managed
				// side derives neither one from the other.
				return LocalImports.NoiseStatResults.SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_DataMean( Get_Own_Handle() );
			}
		}
		
		[Description("Returns the offset of the incoming data.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.Double DCDataOffset
		{
			get
			{
				return LocalImports.NoiseStatResults.SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_DCDataOffset( Get_Own_Handle() );
			}
		}
		
		[Description("Returns the average noise in the spectrum (dBFS).")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.Double AvgNoise
		{
			get
			{
				// Every read crosses into native code. Reading several figures in a row makes one
				// call each, and nothing here keeps them consistent if the native object changes
				// between reads.
				return LocalImports.NoiseStatResults.SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_AvgNoise( Get_Own_Handle() );
			}
		}
		
		[Description("Returns the amplitude of the Integrated Noise Floor is equivalent to Fundamental – SNR, dBFS.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.Double IntNoiseFloor
		{
			get
			{
				// Read directly from native code; the Description relates it to Fundamental and
				// SNR, but no arithmetic on those two values is done here.
				return LocalImports.NoiseStatResults.SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_IntNoiseFloor( Get_Own_Handle() );
			}
		}
		
		[Description("Returns the Effective Number of Bits (ENOB).")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.Double ENOB
		{
			get
			{
				// Returned as a double, so fractional bit counts pass through without truncation.
				return LocalImports.NoiseStatResults.SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_ENOB( Get_Own_Handle() );
			}
		}
		
		[Description("Returns the Signal-to-Noise-and-Distortion ratio.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.Double SINAD
		{
			get
			{
				// SINAD, THD and SNR each have their own native getter; none of them is computed
				// from the others on the managed side.
				return LocalImports.NoiseStatResults.SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_SINAD( Get_Own_Handle() );
			}
		}
		
		[Description("Returns the Total Harmonic Distortion.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.Double THD
		{
			get
			{
				return LocalImports.NoiseStatResults.SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_THD( Get_Own_Handle() );
			}
		}
		
		[Description("Returns the Signal-to-Noise ratio.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.Double SNR
		{
			get
			{
				return LocalImports.NoiseStatResults.SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_SNR( Get_Own_Handle() );
			}
		}
		
		[Description("Returns the bin where SFDR was located.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.UInt32 SFDRBin
		{
			get
			{
				// An unsigned bin index like FundBin in the base, so it can be compared with
				// FundBin or get_HarmonicBin values without a cast.
				return LocalImports.NoiseStatResults.SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_SFDRBin( Get_Own_Handle() );
			}
		}
		
		[Description("Returns the Spurious Free Dynamic Range.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.Double SFDR
		{
			get
			{
				// Fetched separately from SFDRBin, so the level and its bin position take two
				// native reads.
				return LocalImports.NoiseStatResults.SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_SFDR( Get_Own_Handle() );
			}
		}
		
		[Description("Returns the amplitude of the fundamental frequency (dBFS).")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.Double Fundamental
		{
			get
			{
				// Gives the amplitude only; the bin position comes from the inherited FundBin and
				// FundBinFractional.
				return LocalImports.NoiseStatResults.SLNoiseStats_o_TSLNoiseStatResults_o_GetProperty_o_Fundamental( Get_Own_Handle() );
			}
		}

		

		#region Constructors
		/// <summary>
		/// Each overload forwards unchanged to HarmonicBinResults; the notify dispatcher calls the
		/// IntPtr-only overload with the raw result pointer.
		/// </summary>
		public NoiseStatResults() : base() {}
		public NoiseStatResults( IVclContainer container ) : base( container ) {}
		public NoiseStatResults( IVclContainer container, string property_name ) : base( container, property_name ) {}
		public NoiseStatResults( IVclContainer container, string property_name, NoiseStatResults other ) : base( container, property_name, other ) {}

		public NoiseStatResults( IVclContainer container, IntPtr handle ) : base(  container, handle ){}
		public NoiseStatResults( IVclContainer container, IntPtr handle, NoiseStatResults other ) : base( container, handle, other ){}

		public NoiseStatResults( IntPtr handle ) : base(  handle ){}
		#endregion
	}
}
