/*
 * Wraps a native gate component that passes or blocks data, exposing an OutputPin source, an
 * InputPin sink and two boolean settings, Enabled and ResetOnEnable. While no native handle
 * exists, property writes land in a private temporary storage object, and reads fall back from
 * that storage to the native getter and then to the declared default. VCL_PopulateStorage and
 * VCL_PopulateFromStorage move the settings into and out of that storage around the handle's
 * lifetime, and VCL_DestroyIntStorage throws pending values away. Construction, pin registration
 * and disposal follow the same path as SubtractComplex, with _VCL_InitializeDefaults calling
 * OpenVcl as TSLSwitch and rebuilding both pins.
 */
#nullable enable
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using Vcl;
using OpenWire;
using Ixvotix.SignalLab.LocalImports;


namespace Ixvotix.SignalLab {
[ToolboxItem(true)]
[TypeConverter(typeof(VCLCopmonentConverter))]
[System.Drawing.ToolboxBitmap(typeof(LPResFinder), "Ixvotix.SignalLab.Switch.bmp")]
[System.ComponentModel.Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
[Description("Enables or disables the data to go trough.")]
public class Switch : VclComponent
{
	OpenWire.Proxy.SourcePin  __m_VCL_OutputPin = default;

	OpenWire.Proxy.SinkPin  __m_VCL_InputPin = default;

	/// <summary>
	/// Holds settings written while there is no handle; VclTmpStorage tracks whether each value was
	/// assigned, so unset entries fall through to the native value or the default.
	/// </summary>
	class __T_VCL_TMP_STORAGE__
	{
		public VclTmpStorage<bool> Enabled;
		public VclTmpStorage<bool> ResetOnEnable;
	}
	/// <summary>
	/// Null means settings go straight to the native instance; non-null means reads and writes use
	/// this object first, even once a handle exists.
	/// </summary>
	__T_VCL_TMP_STORAGE__? __VCL_TMP_Storage__ = null;

	static Switch()
	{
		Vcl.TGlobalMap.RegisterVclName( "TSLSwitch", "Ixvotix.SignalLab.Switch"); 
	}
	public static new void ____ForceInit____()
	{
	}
	public override bool Get_Has_Storage()
	{
		// True as long as pending settings are held here rather than applied natively.
		return( __VCL_TMP_Storage__ != null );
	}
	
	/// <summary>
	/// Creates storage only once; values are copied from the native object only when a handle
	/// exists, otherwise both entries stay unassigned, and storage that already exists is kept as
	/// is.
	/// </summary>
	public override void VCL_PopulateStorage( bool InvalidateHandle )
	{
		if( __VCL_TMP_Storage__ == null )
		{
			var LStorage = new __T_VCL_TMP_STORAGE__();
			if( Get_Own_Handle() != System.IntPtr.Zero )
			{
				LStorage.Enabled.Set( Enabled );
				LStorage.ResetOnEnable.Set( ResetOnEnable );
			}
			__VCL_TMP_Storage__ = LStorage;
		}
		base.VCL_PopulateStorage( InvalidateHandle );
	}
	
	public override void VCL_PopulateFromStorage()
	{
		var LHandle = Get_Own_Handle();
		// Runs only when both a handle and pending storage exist; otherwise just the base step
		// runs.
		if( (LHandle != System.IntPtr.Zero) && (__VCL_TMP_Storage__ != null) )
		{
			var LStorage = __VCL_TMP_Storage__;
			// Storage is detached before the assignments, so the setters below see null storage
			// with a live handle and forward to the native setters instead of writing back into
			// the same storage.
			__VCL_TMP_Storage__ = null;
			// Only assigned entries are applied; if only Enabled was set to false before the
			// handle existed, ResetOnEnable keeps its native value.
			if( LStorage.Enabled.IsAssigned() )
				Enabled = LStorage.Enabled.Get();
			if( LStorage.ResetOnEnable.IsAssigned() )
				ResetOnEnable = LStorage.ResetOnEnable.Get();
		}
		base.VCL_PopulateFromStorage();
	}
	
	[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
	[Category( "OpenWire" )]
	[Browsable( true )]
	[Description( "The output pin of the filter." )]
	public virtual OpenWire.Proxy.SourcePin OutputPin
	{
		get
		{
			return __m_VCL_OutputPin;
		}
		set
		{
			// The old pin is disposed only after the replacement, built from value, has been
			// registered.
			var LOldObject = OutputPin;
			Vcl.VclProperty.DisposeElement( ref __m_VCL_OutputPin );
			__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin", value);
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_OutputPin);
			LOldObject.Dispose();
		}
	}
	
	[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
	[Category( "OpenWire" )]
	[Browsable( true )]
	[Description( "The Input Pin of the filter." )]
	public virtual OpenWire.Proxy.SinkPin InputPin
	{
		get
		{
			return __m_VCL_InputPin;
		}
		set
		{
			var LOldObject = InputPin;
			Vcl.VclProperty.DisposeElement( ref __m_VCL_InputPin );
			__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin", value);
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPin);
			LOldObject.Dispose();
		}
	}
	
	[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
	[Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof( System.Drawing.Design.UITypeEditor ) )]
	[DefaultValue( true )]
	[Browsable( true )]
	[Description( "Enables the data to go trough." )]
	public virtual bool Enabled
	{
		get
		{
			return( __VCL_Getter_Enabled( true ) );
		}
		set
		{
			// Without a handle, storage is created on the first write, so setting Enabled before
			// the native instance exists never calls the native setter.
			if( ( Get_Own_Handle() == System.IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ))
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			// Once storage exists, writes go there even if a handle is present, until
			// VCL_PopulateFromStorage or VCL_DestroyIntStorage clears it.
			if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.Enabled.Set( value );
				}
				else
				{
					Ixvotix.SignalLab.LocalImports.Switch.SLSwitch_o_TSLSwitch_o_SetProperty_o_Enabled( Get_Own_Handle(), value );
				}
		}
	}
	/// <summary>
	/// Resolves in order: an assigned storage value, then the native getter if a handle exists,
	/// then _default_value_; with no handle and nothing stored, Enabled reads true.
	/// </summary>
	protected bool __VCL_Getter_Enabled( bool _default_value_ )
	{
		if(  ( __VCL_TMP_Storage__ != null ) && ( __VCL_TMP_Storage__.Enabled.IsAssigned() ) )
			return( __VCL_TMP_Storage__.Enabled.Get() );
		if( Get_Own_Handle() != System.IntPtr.Zero )
			return( Ixvotix.SignalLab.LocalImports.Switch.SLSwitch_o_TSLSwitch_o_GetProperty_o_Enabled( Get_Own_Handle() ) );
		return( _default_value_ );
	}
	
	[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
	[Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof( System.Drawing.Design.UITypeEditor ) )]
	[DefaultValue( false )]
	[Browsable( true )]
	[Description( "Send a Stop/Start command when enabled." )]
	public virtual bool ResetOnEnable
	{
		get
		{
			return( __VCL_Getter_ResetOnEnable( false ) );
		}
		set
		{
			// Same routing as the Enabled setter: storage while it exists or while there is no
			// handle, the native setter otherwise.
			if( ( Get_Own_Handle() == System.IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ))
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.ResetOnEnable.Set( value );
				}
				else
				{
					Ixvotix.SignalLab.LocalImports.Switch.SLSwitch_o_TSLSwitch_o_SetProperty_o_ResetOnEnable( Get_Own_Handle(), value );
				}
		}
	}
	/// <summary>
	/// Same lookup order as __VCL_Getter_Enabled; with no handle and nothing stored, ResetOnEnable
	/// reads false.
	/// </summary>
	protected bool __VCL_Getter_ResetOnEnable( bool _default_value_ )
	{
		if(  ( __VCL_TMP_Storage__ != null ) && ( __VCL_TMP_Storage__.ResetOnEnable.IsAssigned() ) )
			return( __VCL_TMP_Storage__.ResetOnEnable.Get() );
		if( Get_Own_Handle() != System.IntPtr.Zero )
			return( Ixvotix.SignalLab.LocalImports.Switch.SLSwitch_o_TSLSwitch_o_GetProperty_o_ResetOnEnable( Get_Own_Handle() ) );
		return( _default_value_ );
	}
	
	public override void _VCL_RegisterPins()
	{
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_OutputPin);
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPin);
		base._VCL_RegisterPins();
	}
	
	public override void _VCL_UnRegisterPins()
	{
			OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_OutputPin);
			OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_InputPin);
		base._VCL_UnRegisterPins();
	}
	
	/// <summary>
	/// Discards pending Enabled and ResetOnEnable values without applying them, then lets the base
	/// clear its own storage.
	/// </summary>
	public override void VCL_DestroyIntStorage()
	{
		__VCL_TMP_Storage__ = null;
		base.VCL_DestroyIntStorage();
	}
	
	/// <summary>
	/// With FromAddRange true, storage survives reinitialization so pending values can still be
	/// applied later; otherwise they are discarded.
	/// </summary>
	public override void MakeVCLInstance( bool FromAddRange )
	{
		if( m_InUpdate == 0 )
		{
			_VCL_InitializeDefaults( false, false );
				if( ! FromAddRange )
					VCL_DestroyIntStorage();
		} // if
	}

	public Switch() : 
			base(null, null, true)
	{
		_VCL_InitializeDefaults( false, false );
	}

	public Switch(IComponent root) : 
			base(null, root, false)
	{
		// With m_InUpdate at 1, OpenVcl's third argument becomes m_FromDesignMode, and a
		// MakeVCLInstance call during this initialization does nothing.
		m_InUpdate++;
		_VCL_InitializeDefaults( root != null, false );
		m_InUpdate--;
	}

	public Switch(IContainer container) : 
			base(container, null, false)
	{
		m_InUpdate++;
		_VCL_InitializeDefaults( container != null, false );
		m_InUpdate--;
	}

	public Switch(bool FormInitSection) : 
			base(null, null, false)
	{
		_VCL_InitializeDefaults( FormInitSection, false );
	}
	/// <summary>
	/// FormInitSection is not read; root != null is passed instead, and only m_InLayerUpdate is
	/// raised, so m_InUpdate keeps its current value for OpenVcl.
	/// </summary>
	public Switch(IComponent root, bool FormInitSection) : 
			base(null, root, false)
	{
		m_InLayerUpdate++;
		_VCL_InitializeDefaults( root != null, false );
		m_InLayerUpdate--;
	}

	protected Switch(IContainer container, IComponent root, bool from_default) : 
			base(container, root, from_default)
	{
	}

	private static IntPtr _LoadVCLLibrary_()
	{
	return Package.Get_Package();
	}

	/// <summary>
	/// Opened false makes this call OpenVcl as TSLSwitch first; the base always gets Opened true,
	/// and both pins are then disposed and rebuilt, OutputPin as a source and InputPin as a sink.
	/// </summary>
	protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
	{
		_LoadVCLLibrary_();
		if( ! Opened )
			OpenVcl( "TSLSwitch", FormInitSection, m_FromDesignMode || m_InUpdate == 0, false);
		base._VCL_InitializeDefaults( FormInitSection, true );
		Vcl.VclProperty.DisposeElement( ref __m_VCL_OutputPin );
		__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin" );
		OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_OutputPin);
		Vcl.VclProperty.DisposeElement( ref __m_VCL_InputPin );
		__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin" );
		OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPin);
		}

	~Switch()
	{
		Dispose( false );
	}

	/// <summary>
	/// Releases both pins through OWPinDispose and DisposeElement before the base disposal runs.
	/// </summary>
	protected override void __INT_Disposed( bool disposing )
	{
		OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_OutputPin);
		OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_InputPin);
		Vcl.VclProperty.DisposeElement( ref __m_VCL_OutputPin );
		Vcl.VclProperty.DisposeElement( ref __m_VCL_InputPin );
		base.__INT_Disposed( disposing );
	}
}
} // namespace Ixvotix.SignalLab

namespace Ixvotix.SignalLab.LocalImports
{
	/// <summary>
	/// Native entry points for the two pins and the two boolean settings; the bool parameters and
	/// results use the default P/Invoke marshaling of bool as a 4-byte Win32 BOOL.
	/// </summary>
	internal class Switch
	{
		[DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLSwitch_o_TSLSwitch_o_GetProperty_o_OutputPin", SetLastError=true)]
		public static extern IntPtr SLSwitch_o_TSLSwitch_o_GetProperty_o_OutputPin(IntPtr _Instance);

		[DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLSwitch_o_TSLSwitch_o_SetProperty_o_OutputPin", SetLastError=true)]
		public static extern void SLSwitch_o_TSLSwitch_o_SetProperty_o_OutputPin(IntPtr _Instance, IntPtr _Value);

		[DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLSwitch_o_TSLSwitch_o_GetProperty_o_InputPin", SetLastError=true)]
		public static extern IntPtr SLSwitch_o_TSLSwitch_o_GetProperty_o_InputPin(IntPtr _Instance);

		[DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLSwitch_o_TSLSwitch_o_SetProperty_o_InputPin", SetLastError=true)]
		public static extern void SLSwitch_o_TSLSwitch_o_SetProperty_o_InputPin(IntPtr _Instance, IntPtr _Value);

		[DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLSwitch_o_TSLSwitch_o_GetProperty_o_Enabled", SetLastError=true)]
		public static extern bool SLSwitch_o_TSLSwitch_o_GetProperty_o_Enabled(IntPtr _Instance);

		[DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLSwitch_o_TSLSwitch_o_SetProperty_o_Enabled", SetLastError=true)]
		public static extern void SLSwitch_o_TSLSwitch_o_SetProperty_o_Enabled(IntPtr _Instance, bool _Value);

		[DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLSwitch_o_TSLSwitch_o_GetProperty_o_ResetOnEnable", SetLastError=true)]
		public static extern bool SLSwitch_o_TSLSwitch_o_GetProperty_o_ResetOnEnable(IntPtr _Instance);

		[DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLSwitch_o_TSLSwitch_o_SetProperty_o_ResetOnEnable", SetLastError=true)]
		public static extern void SLSwitch_o_TSLSwitch_o_SetProperty_o_ResetOnEnable(IntPtr _Instance, bool _Value);
	}
}
