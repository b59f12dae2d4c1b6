/*
 * Wraps the native component "TSLRepack" as a filter that regroups incoming samples into buffers
 * of BufferSize, with a source pin and a sink pin. BufferSize goes straight to the native object
 * through LocalImports.Repack when a handle exists and no storage is active. Otherwise it is
 * parked in a temporary storage object, which VCL_PopulateStorage snapshots from the handle and
 * VCL_PopulateFromStorage writes back to a new handle. After every native open the pins are
 * rebuilt and registered, and they are unregistered, re-registered and disposed through the _VCL_
 * hooks and __INT_Disposed.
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
[ ToolboxBitmap( typeof(global::LPResFinder), "Ixvotix.SignalLab.Repack.bmp" )]
[ Designer( "Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design" )]
[ TypeConverter( typeof(Vcl.VCLCopmonentConverter) )]
[ Description( "Rearranges the samples into buffers with a specified size." )]
[ ToolboxItem( true )]
public class Repack : Ixvotix.BasicLab.CommonFilter
{
	/// <summary>
	/// Proxy pins that are replaced by _VCL_InitializeDefaults and by the pin property setters.
	/// </summary>
	private OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
	private OpenWire.Proxy.SinkPin __m_VCL_InputPin;
	/// <summary>
	/// Holds BufferSize while no handle is available; an unassigned entry makes reads fall through
	/// to the handle or to 1024.
	/// </summary>
	private class __T_VCL_TMP_STORAGE__	{
		public VclTmpStorage<System.Int32> BufferSize = new VclTmpStorage<System.Int32>();

	}

	/// <summary>
	/// A non-null value routes BufferSize reads and writes to storage; null sends them to the
	/// native handle.
	/// </summary>
	private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;
	// BufferSize
	public override Boolean Get_Has_Storage()	{
		return (__VCL_TMP_Storage__ != null);
	}

	/// <summary>
	/// Creates storage only if none exists, copying BufferSize from a live handle; with a zero
	/// handle the storage starts empty, and base storage is filled in every case.
	/// </summary>
	public override void VCL_PopulateStorage( bool InvalidateHandle )	{
		if( __VCL_TMP_Storage__ == null )	{
			__T_VCL_TMP_STORAGE__ _temp_storage_ = new  __T_VCL_TMP_STORAGE__();
			if( Get_Own_Handle() != System.IntPtr.Zero )	{
				_temp_storage_.BufferSize.Set( BufferSize );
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
				// Clearing the field first makes the BufferSize setter below call the native
				// setter instead of writing back into storage; with a zero handle the stored value
				// waits for a later call.
				__VCL_TMP_Storage__ = null;

				if( _temp_storage_.BufferSize.IsAssigned() )	{
					BufferSize = _temp_storage_.BufferSize.Get();
					}

			}

		}

		base.VCL_PopulateFromStorage();
	}

	[ Browsable( true )]
	[ Category( "OpenWire")]
	[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
	[ Description( "The output pin of the filter." )]
	public virtual OpenWire.Proxy.SourcePin OutputPin
	{
		get
		{
			return __m_VCL_OutputPin;
		}
		set
		{
			// The old pin is kept in prev and disposed only after the new pin wrapping value is
			// created and registered.
			OpenWire.Proxy.SourcePin prev = OutputPin;
			Vcl.VclProperty.DisposeElement( ref __m_VCL_OutputPin );
			__m_VCL_OutputPin = new  OpenWire.Proxy.SourcePin( this, "OutputPin", value ); OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_OutputPin);

			prev.Dispose();
		}
	}

	[ Browsable( true )]
	[ Category( "OpenWire")]
	[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
	[ Description( "The Input Pin of the filter." )]
	public virtual OpenWire.Proxy.SinkPin InputPin
	{
		get
		{
			return __m_VCL_InputPin;
		}
		set
		{
			// Same order for the sink pin: build and register the replacement, then dispose the
			// previous pin.
			OpenWire.Proxy.SinkPin prev = InputPin;
			Vcl.VclProperty.DisposeElement( ref __m_VCL_InputPin );
			__m_VCL_InputPin = new  OpenWire.Proxy.SinkPin( this, "InputPin", value ); OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_InputPin);

			prev.Dispose();
		}
	}

	[ Browsable( true )]
	[ DefaultValue( 1024 )]
	[ Description( "Desired buffer size." )]
	[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
	[ Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(UITypeEditor))]
	public virtual System.Int32 BufferSize
	{
		get
		{
			// Uses 1024 as the fallback, matching DefaultValue, so a component with no handle and
			// no stored value reports 1024.
			return __VCL_Getter_BufferSize( 1024 );
		}
		set
		{
			// Example: setting 2048 before the native object exists creates storage and parks
			// 2048; after a handle appears, VCL_PopulateFromStorage sends 2048 to the native
			// setter.
			System.IntPtr handle = Get_Own_Handle();
			if( ( handle == System.IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ) )
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			if( __VCL_TMP_Storage__ != null )
				__VCL_TMP_Storage__.BufferSize.Set( value );
			else
			{
				Ixvotix.SignalLab.LocalImports.Repack.SLRepack_o_TSLRepack_o_SetProperty_o_BufferSize( handle, value );
			}

		}
	}

	/// <summary>
	/// Order of lookup is an assigned storage entry, then the native getter on a non-zero handle,
	/// then _default_value_; for example, storage that exists but was never given a BufferSize lets
	/// a live handle's value through.
	/// </summary>
	protected System.Int32 __VCL_Getter_BufferSize(System.Int32 _default_value_)
	{
		if ( ( __VCL_TMP_Storage__ != null ) && __VCL_TMP_Storage__.BufferSize.IsAssigned() )
			return __VCL_TMP_Storage__.BufferSize.Get();

		System.IntPtr handle = Get_Own_Handle();
		if( handle != System.IntPtr.Zero )
			return Ixvotix.SignalLab.LocalImports.Repack.SLRepack_o_TSLRepack_o_GetProperty_o_BufferSize( handle );

		return _default_value_;
	}

	/// <summary>
	/// Registers the output pin and then the input pin before the base class registers its own.
	/// </summary>
	public override void _VCL_RegisterPins()
	{
		OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_OutputPin );
		OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPin );
		base._VCL_RegisterPins();
	}

	/// <summary>
	/// Reports both pins as deleted, then lets the base class unregister its own.
	/// </summary>
	public override void _VCL_UnRegisterPins()
	{
		OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_OutputPin );
		OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_InputPin );
		base._VCL_UnRegisterPins();
	}

	/// <summary>
	/// Drops any parked BufferSize without sending it to the native object.
	/// </summary>
	public override void VCL_DestroyIntStorage()
	{
		__VCL_TMP_Storage__ = null;
		base.VCL_DestroyIntStorage();
	}

public override void MakeVCLInstance(bool FromAddRange)	{
	// Rebuilds the native object only outside updates, and keeps storage only for add-range calls.
	if( m_InUpdate == 0 )	{
		this._VCL_InitializeDefaults(false, false); 
		if( !FromAddRange )	{
			VCL_DestroyIntStorage();
		}
	}
}

static Repack()
{
	// Links the native class name to this type; calling ____ForceInit____ makes the runtime run
	// this constructor.
	Vcl.TGlobalMap.RegisterVclName( "TSLRepack", "Ixvotix.SignalLab.Repack" );
}

//To force initializing of the static constructor
public static void ____ForceInit____()
{
	return;
}

	public Repack() : 
		base( null, null, true )
	{
		_VCL_InitializeDefaults( false, false );
	}

	public Repack(System.ComponentModel.IComponent root) : 
		base( null, root, false )
	{
		// The temporary m_InUpdate increment turns the OpenVcl flag off unless m_FromDesignMode is
		// set.
		++m_InUpdate;
		_VCL_InitializeDefaults( root != null, false );
		--m_InUpdate;
	}

	public Repack(System.ComponentModel.IContainer container) : 
		base( container, null, false )
	{
		++m_InUpdate;
		_VCL_InitializeDefaults( container != null, false );
		--m_InUpdate;
	}

	public Repack(bool FormInitSection) : 
		base( null, null, false )
	{
		_VCL_InitializeDefaults( FormInitSection, false );
	}

	public Repack(System.ComponentModel.IComponent root, bool FormInitSection) : 
		base( null, root, false )
	{
		// Raises m_InLayerUpdate, so the OpenVcl flag reads m_InUpdate unchanged.
		++m_InLayerUpdate;
		_VCL_InitializeDefaults( root != null, false );
		--m_InLayerUpdate;
	}

	protected Repack(System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default) : 
		base( container, root, from_default )
	{
	}



private static IntPtr _LoadVCLLibrary_()
{
	return Package.Get_Package();
}

/// <summary>
/// After the base defaults, both pins are released and recreated, so every open leaves freshly
/// registered OutputPin and InputPin proxies.
/// </summary>
protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
{
	_LoadVCLLibrary_();
	if( !Opened )
		OpenVcl("TSLRepack", FormInitSection, m_FromDesignMode || (m_InUpdate == 0), false);

	base._VCL_InitializeDefaults(FormInitSection, true);
	Vcl.VclProperty.DisposeElement( ref __m_VCL_OutputPin ); 
	__m_VCL_OutputPin = new  OpenWire.Proxy.SourcePin( this, "OutputPin" ); OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_OutputPin);
	Vcl.VclProperty.DisposeElement( ref __m_VCL_InputPin ); 
	__m_VCL_InputPin = new  OpenWire.Proxy.SinkPin( this, "InputPin" ); OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_InputPin);
}



/// <summary>
/// The finalizer uses the Dispose(false) path.
/// </summary>
~Repack()
{
	this.Dispose( false );
}

protected override void __INT_Disposed( bool disposing )
{
	// Pins are disposed through OpenWire first, then their fields are released, and the base
	// disposal runs last.
	OpenWire.Proxy.Pin.OWPinDispose(__m_VCL_OutputPin);
	OpenWire.Proxy.Pin.OWPinDispose(__m_VCL_InputPin);
	Vcl.VclProperty.DisposeElement( ref __m_VCL_OutputPin ); 
	Vcl.VclProperty.DisposeElement( ref __m_VCL_InputPin ); 
	base.__INT_Disposed( disposing );
}

}
}
namespace Ixvotix.SignalLab.LocalImports
{
    // class Repack
    internal class Repack
    {
		/// <summary>
		/// Native entry points that take the instance handle as _Instance; SetLastError lets
		/// callers read the native error through Marshal.GetLastWin32Error.
		/// </summary>
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern unsafe IntPtr SLRepack_o_TSLRepack_o_GetProperty_o_OutputPin(IntPtr _Instance );
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern unsafe void SLRepack_o_TSLRepack_o_SetProperty_o_OutputPin(IntPtr _Instance, IntPtr _Value );
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern unsafe IntPtr SLRepack_o_TSLRepack_o_GetProperty_o_InputPin(IntPtr _Instance );
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern unsafe void SLRepack_o_TSLRepack_o_SetProperty_o_InputPin(IntPtr _Instance, IntPtr _Value );
		/// <summary>
		/// Integer getter and setter for BufferSize, called when a handle exists and no temporary
		/// storage is active.
		/// </summary>
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern unsafe int SLRepack_o_TSLRepack_o_GetProperty_o_BufferSize(IntPtr _Instance );
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern unsafe void SLRepack_o_TSLRepack_o_SetProperty_o_BufferSize(IntPtr _Instance, int _Value );
    }

    // LocalImports.Repack
}
