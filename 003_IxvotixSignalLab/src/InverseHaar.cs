/*
 * Wraps a native inverse single-level Haar transform for OpenWire. It adds detail and coarse sink
 * pins on top of the pins its multi-input base class provides. Registering the native class name,
 * opening the native instance, rebuilding the pins and disposing them follow the same sequence as
 * the forward Haar component. Here the base is RealMultiInput, so base calls also cover the
 * inherited inputs.
 */
namespace Ixvotix.SignalLab
{
[System.ComponentModel.Description("Performs Inverse single-level discrete wavelet Haar transformation.")]
[System.ComponentModel.ToolboxItem(true)]
[System.ComponentModel.Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
[System.ComponentModel.TypeConverter(typeof(Vcl.VCLCopmonentConverter))]
[System.Drawing.ToolboxBitmap(typeof(LPResFinder), "Ixvotix.SignalLab.InverseHaar.bmp")]
public class InverseHaar : Ixvotix.BasicLab.RealMultiInput
{
	// OpenWire
	private OpenWire.Proxy.SinkPin				__m_VCL_DetailInputPin;
	private OpenWire.Proxy.SinkPin				__m_VCL_CoarseInputPin;

	static InverseHaar()
	{
		// Registers the native class name for this type once, when the static constructor runs.
		Vcl.TGlobalMap.RegisterVclName( "TSLInverseHaar", "Ixvotix.SignalLab.InverseHaar" );
	}
	/// <summary>
	/// Calling this empty method forces the static constructor, and therefore the name
	/// registration, to run.
	/// </summary>
	public static void ____ForceInit____()	{}

	// OpenWire
	[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
	[System.ComponentModel.Category("OpenWire")]
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.Description("Real(double) Input Pin of the component, for the detail \"high frequency” component of the output signal.")]
	public virtual OpenWire.Proxy.SinkPin DetailInputPin
	{
		get{ return __m_VCL_DetailInputPin; }
		// The old pin is released through DisposeElement before the new pin is built from the
		// supplied value, then the saved reference is disposed after registration.
		set{ OpenWire.Proxy.SinkPin OldValue = DetailInputPin; Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>( ref __m_VCL_DetailInputPin ); __m_VCL_DetailInputPin = new OpenWire.Proxy.SinkPin( this, "DetailInputPin", value ); OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_DetailInputPin ); OldValue.Dispose(); }
	}

	// OpenWire
	[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
	[System.ComponentModel.Category("OpenWire")]
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.Description("Real(double) Input Pin of the component, for the coarse “low frequency” component of the output signal.")]
	public virtual OpenWire.Proxy.SinkPin CoarseInputPin
	{
		get{ return __m_VCL_CoarseInputPin; }
		set{ OpenWire.Proxy.SinkPin OldValue = CoarseInputPin; Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>( ref __m_VCL_CoarseInputPin ); __m_VCL_CoarseInputPin = new OpenWire.Proxy.SinkPin( this, "CoarseInputPin", value ); OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_CoarseInputPin ); OldValue.Dispose(); }
	}

	// OpenWire
	public override void _VCL_RegisterPins()
	{
		OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_DetailInputPin );
		OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_CoarseInputPin );
		// The two local pins are registered before the base class registers the inherited input
		// pins.
		base._VCL_RegisterPins();
	}

	// OpenWire
	public override void _VCL_UnRegisterPins()
	{
		OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_DetailInputPin );
		OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_CoarseInputPin );
		// Withdrawal follows the same order as registration: local pins first, then the base.
		base._VCL_UnRegisterPins();
	}

	public override void MakeVCLInstance( bool FromAddRange )
	{
		// A constructor that has raised m_InUpdate runs initialization itself, so this call does
		// nothing in that case.
		if( m_InUpdate == 0 )
		{
			_VCL_InitializeDefaults( false, false );
			// The buffered storage is dropped unless the call came from AddRange.
			if( !FromAddRange )
				VCL_DestroyIntStorage();
		}
	}

	public InverseHaar() : base( null, null, true )// Initializes defaults
	{
		_VCL_InitializeDefaults( false, false );
	}

	public InverseHaar( System.ComponentModel.IComponent root ) : base( null, root, false )// Initializes defaults
	{
		++m_InUpdate;
		_VCL_InitializeDefaults( root != null, false );
		--m_InUpdate;
	}

	public InverseHaar( System.ComponentModel.IContainer container ) : base( container, null, false )// Initializes defaults
	{
		++m_InUpdate;
		_VCL_InitializeDefaults( container != null, false );
		--m_InUpdate;
	}

	public InverseHaar( bool FormInitSection ) : base( null, null, false )// Initializes defaults
	{
		_VCL_InitializeDefaults( FormInitSection, false );
	}

	public InverseHaar( System.ComponentModel.IComponent root, bool FormInitSection ) : base( null, root, false )// Initializes defaults
	{
		++m_InLayerUpdate;
		_VCL_InitializeDefaults( root != null, false );
		--m_InLayerUpdate;
	}

	protected InverseHaar( System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default ) : base( container, root, from_default )
	{
	}

	static System.IntPtr _LoadVCLLibrary_()
	{
		return Ixvotix.SignalLab.Package.Get_Package();
	}

	protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
	{
		_LoadVCLLibrary_();
		if( !Opened )
			OpenVcl( "TSLInverseHaar", FormInitSection, m_FromDesignMode || m_InUpdate == 0, false );
		// Base initialization runs with Opened true, after this class has opened the native
		// instance.
		base._VCL_InitializeDefaults( FormInitSection, true );
		// Disposing before recreating keeps exactly one pin per name when initialization is
		// repeated.
		Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>( ref __m_VCL_DetailInputPin );
		__m_VCL_DetailInputPin = new OpenWire.Proxy.SinkPin( this, "DetailInputPin" );
		OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_DetailInputPin );
		Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>( ref __m_VCL_CoarseInputPin );
		__m_VCL_CoarseInputPin = new OpenWire.Proxy.SinkPin( this, "CoarseInputPin" );
		OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_CoarseInputPin );
	}

	~InverseHaar()
	{
		// Finalizer path: Dispose(false) signals that only unmanaged cleanup is appropriate.
		Dispose( false );
	}

	// Managed: IVCL
	protected override void __INT_Disposed( bool disposing )
	{
		// OpenWire disposes both pins first, then DisposeElement releases the fields, and finally
		// the base disposes its own inputs and the component.
		OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_DetailInputPin );
		OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_CoarseInputPin );
		// Unmanaged: OpenWire
		Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>( ref __m_VCL_DetailInputPin );
		Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>( ref __m_VCL_CoarseInputPin );
		base.__INT_Disposed( disposing );
	}
}
}
