/*
 * Exposes a native result object that reports where the fundamental and its harmonics fall among
 * FFT output bins. LocalImports.HarmonicBinResults declares four read-only entry points, and the
 * public class passes its native handle to one of them on each read, caching nothing. The bin-mask
 * event dispatcher builds an instance around a raw pointer for each callback, and NoiseStatResults
 * extends this class with level and ratio readings.
 */
using System;
using System.ComponentModel;
using Vcl;

namespace Ixvotix.SignalLab.LocalImports
{
	/// <summary>
	/// Bin indexes cross the boundary as UInt32, while NumHarmonics is Int32.
	/// </summary>
	static class HarmonicBinResults
	{
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError = true, EntryPoint = "SLNoiseStats_o_TSLHarmonicBinResults_o_GetProperty_o_NumHarmonics")]
		internal static extern System.Int32 SLNoiseStats_o_TSLHarmonicBinResults_o_GetProperty_o_NumHarmonics( IntPtr _Instance );

		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError = true, EntryPoint = "SLNoiseStats_o_TSLHarmonicBinResults_o_GetProperty_o_HarmonicBin")]
		internal static extern UInt32 SLNoiseStats_o_TSLHarmonicBinResults_o_GetProperty_o_HarmonicBin( IntPtr _Instance, UInt32 I );

		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError = true, EntryPoint = "SLNoiseStats_o_TSLHarmonicBinResults_o_GetProperty_o_FundBinFractional")]
		internal static extern System.Double SLNoiseStats_o_TSLHarmonicBinResults_o_GetProperty_o_FundBinFractional( IntPtr _Instance );

		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError = true, EntryPoint = "SLNoiseStats_o_TSLHarmonicBinResults_o_GetProperty_o_FundBin")]
		internal static extern UInt32 SLNoiseStats_o_TSLHarmonicBinResults_o_GetProperty_o_FundBin( IntPtr _Instance );
	}
}

namespace Ixvotix.SignalLab
{
	[ToolboxItem( false )]
	[Description("Supplied as a parameter in the OnBinMaskOpportunity event.")]
	public class HarmonicBinResults : VclProperty
	{
	    /// <summary>
	    /// Runs once, before first use, and passes the native class name and this type's full name
	    /// to TGlobalMap.RegisterVclName.
	    /// </summary>
	    static HarmonicBinResults()
	    {
	        TGlobalMap.RegisterVclName("TSLHarmonicBinResults", "Ixvotix.SignalLab.HarmonicBinResults");
	    }
		
		public static new void ____ForceInit____() {} // This should force the type static ctor

		[Description("Returns the size of the array of located harmonics. (To set the value of harmonics to be located, use property SLNoiseStats.NumHarmonics.)")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.Int32 NumHarmonics
		{
			get
			{
				// Int32 here while get_HarmonicBin takes UInt32, so a loop needs a cast, e.g. for
				// (uint i = 0; i < (uint)r.NumHarmonics; i++).
				return LocalImports.HarmonicBinResults.SLNoiseStats_o_TSLHarmonicBinResults_o_GetProperty_o_NumHarmonics( Get_Own_Handle() );
			}
		}
		
		[Description("Returns the bin location in the FFT ouput of the “I+1”th harmonic of the fundamental frequency.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.UInt32 get_HarmonicBin( System.UInt32 I )
		{
			return LocalImports.HarmonicBinResults.SLNoiseStats_o_TSLHarmonicBinResults_o_GetProperty_o_HarmonicBin( Get_Own_Handle(), I );
		}

		[Description("Returns the (floating point) bin location in the FFT output of the fundamental frequency.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.Double FundBinFractional
		{
			get
			{
				// The fractional bin position is returned as a double from its own native call.
				return LocalImports.HarmonicBinResults.SLNoiseStats_o_TSLHarmonicBinResults_o_GetProperty_o_FundBinFractional( Get_Own_Handle() );
			}
		}
		
		[Description("Returns the (unsigned integer) bin location in the FFT output of the fundamental frequency.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.UInt32 FundBin
		{
			get
			{
				// A separate native call: nothing on the managed side rounds FundBinFractional, so
				// any link between the two values is set in native code.
				return LocalImports.HarmonicBinResults.SLNoiseStats_o_TSLHarmonicBinResults_o_GetProperty_o_FundBin( Get_Own_Handle() );
			}
		}

		

		#region Constructors
		/// <summary>
		/// Each overload forwards unchanged to VclProperty; the bin-mask dispatcher uses the
		/// IntPtr-only overload.
		/// </summary>
		public HarmonicBinResults() : base() {}
		public HarmonicBinResults( IVclContainer container ) : base( container ) {}
		public HarmonicBinResults( IVclContainer container, string property_name ) : base( container, property_name ) {}
		public HarmonicBinResults( IVclContainer container, string property_name, HarmonicBinResults other ) : base( container, property_name, other ) {}

		public HarmonicBinResults( IVclContainer container, IntPtr handle ) : base(  container, handle ){}
		public HarmonicBinResults( IVclContainer container, IntPtr handle, HarmonicBinResults other ) : base( container, handle, other ){}

		public HarmonicBinResults( IntPtr handle ) : base(  handle ){}
		#endregion
	}
}
