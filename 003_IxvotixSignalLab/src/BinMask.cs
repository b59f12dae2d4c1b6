/*
 * Wraps a native integer list used as a bin mask. The public BinMask passes its Get_Own_Handle()
 * pointer and the caller's arguments to P/Invoke stubs for element access, Count, Clear, Add and
 * BeginUpdate/EndUpdate, and keeps no copy of the values itself. Both classes are named BinMask,
 * so the public class reaches the stubs as LocalImports.BinMask. A static constructor registers
 * the native class name against this managed type before first use.
 */
using System;
using System.ComponentModel;
using Vcl;

namespace Ixvotix.SignalLab.LocalImports
{
	/// <summary>
	/// Every stub takes the native instance pointer first, and SetLastError = true lets a caller
	/// read Marshal.GetLastWin32Error straight after a call.
	/// </summary>
	static class BinMask
	{
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError = true, EntryPoint = "SLNoiseStats_o_TSLBinMask_o_GetProperty_o_Values")]
		internal static extern System.Int32 SLNoiseStats_o_TSLBinMask_o_GetProperty_o_Values( IntPtr _Instance, System.Int32 Index );
		
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError = true, EntryPoint = "SLNoiseStats_o_TSLBinMask_o_SetProperty_o_Values")]
		internal static extern void SLNoiseStats_o_TSLBinMask_o_SetProperty_o_Values( IntPtr _Instance, System.Int32 Index, System.Int32 _Value );
		
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError = true, EntryPoint = "SLNoiseStats_o_TSLBinMask_o_GetProperty_o_Count")]
		internal static extern System.Int32 SLNoiseStats_o_TSLBinMask_o_GetProperty_o_Count( IntPtr _Instance );

		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError = true, EntryPoint = "SLNoiseStats_o_TSLBinMask_o_Method_o_Clear")]
		internal static extern void SLNoiseStats_o_TSLBinMask_o_Method_o_Clear( IntPtr _Instance );

		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError = true, EntryPoint = "SLNoiseStats_o_TSLBinMask_o_Method_o_Add_o_Integer")]
		internal static extern void SLNoiseStats_o_TSLBinMask_o_Method_o_Add_o_Integer( IntPtr _Instance, System.Int32 AValue );

		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError = true, EntryPoint = "SLNoiseStats_o_TSLBinMask_o_Method_o_BeginUpdate")]
		internal static extern void SLNoiseStats_o_TSLBinMask_o_Method_o_BeginUpdate( IntPtr _Instance );

		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError = true, EntryPoint = "SLNoiseStats_o_TSLBinMask_o_Method_o_EndUpdate")]
		internal static extern void SLNoiseStats_o_TSLBinMask_o_Method_o_EndUpdate( IntPtr _Instance );
	}
}

namespace Ixvotix.SignalLab
{
	[ToolboxItem( false )]
	[Description("Array of Count integers holding the values of bins to be masked from statistic calculations.")]
	public class BinMask : DisabledPersistent
	{
	    /// <summary>
	    /// Runs once, before the type is first used, and passes the native class name and this
	    /// type's full name to TGlobalMap.RegisterVclName.
	    /// </summary>
	    static BinMask()
	    {
	        TGlobalMap.RegisterVclName("TSLBinMask", "Ixvotix.SignalLab.BinMask");
	    }
		
		/// <summary>
		/// The empty body is enough, because calling any static method runs the static constructor
		/// first; new hides the inherited method of the same name.
		/// </summary>
		public static new void ____ForceInit____() {} // This should force the type static ctor

		[Description("The values of the BinMask.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.Int32 get_Values( System.Int32 Index )
		{
			// Index is forwarded as is, with no check against Count on the managed side.
			return LocalImports.BinMask.SLNoiseStats_o_TSLBinMask_o_GetProperty_o_Values( Get_Own_Handle(), Index );
		}
		
		public void set_Values( System.Int32 Index, System.Int32 value )
		{
			// Writes one element through the native setter; like the getter, it passes Index on
			// unchecked.
			LocalImports.BinMask.SLNoiseStats_o_TSLBinMask_o_SetProperty_o_Values( Get_Own_Handle(), Index, value );
		}
		
		[Description("Returns the count of BinMasks.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.Int32 Count
		{
			get
			{
				// Not cached: every read makes a native call, so a loop testing i < Count calls
				// native code once per test.
				return LocalImports.BinMask.SLNoiseStats_o_TSLBinMask_o_GetProperty_o_Count( Get_Own_Handle() );
			}
		}

		/// <summary>
		/// Visible serialization with a null DefaultValue lets the designer write this binary data
		/// whenever it is non-null; the setter goes through __VCL_SetBinaryDataProperty, not the
		/// base setter.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue((string)null)]
		public override Vcl.VclBinaryData InternalData
		{
			get
			{
				return base.InternalData;
			}
			set
			{
				__VCL_SetBinaryDataProperty( value );
			}
		}

		public void Clear()
		{
			LocalImports.BinMask.SLNoiseStats_o_TSLBinMask_o_Method_o_Clear( Get_Own_Handle() );

		}

		public void Add( System.Int32 AValue )
		{
			// Appends AValue; duplicates are not filtered on the managed side.
			LocalImports.BinMask.SLNoiseStats_o_TSLBinMask_o_Method_o_Add_o_Integer( Get_Own_Handle(), AValue );

		}

		public void BeginUpdate()
		{
			// Only forwards to native code; the managed object keeps no nesting count, so matching
			// each call with EndUpdate is up to the caller.
			LocalImports.BinMask.SLNoiseStats_o_TSLBinMask_o_Method_o_BeginUpdate( Get_Own_Handle() );

		}

		public void EndUpdate()
		{
			LocalImports.BinMask.SLNoiseStats_o_TSLBinMask_o_Method_o_EndUpdate( Get_Own_Handle() );

		}

		

		#region Constructors
		/// <summary>
		/// Every overload passes its arguments unchanged to DisabledPersistent and does no work of
		/// its own.
		/// </summary>
		public BinMask() : base() {}
		public BinMask( IVclContainer container ) : base( container ) {}
		public BinMask( IVclContainer container, string property_name ) : base( container, property_name ) {}
		public BinMask( IVclContainer container, string property_name, BinMask other ) : base( container, property_name, other ) {}

		public BinMask( IVclContainer container, IntPtr handle ) : base(  container, handle ){}
		public BinMask( IVclContainer container, IntPtr handle, BinMask other ) : base( container, handle, other ){}

		public BinMask( IntPtr handle ) : base(  handle ){}
		#endregion
	}
}
