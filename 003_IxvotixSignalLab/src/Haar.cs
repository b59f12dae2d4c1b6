/*
 * Wraps a native single-level Haar transform component for OpenWire; it owns one input sink pin
 * and two source pins for the detail and coarse outputs. Construction, or a later MakeVCLInstance
 * call, runs _VCL_InitializeDefaults. That method loads the package, opens the native instance,
 * lets the base initialize, and then rebuilds and registers the three pins. _VCL_RegisterPins and
 * _VCL_UnRegisterPins announce or withdraw those same pins, and __INT_Disposed releases them
 * before the base tears the component down.
 */
namespace Ixvotix.SignalLab
{
[System.ComponentModel.Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
[System.Drawing.ToolboxBitmap(typeof(LPResFinder), "Ixvotix.SignalLab.Haar.bmp")]
[System.ComponentModel.Description("Performs Forward single-level discrete wavelet Haar transformation.")]
[System.ComponentModel.TypeConverter(typeof(Vcl.VCLCopmonentConverter))]
[System.ComponentModel.ToolboxItem(true)]
public class Haar : Vcl.VclComponent
{
	// OpenWire
	private OpenWire.Proxy.SinkPin				__m_VCL_InputPin;
	private OpenWire.Proxy.SourcePin				__m_VCL_DetailOutputPin;
	private OpenWire.Proxy.SourcePin				__m_VCL_CoarseOutputPin;

	static Haar()
	{
		// Maps the native class name to this managed type name in the global map; as a static
		// constructor it runs once per type.
		Vcl.TGlobalMap.RegisterVclName( "TSLHaar", "Ixvotix.SignalLab.Haar" );
	}
	/// <summary>
	/// Empty on purpose: calling any static member forces the static constructor, and with it the
	/// name registration, to run first.
	/// </summary>
	public static void ____ForceInit____()	{}

	// OpenWire
	[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
	[System.ComponentModel.Category("OpenWire")]
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.Description("The Real(double) Input Pin of the filter.")]
	public virtual OpenWire.Proxy.SinkPin InputPin
	{
		get{ return __m_VCL_InputPin; }
		// DisposeElement releases the old pin before the new one is built; the saved reference is
		// disposed again after registration, which Dispose allows.
		set{ OpenWire.Proxy.SinkPin OldValue = InputPin; Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>( ref __m_VCL_InputPin ); __m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin", value ); OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPin ); OldValue.Dispose(); }
	}

	// OpenWire
	[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
	[System.ComponentModel.Category("OpenWire")]
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.Description("Real(double) Output Pin of the component, for the detail \"high frequency” component of the input signal.")]
	public virtual OpenWire.Proxy.SourcePin DetailOutputPin
	{
		get{ return __m_VCL_DetailOutputPin; }
		// Same replace pattern as InputPin: a new pin is built from the supplied value under the
		// fixed name and registered, and only then is the saved old reference disposed.
		set{ OpenWire.Proxy.SourcePin OldValue = DetailOutputPin; Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>( ref __m_VCL_DetailOutputPin ); __m_VCL_DetailOutputPin = new OpenWire.Proxy.SourcePin( this, "DetailOutputPin", value ); OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_DetailOutputPin ); OldValue.Dispose(); }
	}

	// OpenWire
	[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
	[System.ComponentModel.Category("OpenWire")]
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.Description("Real(double) Output Pin of the component, for the coarse “low frequency” component of the input signal.")]
	public virtual OpenWire.Proxy.SourcePin CoarseOutputPin
	{
		get{ return __m_VCL_CoarseOutputPin; }
		set{ OpenWire.Proxy.SourcePin OldValue = CoarseOutputPin; Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>( ref __m_VCL_CoarseOutputPin ); __m_VCL_CoarseOutputPin = new OpenWire.Proxy.SourcePin( this, "CoarseOutputPin", value ); OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_CoarseOutputPin ); OldValue.Dispose(); }
	}

	// OpenWire
	public override void _VCL_RegisterPins()
	{
		OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPin );
		OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_DetailOutputPin );
		OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_CoarseOutputPin );
		// This class registers its own pins before the base class registers its pins.
		base._VCL_RegisterPins();
	}

	// OpenWire
	public override void _VCL_UnRegisterPins()
	{
		OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_InputPin );
		OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_DetailOutputPin );
		OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_CoarseOutputPin );
		base._VCL_UnRegisterPins();
	}

	public override void MakeVCLInstance( bool FromAddRange )
	{
		// Skipped while a constructor holds m_InUpdate above zero, because that constructor
		// already calls _VCL_InitializeDefaults itself.
		if( m_InUpdate == 0 )
		{
			_VCL_InitializeDefaults( false, false );
			// When called from AddRange, the buffered storage is kept; otherwise it is discarded
			// after reinitialization.
			if( !FromAddRange )
				VCL_DestroyIntStorage();
		}
	}

	public Haar() : base( null, null, true )// Initializes defaults
	{
		// The parameterless constructor passes from_default as true to the base and initializes
		// with FormInitSection false.
		_VCL_InitializeDefaults( false, false );
	}

	public Haar( System.ComponentModel.IComponent root ) : base( null, root, false )// Initializes defaults
	{
		++m_InUpdate;
		_VCL_InitializeDefaults( root != null, false );
		--m_InUpdate;
	}

	public Haar( System.ComponentModel.IContainer container ) : base( container, null, false )// Initializes defaults
	{
		++m_InUpdate;
		_VCL_InitializeDefaults( container != null, false );
		--m_InUpdate;
	}

	public Haar( bool FormInitSection ) : base( null, null, false )// Initializes defaults
	{
		_VCL_InitializeDefaults( FormInitSection, false );
	}

	public Haar( System.ComponentModel.IComponent root, bool FormInitSection ) : base( null, root, false )// Initializes defaults
	{
		++m_InLayerUpdate;
		_VCL_InitializeDefaults( root != null, false );
		--m_InLayerUpdate;
	}

	protected Haar( System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default ) : base( container, root, from_default )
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
			OpenVcl( "TSLHaar", FormInitSection, m_FromDesignMode || m_InUpdate == 0, false );
		// The base is called after OpenVcl with Opened set to true, the same flag this method uses
		// to skip OpenVcl.
		base._VCL_InitializeDefaults( FormInitSection, true );
		// Each existing pin is disposed before its replacement is made, so re-running
		// initialization from MakeVCLInstance leaves one pin under each name.
		Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>( ref __m_VCL_InputPin );
		__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin" );
		OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPin );
		Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>( ref __m_VCL_DetailOutputPin );
		__m_VCL_DetailOutputPin = new OpenWire.Proxy.SourcePin( this, "DetailOutputPin" );
		OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_DetailOutputPin );
		Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>( ref __m_VCL_CoarseOutputPin );
		__m_VCL_CoarseOutputPin = new OpenWire.Proxy.SourcePin( this, "CoarseOutputPin" );
		OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_CoarseOutputPin );
	}

	~Haar()
	{
		// Dispose(false) marks finalizer cleanup, where other managed objects may already have
		// been finalized.
		Dispose( false );
	}

	// Managed: IVCL
	protected override void __INT_Disposed( bool disposing )
	{
		// Pins are first disposed through OpenWire, then released through DisposeElement, and only
		// after that does the base dispose the component.
		OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_InputPin );
		OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_DetailOutputPin );
		OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_CoarseOutputPin );
		// Unmanaged: OpenWire
		Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>( ref __m_VCL_InputPin );
		Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>( ref __m_VCL_DetailOutputPin );
		Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>( ref __m_VCL_CoarseOutputPin );
		base.__INT_Disposed( disposing );
	}
}
}
