/*
 * Wraps a native signal generator instance, reached through the handle from Get_Own_Handle, as a
 * component exposing signal type, phase, amplitude, frequency, offset and asymmetry. Each setter
 * writes into a private temporary storage object whenever one exists, creating it first when there
 * is no handle; otherwise it calls the imported native setter. Each getter prefers an assigned
 * stored value, then the coded default when there is no handle, then the native getter.
 * VCL_PopulateStorage snapshots current values into that storage, and VCL_PopulateFromStorage
 * replays the assigned ones onto the native instance and clears it. SignalType is also packed
 * ahead of the base class's entries in the int array built by GetEnumsData and read back by
 * SetEnumsData.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using Vcl;

namespace Ixvotix.SignalLab
{
[Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
[Description("Generates Tone(Sine Wave), Triangle, Rectangle, Ramp or DC signal.")]
[System.Drawing.ToolboxBitmap( typeof(LPResFinder), "Ixvotix.SignalLab.SignalGen.bmp" )]
[ToolboxItem(true)]
[TypeConverter(typeof(VCLCopmonentConverter))]
public class SignalGen : Ixvotix.BasicLab.CommonRealGen
{
	/// <summary>
	/// Invoking any static member runs the static constructor first if it has not run yet, so
	/// calling this empty method guarantees the name registration below has happened.
	/// </summary>
	public static void ____ForceInit____()
	{
	}
	static SignalGen()
	{
		// Runs once and links the native class name to this type's full name in TGlobalMap.
		TGlobalMap.RegisterVclName("TSLSignalGen", "Ixvotix.SignalLab.SignalGen");
	}

	/// <summary>
	/// Null while values flow straight to the native instance; non-null while pending values are
	/// held, either because no handle existed when a property was set or because
	/// VCL_PopulateStorage created it.
	/// </summary>
	private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

	/// <summary>
	/// True exactly while pending values are held in the temporary storage.
	/// </summary>
	public override bool Get_Has_Storage()
	{
		return __VCL_TMP_Storage__ != null;
	}

	public override void VCL_PopulateStorage( bool InvalidateHandle )
	{
		// An existing storage is kept as it is, so values already pending are not overwritten by a
		// second call.
		if( __VCL_TMP_Storage__ == null )
		{
			__T_VCL_TMP_STORAGE__ TmpStorage = new __T_VCL_TMP_STORAGE__();
			// With no handle the new storage stays empty, so later reads fall back to the coded
			// defaults.
			if( Get_Own_Handle() != IntPtr.Zero )
			{
				// These reads go through the property getters and, with a handle present, return
				// the native instance's current values.
				TmpStorage.SignalType.Set( SignalType );
				TmpStorage.Phase.Set( Phase );
				TmpStorage.Amplitude.Set( Amplitude );
				TmpStorage.Frequency.Set( Frequency );
				TmpStorage.Offset.Set( Offset );
				TmpStorage.Asymmetry.Set( Asymmetry );
			}

			__VCL_TMP_Storage__ = TmpStorage;
		}

		base.VCL_PopulateStorage( InvalidateHandle );
	}

	public override void VCL_PopulateFromStorage()
	{
		// Does nothing of its own unless both a handle and pending storage exist; the base version
		// is called in every case.
		IntPtr handle = Get_Own_Handle();
		if( handle != IntPtr.Zero )
		if ( __VCL_TMP_Storage__ != null ) 
		{
			__T_VCL_TMP_STORAGE__ TmpStorage = __VCL_TMP_Storage__;
			// The field is cleared before replaying so that each setter below takes its native
			// path instead of writing back into the storage it is being read from.
			__VCL_TMP_Storage__ = null;

			// Only assigned slots are replayed; a property never set while storage existed keeps
			// whatever value the native instance already has.
			if( TmpStorage.SignalType.IsAssigned() )
				SignalType = TmpStorage.SignalType.Get();
			if( TmpStorage.Phase.IsAssigned() )
				Phase = TmpStorage.Phase.Get();
			if( TmpStorage.Amplitude.IsAssigned() )
				Amplitude = TmpStorage.Amplitude.Get();
			if( TmpStorage.Frequency.IsAssigned() )
				Frequency = TmpStorage.Frequency.Get();
			if( TmpStorage.Offset.IsAssigned() )
				Offset = TmpStorage.Offset.Get();
			if( TmpStorage.Asymmetry.IsAssigned() )
				Asymmetry = TmpStorage.Asymmetry.Get();

		}
		base.VCL_PopulateFromStorage();
	}

	/// <summary>
	/// Unlike the double properties, SignalType is hidden from designer serialization, while
	/// GetEnumsData puts its value first in the enum array.
	/// </summary>
	[DefaultValue( Ixvotix.SignalLab.SignalType.Tone )]
	[Browsable(true)]
	[Description( "The signal type - DC, Tone, Triangle, ChainSaw, Square or Jaehne." )]
	[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	[Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof( UITypeEditor ) )]
	public virtual Ixvotix.SignalLab.SignalType SignalType
	{
		get
		{
			return __VCL_Getter_SignalType(Ixvotix.SignalLab.SignalType.Tone);
		}
		set
		{
			// With no handle the storage is created on demand so the value is kept; once any
			// storage exists it takes the value even if a handle is present, for example between
			// VCL_PopulateStorage and VCL_PopulateFromStorage.
			if(( Get_Own_Handle() == IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ))
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			if( __VCL_TMP_Storage__ != null ) 
			{
				__VCL_TMP_Storage__.SignalType.Set( value ); 
				return;
			}

			// Reached only with a handle and no storage.
			Ixvotix.SignalLab.LocalImports.SignalGen.SLSignalGen_o_TSLSignalGen_o_SetProperty_o_SignalType(Get_Own_Handle(), value);
		}
	}

	/// <summary>
	/// Lookup order is an assigned stored value, then the given default when there is no handle,
	/// then the native getter. For example, an instance with no handle and nothing set returns
	/// Tone, while one with a handle and storage present but SignalType unassigned returns the
	/// native value.
	/// </summary>
	protected Ixvotix.SignalLab.SignalType __VCL_Getter_SignalType(Ixvotix.SignalLab.SignalType _default_value_)
	{
		if((__VCL_TMP_Storage__ != null) && (__VCL_TMP_Storage__.SignalType.IsAssigned()))
			return __VCL_TMP_Storage__.SignalType.Get();
		if (Get_Own_Handle() == IntPtr.Zero)
			return _default_value_;

		return Ixvotix.SignalLab.LocalImports.SignalGen.SLSignalGen_o_TSLSignalGen_o_GetProperty_o_SignalType(Get_Own_Handle());
	}

	/// <summary>
	/// Phase, Amplitude, Frequency, Offset and Asymmetry follow the same storage-or-native pattern;
	/// each getter passes a default matching its DefaultValue attribute, such as 20000 for
	/// Amplitude and 500 for Frequency.
	/// </summary>
	[DefaultValue( 0 )]
	[Browsable(true)]
	[Description( "The initial Phase of the generated periodic signal." )]
	[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
	[Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof( UITypeEditor ) )]
	public virtual double Phase
	{
		get
		{
			return __VCL_Getter_Phase(0d);
		}
		set
		{
			if(( Get_Own_Handle() == IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ))
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			if( __VCL_TMP_Storage__ != null ) 
			{
				__VCL_TMP_Storage__.Phase.Set( value ); 
				return;
			}

			Ixvotix.SignalLab.LocalImports.SignalGen.SLSignalGen_o_TSLSignalGen_o_SetProperty_o_Phase(Get_Own_Handle(), value);
		}
	}

	protected double __VCL_Getter_Phase(double _default_value_)
	{
		if((__VCL_TMP_Storage__ != null) && (__VCL_TMP_Storage__.Phase.IsAssigned()))
			return __VCL_TMP_Storage__.Phase.Get();
		if (Get_Own_Handle() == IntPtr.Zero)
			return _default_value_;

		return Ixvotix.SignalLab.LocalImports.SignalGen.SLSignalGen_o_TSLSignalGen_o_GetProperty_o_Phase(Get_Own_Handle());
	}

	[DefaultValue( 20000 )]
	[Browsable(true)]
	[Description( "The Amplitude of the generated signal." )]
	[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
	[Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof( UITypeEditor ) )]
	public virtual double Amplitude
	{
		get
		{
			return __VCL_Getter_Amplitude(20000d);
		}
		set
		{
			if(( Get_Own_Handle() == IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ))
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			if( __VCL_TMP_Storage__ != null ) 
			{
				__VCL_TMP_Storage__.Amplitude.Set( value ); 
				return;
			}

			Ixvotix.SignalLab.LocalImports.SignalGen.SLSignalGen_o_TSLSignalGen_o_SetProperty_o_Amplitude(Get_Own_Handle(), value);
		}
	}

	protected double __VCL_Getter_Amplitude(double _default_value_)
	{
		if((__VCL_TMP_Storage__ != null) && (__VCL_TMP_Storage__.Amplitude.IsAssigned()))
			return __VCL_TMP_Storage__.Amplitude.Get();
		if (Get_Own_Handle() == IntPtr.Zero)
			return _default_value_;

		return Ixvotix.SignalLab.LocalImports.SignalGen.SLSignalGen_o_TSLSignalGen_o_GetProperty_o_Amplitude(Get_Own_Handle());
	}

	[DefaultValue( 500 )]
	[Browsable(true)]
	[Description( "The Frequency of the generated periodic signal." )]
	[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
	[Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof( UITypeEditor ) )]
	public virtual double Frequency
	{
		get
		{
			return __VCL_Getter_Frequency(500d);
		}
		set
		{
			if(( Get_Own_Handle() == IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ))
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			if( __VCL_TMP_Storage__ != null ) 
			{
				__VCL_TMP_Storage__.Frequency.Set( value ); 
				return;
			}

			Ixvotix.SignalLab.LocalImports.SignalGen.SLSignalGen_o_TSLSignalGen_o_SetProperty_o_Frequency(Get_Own_Handle(), value);
		}
	}

	protected double __VCL_Getter_Frequency(double _default_value_)
	{
		if((__VCL_TMP_Storage__ != null) && (__VCL_TMP_Storage__.Frequency.IsAssigned()))
			return __VCL_TMP_Storage__.Frequency.Get();
		if (Get_Own_Handle() == IntPtr.Zero)
			return _default_value_;

		return Ixvotix.SignalLab.LocalImports.SignalGen.SLSignalGen_o_TSLSignalGen_o_GetProperty_o_Frequency(Get_Own_Handle());
	}

	[DefaultValue( 0 )]
	[Browsable(true)]
	[Description( "The DC offset of the generated periodic signal." )]
	[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
	[Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof( UITypeEditor ) )]
	public virtual double Offset
	{
		get
		{
			return __VCL_Getter_Offset(0d);
		}
		set
		{
			if(( Get_Own_Handle() == IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ))
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			if( __VCL_TMP_Storage__ != null ) 
			{
				__VCL_TMP_Storage__.Offset.Set( value ); 
				return;
			}

			Ixvotix.SignalLab.LocalImports.SignalGen.SLSignalGen_o_TSLSignalGen_o_SetProperty_o_Offset(Get_Own_Handle(), value);
		}
	}

	protected double __VCL_Getter_Offset(double _default_value_)
	{
		if((__VCL_TMP_Storage__ != null) && (__VCL_TMP_Storage__.Offset.IsAssigned()))
			return __VCL_TMP_Storage__.Offset.Get();
		if (Get_Own_Handle() == IntPtr.Zero)
			return _default_value_;

		return Ixvotix.SignalLab.LocalImports.SignalGen.SLSignalGen_o_TSLSignalGen_o_GetProperty_o_Offset(Get_Own_Handle());
	}

	[DefaultValue( 0 )]
	[Browsable(true)]
	[Description( "The Amplitude of generated triangle signal." )]
	[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
	[Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof( UITypeEditor ) )]
	public virtual double Asymmetry
	{
		get
		{
			return __VCL_Getter_Asymmetry(0d);
		}
		set
		{
			if(( Get_Own_Handle() == IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ))
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			if( __VCL_TMP_Storage__ != null ) 
			{
				__VCL_TMP_Storage__.Asymmetry.Set( value ); 
				return;
			}

			Ixvotix.SignalLab.LocalImports.SignalGen.SLSignalGen_o_TSLSignalGen_o_SetProperty_o_Asymmetry(Get_Own_Handle(), value);
		}
	}

	protected double __VCL_Getter_Asymmetry(double _default_value_)
	{
		if((__VCL_TMP_Storage__ != null) && (__VCL_TMP_Storage__.Asymmetry.IsAssigned()))
			return __VCL_TMP_Storage__.Asymmetry.Get();
		if (Get_Own_Handle() == IntPtr.Zero)
			return _default_value_;

		return Ixvotix.SignalLab.LocalImports.SignalGen.SLSignalGen_o_TSLSignalGen_o_GetProperty_o_Asymmetry(Get_Own_Handle());
	}

	[Browsable(false)]
	[Description( "Returns the current phase of the signal generator" )]
	[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	public virtual double CurrentPhase
	{
		// Reads straight from the native instance with no storage or default fallback; having no
		// setter, it has no slot in the temporary storage.
		get
		{
			return Ixvotix.SignalLab.LocalImports.SignalGen.SLSignalGen_o_TSLSignalGen_o_GetProperty_o_CurrentPhase(Get_Own_Handle());
		}
	}
	[Browsable(false)]
	[DefaultValue( null )]
	[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
	public override VclBinaryData InternalData
	{
		get
		{
			return base.InternalData;
		}
		// Reads come from the base class, but writes go through __VCL_SetBinaryDataProperty rather
		// than a base setter.
		set
		{
			__VCL_SetBinaryDataProperty( value );
		}
	}

	/// <summary>
	/// Builds the enum array with this class's SignalType at index 0 and the base class's entries
	/// shifted one place after it. For example, a base array [3, 1] with SignalType stored as 2
	/// gives [2, 3, 1].
	/// </summary>
	public override int[]	GetEnumsData()
	{
		int[] parent = base.GetEnumsData();
		int len = 1;
		if( parent != null )
			len += parent.Length;

		int[] ret = new int[ len ];
		Boolean IsNull = true;
		ret[ 0 ] = (int)SignalType;
		if( (int)SignalType != 0 )
			IsNull = false;

		// With no base entries, a SignalType of 0 yields null instead of a one-element array; a
		// non-null base array is always returned whole, zeros included.
		if( parent == null )
		{
			if( IsNull )
				return null;
		}
		else
		{
			for( int i = 0; i < parent.Length; ++i )
				ret[ i + 1 ] = parent[ i ];
		}

		return ret;

	}
	/// <summary>
	/// Consumes entries in the same order GetEnumsData writes them: SignalType at start_index, then
	/// the rest from start_index + 1 handed to the base. An index past the end leaves SignalType
	/// and the base untouched.
	/// </summary>
	public override void SetEnumsData( int[] enums, int start_index )
	{
		if( start_index >= enums.Length )
			return;

		// Assigned through the property, so it lands in storage or on the native instance as the
		// setter decides.
		SignalType = (Ixvotix.SignalLab.SignalType)enums[ start_index ];

		base.SetEnumsData( enums, start_index + 1 );
	}
	public override void VCL_DestroyIntStorage()
	{
		// Discards pending values without replaying them onto the native instance.
		__VCL_TMP_Storage__ = null;
		base.VCL_DestroyIntStorage();
	}
	public override void MakeVCLInstance( bool FromAddRange)
	{
		// Acts only when m_InUpdate is 0; it reinitializes the native instance and, unless called
		// with FromAddRange, also throws away any pending storage.
		if( m_InUpdate == 0 )
		{
			_VCL_InitializeDefaults( false, false );
			if( !FromAddRange )
				VCL_DestroyIntStorage();
		}
	}
	/// <summary>
	/// The only public constructor passing true as the base's third argument; it initializes
	/// without touching the update counters.
	/// </summary>
	public SignalGen() :
		base( null, null, true)
	{
		_VCL_InitializeDefaults( false, false);
	}

	public SignalGen( IComponent root) :
		base( null, root, false)
	{
		// Raising m_InUpdate around initialization makes the (m_InUpdate==0) term in
		// _VCL_InitializeDefaults false, so that open argument then depends on m_FromDesignMode
		// alone; the presence of root is passed as FormInitSection.
		m_InUpdate += 1;
		_VCL_InitializeDefaults( root != null, false );
		m_InUpdate -= 1;
	}

	public SignalGen( IContainer container) :
		base( container, null, false)
	{
		// Same as the root constructor, with the presence of container passed as FormInitSection.
		m_InUpdate += 1;
		_VCL_InitializeDefaults( container != null, false );
		m_InUpdate -= 1;
	}

	public SignalGen( bool FormInitSection) :
		base( null, null, false)
	{
		_VCL_InitializeDefaults( FormInitSection, false);
	}

	public SignalGen( IComponent root, bool FormInitSection) :
		base( null, root, false)
	{
		// Here m_InLayerUpdate is raised instead of m_InUpdate, so the m_InUpdate term in the open
		// call keeps its current value.
		m_InLayerUpdate += 1;
		_VCL_InitializeDefaults( root != null, false);
		m_InLayerUpdate -= 1;
	}

	/// <summary>
	/// Performs no initialization, so a subclass using it must call _VCL_InitializeDefaults itself.
	/// </summary>
	protected SignalGen( IContainer container, IComponent root, bool from_default ):
		base( container, root, from_default)
	{
	}
	/// <summary>
	/// Returns the package handle; _VCL_InitializeDefaults discards the result, so only the call
	/// itself counts.
	/// </summary>
	private static IntPtr _LoadVCLLibrary_()
	{
		return Package.Get_Package();
	}
	/// <summary>
	/// Opens the native TSLSignalGen instance unless Opened is true, then calls the base with
	/// Opened set to true, telling it the instance is already open.
	/// </summary>
	protected void _VCL_InitializeDefaults( Boolean FormInitSection, Boolean Opened)
	{
		_LoadVCLLibrary_();
		if( !Opened )
			OpenVcl( "TSLSignalGen", FormInitSection, m_FromDesignMode || (m_InUpdate==0), false );
		base._VCL_InitializeDefaults( FormInitSection, true );
	}

	/// <summary>
	/// Holds one slot per storable property; each slot reports through IsAssigned whether it was
	/// set, which lets the getters and VCL_PopulateFromStorage tell a stored value from an unset
	/// one. CurrentPhase has no slot because it is read-only.
	/// </summary>
	private class __T_VCL_TMP_STORAGE__
	{
		public VclTmpStorage<Ixvotix.SignalLab.SignalType> SignalType;
		public VclTmpStorage<double> Phase;
		public VclTmpStorage<double> Amplitude;
		public VclTmpStorage<double> Frequency;
		public VclTmpStorage<double> Offset;
		public VclTmpStorage<double> Asymmetry;
	}
}
}

namespace Ixvotix.SignalLab.LocalImports
{
/// <summary>
/// Native entry points in VSSignalLabPkg260.bpl, one getter and setter pair per storable property
/// plus a getter for CurrentPhase, each taking the instance handle first. SetLastError=true lets
/// callers read the native error code through Marshal.GetLastWin32Error.
/// </summary>
class SignalGen
{

	[global::System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Winapi, SetLastError=true)]
	public static extern Ixvotix.SignalLab.SignalType SLSignalGen_o_TSLSignalGen_o_GetProperty_o_SignalType(IntPtr _Instance);
	[global::System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Winapi, SetLastError=true)]
	public static extern void SLSignalGen_o_TSLSignalGen_o_SetProperty_o_SignalType(IntPtr _Instance, Ixvotix.SignalLab.SignalType _Value);
	[global::System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Winapi, SetLastError=true)]
	public static extern double SLSignalGen_o_TSLSignalGen_o_GetProperty_o_Phase(IntPtr _Instance);
	[global::System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Winapi, SetLastError=true)]
	public static extern void SLSignalGen_o_TSLSignalGen_o_SetProperty_o_Phase(IntPtr _Instance, double _Value);
	[global::System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Winapi, SetLastError=true)]
	public static extern double SLSignalGen_o_TSLSignalGen_o_GetProperty_o_Amplitude(IntPtr _Instance);
	[global::System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Winapi, SetLastError=true)]
	public static extern void SLSignalGen_o_TSLSignalGen_o_SetProperty_o_Amplitude(IntPtr _Instance, double _Value);
	[global::System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Winapi, SetLastError=true)]
	public static extern double SLSignalGen_o_TSLSignalGen_o_GetProperty_o_Frequency(IntPtr _Instance);
	[global::System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Winapi, SetLastError=true)]
	public static extern void SLSignalGen_o_TSLSignalGen_o_SetProperty_o_Frequency(IntPtr _Instance, double _Value);
	[global::System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Winapi, SetLastError=true)]
	public static extern double SLSignalGen_o_TSLSignalGen_o_GetProperty_o_Offset(IntPtr _Instance);
	[global::System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Winapi, SetLastError=true)]
	public static extern void SLSignalGen_o_TSLSignalGen_o_SetProperty_o_Offset(IntPtr _Instance, double _Value);
	[global::System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Winapi, SetLastError=true)]
	public static extern double SLSignalGen_o_TSLSignalGen_o_GetProperty_o_Asymmetry(IntPtr _Instance);
	[global::System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Winapi, SetLastError=true)]
	public static extern void SLSignalGen_o_TSLSignalGen_o_SetProperty_o_Asymmetry(IntPtr _Instance, double _Value);
	[global::System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Winapi, SetLastError=true)]
	public static extern double SLSignalGen_o_TSLSignalGen_o_GetProperty_o_CurrentPhase(IntPtr _Instance);
}
}
