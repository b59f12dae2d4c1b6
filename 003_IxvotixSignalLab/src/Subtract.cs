/*
 * Wraps a native two-input subtraction component, adding a positive and a negative input pin on
 * top of the multi-input base class. The import class declares the native getters and setters for
 * those two pins. Construction goes through _VCL_InitializeDefaults, which opens the native
 * instance by its registered name, runs the base initialization, and then recreates and registers
 * both pin proxies. Pin unregistration and disposal handle the same two pins before deferring to
 * the base class.
 */
namespace Ixvotix.SignalLab
{
	[System.ComponentModel.TypeConverter( typeof(Vcl.VCLCopmonentConverter) )]
	[System.ComponentModel.Designer( "Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design" )]
	[System.ComponentModel.Description( "Combines two input real signals by performing Subtract operation." )]
	[System.Drawing.ToolboxBitmap(typeof(global::LPResFinder), "Ixvotix.SignalLab.Subtract.bmp")]
	[System.ComponentModel.ToolboxItem( true )]
	public class Subtract: Ixvotix.BasicLab.RealMultiInput
	{
		/// <summary>
		/// Proxies for the two inputs. Both are rebuilt by _VCL_InitializeDefaults and by their
		/// setters, and are registered each time they are rebuilt.
		/// </summary>
		OpenWire.Proxy.SinkPin __m_VCL_PositiveInputPin;
		OpenWire.Proxy.SinkPin __m_VCL_NegativeInputPin;
		
		/// <summary>
		/// Records the pairing of the native class name with this managed type name, once for the
		/// type.
		/// </summary>
		static Subtract()
		{
			Vcl.TGlobalMap.RegisterVclName( "TSLSubtract", "Ixvotix.SignalLab.Subtract" );
		}
		
		/// <summary>
		/// Empty; calling it forces the static constructor to run.
		/// </summary>
		static public void ____ForceInit____() {}
		
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Category("OpenWire")]
		[System.ComponentModel.Description("The positive input pin for the subtraction.")]
		public virtual OpenWire.Proxy.SinkPin PositiveInputPin
		{
			get { return __m_VCL_PositiveInputPin; }
			// Creates a fresh proxy from the given pin, registers it, and then disposes the proxy
			// held before the call. NegativeInputPin does the same for the other input.
			set
			{
				OpenWire.Proxy.SinkPin OldValue = PositiveInputPin;
				
				Vcl.VclProperty.DisposeElement( ref __m_VCL_PositiveInputPin /*GEN-4*/ );
				__m_VCL_PositiveInputPin = new OpenWire.Proxy.SinkPin(this, "PositiveInputPin", value);
				OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_PositiveInputPin );
				
				OldValue.Dispose();

			}
		}
		
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Category("OpenWire")]
		[System.ComponentModel.Description("The negative input pin for the subtraction.")]
		public virtual OpenWire.Proxy.SinkPin NegativeInputPin
		{
			get { return __m_VCL_NegativeInputPin; }
			set
			{
				OpenWire.Proxy.SinkPin OldValue = NegativeInputPin;
				
				Vcl.VclProperty.DisposeElement( ref __m_VCL_NegativeInputPin /*GEN-4*/ );
				__m_VCL_NegativeInputPin = new OpenWire.Proxy.SinkPin(this, "NegativeInputPin", value);
				OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_NegativeInputPin );
				
				OldValue.Dispose();
				
			}
		}
		
		
		/// <summary>
		/// Registers the positive pin and then the negative pin before the base class's pins.
		/// Unregistration below uses the same order.
		/// </summary>
		public override void _VCL_RegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_PositiveInputPin );
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_NegativeInputPin );
			base._VCL_RegisterPins();
		}
		
		public override void _VCL_UnRegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_PositiveInputPin );
			OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_NegativeInputPin );
			base._VCL_UnRegisterPins();
		}
		
		/// <summary>
		/// Re-initializes only when m_InUpdate is zero, and destroys the internal storage
		/// afterwards unless the call comes from a range add.
		/// </summary>
		public override void MakeVCLInstance( bool FromAddRange )
		{
			if( m_InUpdate == 0 )
			{
				_VCL_InitializeDefaults( false, false );
				if( !FromAddRange )
					this.VCL_DestroyIntStorage();
			}
		}
		
		/// <summary>
		/// Default construction: from_default is true and m_InUpdate is not raised.
		/// </summary>
		public Subtract() : base( null, null, true )
		{
			_VCL_InitializeDefaults( false, false );
		}
		
		/// <summary>
		/// Raising m_InUpdate here makes OpenVcl's third argument false unless m_FromDesignMode is
		/// set.
		/// </summary>
		public Subtract( System.ComponentModel.IComponent root) : base( null, root, false )
		{
			m_InUpdate++;
			_VCL_InitializeDefaults( root != null, false );
			m_InUpdate--;
		}
		
		public Subtract( System.ComponentModel.IContainer container) : base( container, null, false )
		{
			m_InUpdate++;
			_VCL_InitializeDefaults( container != null, false );
			m_InUpdate--;
		}
		
		public Subtract(bool FormInitSection) : base( null, null, false )
		{
			_VCL_InitializeDefaults( FormInitSection, false );
		}
		
		/// <summary>
		/// Uses m_InLayerUpdate rather than m_InUpdate, and the form-init flag comes from root !=
		/// null.
		/// </summary>
		public Subtract(  System.ComponentModel.IComponent root, bool FormInitSection) : base( null, root, false )
		{
			m_InLayerUpdate++;
			_VCL_InitializeDefaults( root != null, false );
			m_InLayerUpdate--;
		}

		/// <summary>
		/// Performs no initialization, so both pins stay unset until _VCL_InitializeDefaults runs.
		/// </summary>
		protected Subtract( System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default ) :
			base( container, root, from_default )
		{
		}
		
		/// <summary>
		/// Returns the package handle, which _VCL_InitializeDefaults ignores.
		/// </summary>
		static nint _LoadVCLLibrary_()
		{
			return Package.Get_Package();
		}
		
		/// <summary>
		/// Opens the native instance unless Opened is true, then initializes the base class before
		/// this class replaces its pins. Each pin is disposed before a new one is built, so
		/// repeated calls keep exactly one proxy per input.
		/// </summary>
		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{
			_LoadVCLLibrary_();
			if( !Opened )
			{
				OpenVcl( "TSLSubtract", FormInitSection, m_FromDesignMode || m_InUpdate == 0, false );
			}
			base._VCL_InitializeDefaults( FormInitSection, true );
			
			
			// Subtract
			Vcl.VclProperty.DisposeElement( ref __m_VCL_PositiveInputPin /*GEN-4*/ );
			__m_VCL_PositiveInputPin = new OpenWire.Proxy.SinkPin( this, "PositiveInputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_PositiveInputPin );
			Vcl.VclProperty.DisposeElement( ref __m_VCL_NegativeInputPin /*GEN-4*/ );
			__m_VCL_NegativeInputPin = new OpenWire.Proxy.SinkPin( this, "NegativeInputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_NegativeInputPin );
		}
		

		/// <summary>
		/// Passes false to Dispose; this class's teardown below does not depend on the flag.
		/// </summary>
		~Subtract()
		{
			Dispose( false );
		}
		
		/// <summary>
		/// Runs OWPinDispose on both pins first, then disposes and clears the proxies, and only
		/// then lets the base class tear down its own state.
		/// </summary>
		protected override void __INT_Disposed( bool disposing )
		{
			OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_PositiveInputPin );
			OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_NegativeInputPin );
			Vcl.VclProperty.DisposeElement( ref __m_VCL_PositiveInputPin /*GEN-4*/ );
			Vcl.VclProperty.DisposeElement( ref __m_VCL_NegativeInputPin /*GEN-4*/ );
			base.__INT_Disposed( disposing );
		}
	}
}

namespace Ixvotix.SignalLab.LocalImports
{
	/// <summary>
	/// Native getters and setters for the two input pins, keyed by the native instance handle.
	/// </summary>
	class Subtract // (Component)
	{
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern nint SLSubtract_o_TSLSubtract_o_GetProperty_o_PositiveInputPin( nint _Instance );
		
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern void SLSubtract_o_TSLSubtract_o_SetProperty_o_PositiveInputPin( nint _Instance, nint _Value );
		
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern nint SLSubtract_o_TSLSubtract_o_GetProperty_o_NegativeInputPin( nint _Instance );
		
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern void SLSubtract_o_TSLSubtract_o_SetProperty_o_NegativeInputPin( nint _Instance, nint _Value );
	}
}
