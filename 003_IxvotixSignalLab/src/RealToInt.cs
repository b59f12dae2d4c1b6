/*
 * Wraps the native component "TSLRealToInt" as a threaded filter with a real input pin, an integer
 * output pin and a Round flag. When the component has a native handle, Round is read and written
 * through the P/Invoke calls in LocalImports.RealToInt. Otherwise the value is held in a private
 * temporary storage object: VCL_PopulateStorage fills that storage from a live handle, and
 * VCL_PopulateFromStorage writes it back once a handle exists. After each native open the pins are
 * rebuilt and registered. The _VCL_ hooks unregister and re-register them, and __INT_Disposed
 * releases them; the finalizer reaches that step through Dispose(false).
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;

using OpenWire;

using Vcl;
using Ixvotix.BasicLab;
namespace Ixvotix.SignalLab
{
[ ToolboxBitmap( typeof(global::LPResFinder), "Ixvotix.SignalLab.RealToInt.bmp" )]
[ ToolboxItem( true )]
[ TypeConverter( typeof(Vcl.VCLCopmonentConverter) )]
[ Designer( "Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design" )]
[ Description( "Converts Real data to Integer." )]
public class RealToInt : Ixvotix.BasicLab.BasicThreadedFilter
{
	/// <summary>
	/// Proxy pins that are replaced on every call to _VCL_InitializeDefaults and through the pin
	/// property setters.
	/// </summary>
	private OpenWire.Proxy.SinkPin __m_VCL_InputPin;
	private OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
	/// <summary>
	/// Holds Round while it cannot go to the native object; VclTmpStorage records whether a value
	/// was assigned, so an unset entry falls through to the handle or the default.
	/// </summary>
	private class __T_VCL_TMP_STORAGE__	{
		public VclTmpStorage<System.Boolean> Round = new VclTmpStorage<System.Boolean>();

	}

	/// <summary>
	/// While this is non-null, Round reads and writes use it first; once it is null they go
	/// straight to the native handle.
	/// </summary>
	private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;
	// Round
	public override Boolean Get_Has_Storage()	{
		return (__VCL_TMP_Storage__ != null);
	}

	/// <summary>
	/// Runs only when no storage exists yet, so a value that is already parked is never
	/// overwritten; with a zero handle the new storage starts empty, and the base storage is filled
	/// in every case.
	/// </summary>
	public override void VCL_PopulateStorage( bool InvalidateHandle )	{
		if( __VCL_TMP_Storage__ == null )	{
			__T_VCL_TMP_STORAGE__ _temp_storage_ = new  __T_VCL_TMP_STORAGE__();
			if( Get_Own_Handle() != System.IntPtr.Zero )	{
				_temp_storage_.Round.Set( Round );
			}

			__VCL_TMP_Storage__ = _temp_storage_;
		}

		base.VCL_PopulateStorage( InvalidateHandle );
	}

	public override void VCL_PopulateFromStorage()	{
		System.IntPtr handle = Get_Own_Handle();
		if( handle != System.IntPtr.Zero )	{
			if( __VCL_TMP_Storage__ != null )	{
				__T_VCL_TMP_STORAGE__ _temp_storage_ = __VCL_TMP_Storage__;
				// Storage is detached before Round is assigned, so the setter sees null storage
				// and sends the value to the native object instead of parking it again; with a
				// zero handle nothing is replayed and the storage stays.
				__VCL_TMP_Storage__ = null;

				if( _temp_storage_.Round.IsAssigned() )	{
					Round = _temp_storage_.Round.Get();
					}

			}

		}

		base.VCL_PopulateFromStorage();
	}

	[ Browsable( true )]
	[ Category( "OpenWire")]
	[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
	[ Description( "The Real(double) input pin of the component." )]
	public virtual OpenWire.Proxy.SinkPin InputPin
	{
		get
		{
			return __m_VCL_InputPin;
		}
		set
		{
			// prev keeps the old pin across DisposeElement, and it is disposed only after the
			// replacement pin, built around value, has been created and registered.
			OpenWire.Proxy.SinkPin prev = InputPin;
			Vcl.VclProperty.DisposeElement( ref __m_VCL_InputPin );
			__m_VCL_InputPin = new  OpenWire.Proxy.SinkPin( this, "InputPin", value ); OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_InputPin);

			prev.Dispose();
		}
	}

	[ Browsable( true )]
	[ Category( "OpenWire")]
	[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
	[ Description( "The Integer output pin of the component." )]
	public virtual OpenWire.Proxy.SourcePin OutputPin
	{
		get
		{
			return __m_VCL_OutputPin;
		}
		set
		{
			// Same replacement order as InputPin: the new source pin wraps value and is registered
			// before the previous one is disposed.
			OpenWire.Proxy.SourcePin prev = OutputPin;
			Vcl.VclProperty.DisposeElement( ref __m_VCL_OutputPin );
			__m_VCL_OutputPin = new  OpenWire.Proxy.SourcePin( this, "OutputPin", value ); OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_OutputPin);

			prev.Dispose();
		}
	}

	[ Browsable( true )]
	[ DefaultValue( false )]
	[ Description( "Round the samples." )]
	[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
	[ Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(UITypeEditor))]
	public virtual System.Boolean Round
	{
		get
		{
			// Passes false as the fallback, which matches DefaultValue(false) when neither storage
			// nor a handle supplies a value.
			return __VCL_Getter_Round( false );
		}
		set
		{
			// Without a handle, the setter creates storage on demand, so a value set before the
			// native object exists is kept and later written back by VCL_PopulateFromStorage.
			System.IntPtr handle = Get_Own_Handle();
			if( ( handle == System.IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ) )
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			if( __VCL_TMP_Storage__ != null )
				__VCL_TMP_Storage__.Round.Set( value );
			else
			{
				Ixvotix.SignalLab.LocalImports.RealToInt.SLRealToInt_o_TSLRealToInt_o_SetProperty_o_Round( handle, value );
			}

		}
	}

	/// <summary>
	/// Lookup order is an assigned storage entry, then the native getter on a non-zero handle, then
	/// _default_value_; for example, if storage exists but Round was never set and the handle is
	/// non-zero, the native value is returned.
	/// </summary>
	protected System.Boolean __VCL_Getter_Round(System.Boolean _default_value_)
	{
		if ( ( __VCL_TMP_Storage__ != null ) && __VCL_TMP_Storage__.Round.IsAssigned() )
			return __VCL_TMP_Storage__.Round.Get();

		System.IntPtr handle = Get_Own_Handle();
		if( handle != System.IntPtr.Zero )
			return Ixvotix.SignalLab.LocalImports.RealToInt.SLRealToInt_o_TSLRealToInt_o_GetProperty_o_Round( handle );

		return _default_value_;
	}

	/// <summary>
	/// Registers this class's two pins before the base class registers its own.
	/// </summary>
	public override void _VCL_RegisterPins()
	{
		OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPin );
		OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_OutputPin );
		base._VCL_RegisterPins();
	}

	/// <summary>
	/// Reports both pins as deleted before the base class unregisters its own.
	/// </summary>
	public override void _VCL_UnRegisterPins()
	{
		OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_InputPin );
		OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_OutputPin );
		base._VCL_UnRegisterPins();
	}

	/// <summary>
	/// Discards any parked Round value without sending it to the native object.
	/// </summary>
	public override void VCL_DestroyIntStorage()
	{
		__VCL_TMP_Storage__ = null;
		base.VCL_DestroyIntStorage();
	}

public override void MakeVCLInstance(bool FromAddRange)	{
	// Rebuilds the native object only outside updates; the parked Round is dropped unless this is
	// part of an add-range.
	if( m_InUpdate == 0 )	{
		this._VCL_InitializeDefaults(false, false); 
		if( !FromAddRange )	{
			VCL_DestroyIntStorage();
		}
	}
}

static RealToInt()
{
	// Links the native class name to this type; calling ____ForceInit____ makes the runtime run
	// this static constructor.
	Vcl.TGlobalMap.RegisterVclName( "TSLRealToInt", "Ixvotix.SignalLab.RealToInt" );
}

//To force initializing of the static constructor
public static void ____ForceInit____()
{
	return;
}

	public RealToInt() : 
		base( null, null, true )
	{
		_VCL_InitializeDefaults( false, false );
	}

	public RealToInt(System.ComponentModel.IComponent root) : 
		base( null, root, false )
	{
		// The temporary m_InUpdate increment makes the OpenVcl flag false unless m_FromDesignMode
		// is set.
		++m_InUpdate;
		_VCL_InitializeDefaults( root != null, false );
		--m_InUpdate;
	}

	public RealToInt(System.ComponentModel.IContainer container) : 
		base( container, null, false )
	{
		++m_InUpdate;
		_VCL_InitializeDefaults( container != null, false );
		--m_InUpdate;
	}

	public RealToInt(bool FormInitSection) : 
		base( null, null, false )
	{
		_VCL_InitializeDefaults( FormInitSection, false );
	}

	public RealToInt(System.ComponentModel.IComponent root, bool FormInitSection) : 
		base( null, root, false )
	{
		// Raises m_InLayerUpdate, not m_InUpdate, so the OpenVcl flag is computed from the current
		// m_InUpdate.
		++m_InLayerUpdate;
		_VCL_InitializeDefaults( root != null, false );
		--m_InLayerUpdate;
	}

	protected RealToInt(System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default) : 
		base( container, root, from_default )
	{
	}



private static IntPtr _LoadVCLLibrary_()
{
	return Package.Get_Package();
}

/// <summary>
/// The pins are rebuilt after the base defaults, each previous pin released first, so every open
/// ends with fresh registered InputPin and OutputPin proxies.
/// </summary>
protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
{
	_LoadVCLLibrary_();
	if( !Opened )
		OpenVcl("TSLRealToInt", FormInitSection, m_FromDesignMode || (m_InUpdate == 0), false);

	base._VCL_InitializeDefaults(FormInitSection, true);
	Vcl.VclProperty.DisposeElement( ref __m_VCL_InputPin ); 
	__m_VCL_InputPin = new  OpenWire.Proxy.SinkPin( this, "InputPin" ); OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_InputPin);
	Vcl.VclProperty.DisposeElement( ref __m_VCL_OutputPin ); 
	__m_VCL_OutputPin = new  OpenWire.Proxy.SourcePin( this, "OutputPin" ); OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_OutputPin);
}



/// <summary>
/// The finalizer takes the Dispose(false) path, signalling that managed objects are not being
/// disposed explicitly.
/// </summary>
~RealToInt()
{
	this.Dispose( false );
}

/// <summary>
/// Each pin is passed to OWPinDispose before its field is released, and the base disposal runs
/// last.
/// </summary>
protected override void __INT_Disposed( bool disposing )
{
	OpenWire.Proxy.Pin.OWPinDispose(__m_VCL_InputPin);
	OpenWire.Proxy.Pin.OWPinDispose(__m_VCL_OutputPin);
	Vcl.VclProperty.DisposeElement( ref __m_VCL_InputPin ); 
	Vcl.VclProperty.DisposeElement( ref __m_VCL_OutputPin ); 
	base.__INT_Disposed( disposing );
}

}
}
namespace Ixvotix.SignalLab.LocalImports
{
    // class RealToInt
    internal class RealToInt
    {
		/// <summary>
		/// Native entry points that take the instance handle as _Instance; SetLastError lets
		/// callers read the native error through Marshal.GetLastWin32Error.
		/// </summary>
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern unsafe IntPtr SLRealToInt_o_TSLRealToInt_o_GetProperty_o_InputPin(IntPtr _Instance );
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern unsafe void SLRealToInt_o_TSLRealToInt_o_SetProperty_o_InputPin(IntPtr _Instance, IntPtr _Value );
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern unsafe IntPtr SLRealToInt_o_TSLRealToInt_o_GetProperty_o_OutputPin(IntPtr _Instance );
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern unsafe void SLRealToInt_o_TSLRealToInt_o_SetProperty_o_OutputPin(IntPtr _Instance, IntPtr _Value );
		/// <summary>
		/// Getter and setter for Round, used by __VCL_Getter_Round and the Round setter when no
		/// storage is active.
		/// </summary>
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern unsafe bool SLRealToInt_o_TSLRealToInt_o_GetProperty_o_Round(IntPtr _Instance );
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern unsafe void SLRealToInt_o_TSLRealToInt_o_SetProperty_o_Round(IntPtr _Instance, bool _Value );
    }

    // LocalImports.RealToInt
}
