/*
 * Wraps a native subtraction component for complex signals as a designer-visible .NET component,
 * exposing two OpenWire sink pins for the positive and negative inputs. Every public constructor
 * except the protected one funnels into _VCL_InitializeDefaults, which calls OpenVcl with the name
 * TSLSubtractComplex, runs the base initialization, then rebuilds and registers both pins. Pin
 * registration and unregistration handle these two pins before delegating to the base class, and
 * __INT_Disposed releases them before the base disposes its own state. The LocalImports class
 * below declares the native get and set accessors for both pins.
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
using Ixvotix.BasicLab;


namespace Ixvotix.SignalLab {
[System.ComponentModel.Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
[System.Drawing.ToolboxBitmap(typeof(LPResFinder), "Ixvotix.SignalLab.SubtractComplex.bmp")]
[ToolboxItem(true)]
[TypeConverter(typeof(VCLCopmonentConverter))]
[Description("Combines two input complex signals by performing Subtract operation.")]
public class SubtractComplex : ComplexMultiInput
{
	/// <summary>
	/// Backing field for PositiveInputPin; the setter and _VCL_InitializeDefaults replace it with a
	/// new pin object rather than changing it.
	/// </summary>
	OpenWire.Proxy.SinkPin  __m_VCL_PositiveInputPin = default;

	OpenWire.Proxy.SinkPin  __m_VCL_NegativeInputPin = default;

	static SubtractComplex()
	{
		// Maps the native class name to this .NET type in the global name table the first time the
		// type is touched.
		Vcl.TGlobalMap.RegisterVclName( "TSLSubtractComplex", "Ixvotix.SignalLab.SubtractComplex"); 
	}
	/// <summary>
	/// Calling this empty method runs the static constructor, so the name registration happens
	/// before any instance exists; new hides the base member of the same name.
	/// </summary>
	public static new void ____ForceInit____()
	{
	}
	
	[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
	[Category( "OpenWire" )]
	[Browsable( true )]
	[Description( "The positive input pin for the subtraction." )]
	public virtual OpenWire.Proxy.SinkPin PositiveInputPin
	{
		get
		{
			return __m_VCL_PositiveInputPin;
		}
		set
		{
			// The old pin is kept so it is disposed only after the replacement, built from value,
			// has been registered.
			var LOldObject = PositiveInputPin;
			Vcl.VclProperty.DisposeElement( ref __m_VCL_PositiveInputPin );
			__m_VCL_PositiveInputPin = new OpenWire.Proxy.SinkPin( this, "PositiveInputPin", value);
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_PositiveInputPin);
			LOldObject.Dispose();
		}
	}
	
	[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
	[Category( "OpenWire" )]
	[Browsable( true )]
	[Description( "The negative input pin for the subtraction." )]
	public virtual OpenWire.Proxy.SinkPin NegativeInputPin
	{
		get
		{
			return __m_VCL_NegativeInputPin;
		}
		set
		{
			var LOldObject = NegativeInputPin;
			Vcl.VclProperty.DisposeElement( ref __m_VCL_NegativeInputPin );
			__m_VCL_NegativeInputPin = new OpenWire.Proxy.SinkPin( this, "NegativeInputPin", value);
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_NegativeInputPin);
			LOldObject.Dispose();
		}
	}
	
	public override void _VCL_RegisterPins()
	{
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_PositiveInputPin);
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_NegativeInputPin);
		base._VCL_RegisterPins();
	}
	
	public override void _VCL_UnRegisterPins()
	{
			OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_PositiveInputPin);
			OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_NegativeInputPin);
		base._VCL_UnRegisterPins();
	}
	
	/// <summary>
	/// Does nothing while m_InUpdate is above zero, so an object still inside a constructor is not
	/// reinitialized; unless called from AddRange, internal storage is dropped after
	/// initialization.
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

	public SubtractComplex() : 
			base(null, null, true)
	{
		_VCL_InitializeDefaults( false, false );
	}

	/// <summary>
	/// m_InUpdate is raised around initialization, so the third OpenVcl argument, m_FromDesignMode
	/// || m_InUpdate == 0, reduces to m_FromDesignMode; with m_FromDesignMode false it is passed as
	/// false.
	/// </summary>
	public SubtractComplex(IComponent root) : 
			base(null, root, false)
	{
		m_InUpdate++;
		_VCL_InitializeDefaults( root != null, false );
		m_InUpdate--;
	}

	public SubtractComplex(IContainer container) : 
			base(container, null, false)
	{
		m_InUpdate++;
		_VCL_InitializeDefaults( container != null, false );
		m_InUpdate--;
	}

	public SubtractComplex(bool FormInitSection) : 
			base(null, null, false)
	{
		_VCL_InitializeDefaults( FormInitSection, false );
	}
	/// <summary>
	/// FormInitSection is not read here; root != null is passed instead, and m_InLayerUpdate is
	/// raised rather than m_InUpdate, so OpenVcl sees m_InUpdate unchanged.
	/// </summary>
	public SubtractComplex(IComponent root, bool FormInitSection) : 
			base(null, root, false)
	{
		m_InLayerUpdate++;
		_VCL_InitializeDefaults( root != null, false );
		m_InLayerUpdate--;
	}

	/// <summary>
	/// Passes all three arguments straight to the base without calling _VCL_InitializeDefaults.
	/// </summary>
	protected SubtractComplex(IContainer container, IComponent root, bool from_default) : 
			base(container, root, from_default)
	{
	}

	private static IntPtr _LoadVCLLibrary_()
	{
	return Package.Get_Package();
	}

	protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
	{
		// The returned pointer is discarded; the call only makes sure Package.Get_Package has run
		// before OpenVcl.
		_LoadVCLLibrary_();
		if( ! Opened )
			OpenVcl( "TSLSubtractComplex", FormInitSection, m_FromDesignMode || m_InUpdate == 0, false);
		// The base always receives Opened as true, so the open step, if any, is the one above.
		base._VCL_InitializeDefaults( FormInitSection, true );
		// Existing pins are disposed before new ones are built, so repeated initialization through
		// MakeVCLInstance does not leave the previous pin objects undisposed.
		Vcl.VclProperty.DisposeElement( ref __m_VCL_PositiveInputPin );
		__m_VCL_PositiveInputPin = new OpenWire.Proxy.SinkPin( this, "PositiveInputPin" );
		OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_PositiveInputPin);
		Vcl.VclProperty.DisposeElement( ref __m_VCL_NegativeInputPin );
		__m_VCL_NegativeInputPin = new OpenWire.Proxy.SinkPin( this, "NegativeInputPin" );
		OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_NegativeInputPin);
		}

	~SubtractComplex()
	{
		Dispose( false );
	}

	/// <summary>
	/// Each pin goes through OWPinDispose and then DisposeElement, which takes the field by ref,
	/// before the base releases its own resources.
	/// </summary>
	protected override void __INT_Disposed( bool disposing )
	{
		OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_PositiveInputPin);
		OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_NegativeInputPin);
		Vcl.VclProperty.DisposeElement( ref __m_VCL_PositiveInputPin );
		Vcl.VclProperty.DisposeElement( ref __m_VCL_NegativeInputPin );
		base.__INT_Disposed( disposing );
	}
}
} // namespace Ixvotix.SignalLab

namespace Ixvotix.SignalLab.LocalImports
{
	/// <summary>
	/// P/Invoke declarations for the native package's get and set entry points of the two pin
	/// properties; SetLastError lets callers read the native error code through
	/// Marshal.GetLastWin32Error.
	/// </summary>
	internal class SubtractComplex
	{
		[DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLSubtractComplex_o_TSLSubtractComplex_o_GetProperty_o_PositiveInputPin", SetLastError=true)]
		public static extern IntPtr SLSubtractComplex_o_TSLSubtractComplex_o_GetProperty_o_PositiveInputPin(IntPtr _Instance);

		[DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLSubtractComplex_o_TSLSubtractComplex_o_SetProperty_o_PositiveInputPin", SetLastError=true)]
		public static extern void SLSubtractComplex_o_TSLSubtractComplex_o_SetProperty_o_PositiveInputPin(IntPtr _Instance, IntPtr _Value);

		[DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLSubtractComplex_o_TSLSubtractComplex_o_GetProperty_o_NegativeInputPin", SetLastError=true)]
		public static extern IntPtr SLSubtractComplex_o_TSLSubtractComplex_o_GetProperty_o_NegativeInputPin(IntPtr _Instance);

		[DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLSubtractComplex_o_TSLSubtractComplex_o_SetProperty_o_NegativeInputPin", SetLastError=true)]
		public static extern void SLSubtractComplex_o_TSLSubtractComplex_o_SetProperty_o_NegativeInputPin(IntPtr _Instance, IntPtr _Value);
	}
}
