/*
 * Wraps a native polar-to-Cartesian component so that it can be placed and wired in a .NET
 * designer. Magnitude and phase arrive on two sink pins, and the result leaves on one source pin.
 * Every public constructor ends in _VCL_InitializeDefaults, which gets the package handle, opens
 * the native object by its registered class name, runs the base setup and then rebuilds and
 * registers the pins. The register, unregister and dispose overrides handle this class's three
 * pins before passing control to the base class.
 */
using System;

namespace Ixvotix.SignalLab
{
	[System.ComponentModel.Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
	[System.ComponentModel.ToolboxItem(true)]
	[System.Drawing.ToolboxBitmap(typeof(LPResFinder), "Ixvotix.SignalLab.PolarToCart.bmp")]
	[System.ComponentModel.Description( "Converts the polar form magnitude/phase pairs stored in input signals to Cartesian coordinate form."  )]
	[System.ComponentModel.TypeConverterAttribute( typeof( Vcl.VCLCopmonentConverter ))]
	public partial class PolarToCart
 : Ixvotix.BasicLab.MultiInput
	{
		/// <summary>
		/// Maps the native class name to this .NET type in a global table, so the mapping is in
		/// place before any instance is created.
		/// </summary>
		static PolarToCart()
		{
			Vcl.TGlobalMap.RegisterVclName( "TSLPolarToCart", "Ixvotix.SignalLab.PolarToCart" );
		}

		/// <summary>
		/// Has no body, but calling it forces the static constructor above to run, because touching
		/// a static member triggers type initialization.
		/// </summary>
		public static void ____ForceInit____()
		{
		}

		private OpenWire.Proxy.SinkPin __m_VCL_MagnInputPin;
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.Category( "OpenWire"  )]
		[System.ComponentModel.Description( "The Magnitude Input Pin of the component."  )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		public virtual OpenWire.Proxy.SinkPin MagnInputPin
		{
			get
			{
				return __m_VCL_MagnInputPin;
			}
			
			set
			{
				// The setter does not reuse the pin. It captures the current pin, clears the
				// field, builds a new SinkPin under the same property name from the assigned
				// value, and registers it.
				OpenWire.Proxy.SinkPin OldPin = MagnInputPin;
				Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>( ref __m_VCL_MagnInputPin );
				__m_VCL_MagnInputPin = new OpenWire.Proxy.SinkPin ( this, "MagnInputPin", value );
				OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_MagnInputPin );
				OldPin.Dispose();
			}
		}

		private OpenWire.Proxy.SinkPin __m_VCL_PhaseInputPin;
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.Category( "OpenWire"  )]
		[System.ComponentModel.Description( "The Phase Input Pin of the component."  )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		public virtual OpenWire.Proxy.SinkPin PhaseInputPin
		{
			get
			{
				return __m_VCL_PhaseInputPin;
			}
			
			set
			{
				// Same replace-and-register pattern as MagnInputPin.
				OpenWire.Proxy.SinkPin OldPin = PhaseInputPin;
				Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>( ref __m_VCL_PhaseInputPin );
				__m_VCL_PhaseInputPin = new OpenWire.Proxy.SinkPin ( this, "PhaseInputPin", value );
				OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_PhaseInputPin );
				OldPin.Dispose();
			}
		}

		private OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
		[System.ComponentModel.Category( "OpenWire"  )]
		[System.ComponentModel.Description( "The Complex output pin of the component."  )]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		public virtual OpenWire.Proxy.SourcePin OutputPin
		{
			get
			{
				return __m_VCL_OutputPin;
			}
			
			set
			{
				OpenWire.Proxy.SourcePin OldPin = OutputPin;
				Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>( ref __m_VCL_OutputPin );
				__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin ( this, "OutputPin", value );
				OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_OutputPin );
				OldPin.Dispose();
			}
		}

		/// <summary>
		/// This class's pins are registered first and the base class's pins after them;
		/// _VCL_UnRegisterPins below uses the same order.
		/// </summary>
		public override void _VCL_RegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_MagnInputPin );
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_PhaseInputPin );
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_OutputPin );
			base._VCL_RegisterPins();
		}

		public override void _VCL_UnRegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_MagnInputPin );
			OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_PhaseInputPin );
			OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_OutputPin );
			base._VCL_UnRegisterPins();
		}

		/// <summary>
		/// Acts only when no update is in progress. It reinitializes the native object and pins,
		/// and it calls VCL_DestroyIntStorage unless the call comes from adding a range.
		/// </summary>
		public override void MakeVCLInstance( bool FromAddRange )
		{
			if( m_InUpdate == 0 )
			{
				_VCL_InitializeDefaults( false, false );
				if( ! FromAddRange )
					VCL_DestroyIntStorage();
			}
		}

		public PolarToCart() : base( null, null, true )
		{
			_VCL_InitializeDefaults( false, false );
		}

		/// <summary>
		/// Raising m_InUpdate from 0 to 1 makes the OpenVcl flag (m_FromDesignMode || m_InUpdate ==
		/// 0) depend only on m_FromDesignMode. The parameterless constructor leaves m_InUpdate at
		/// zero, so for it the flag is true.
		/// </summary>
		public PolarToCart( System.ComponentModel.IComponent root ) : base( null, root, false )
		{
			++m_InUpdate;
			_VCL_InitializeDefaults( root != null ? true : false, false );
			--m_InUpdate;
		}

		public PolarToCart( System.ComponentModel.IContainer container ) : base( container, null, false )
		{
			++m_InUpdate;
			_VCL_InitializeDefaults( container != null ? true : false, false );
			--m_InUpdate;
		}

		public PolarToCart( bool FormInitSection ) : base( null, null, false )
		{
			_VCL_InitializeDefaults( FormInitSection, false );
		}

		/// <summary>
		/// Raises m_InLayerUpdate instead of m_InUpdate, so the OpenVcl flag is computed as if no
		/// update were running.
		/// </summary>
		public PolarToCart( System.ComponentModel.IComponent root, bool FormInitSection ) : base( null, root, false )
		{
			++m_InLayerUpdate;
			_VCL_InitializeDefaults( root != null ? true : false, false );
			--m_InLayerUpdate;
		}

		/// <summary>
		/// Calls only the base constructor, so the pin fields stay null until
		/// _VCL_InitializeDefaults runs.
		/// </summary>
		protected PolarToCart( System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default ) : base( container, root, from_default )
		{
		}

		private static IntPtr _LoadVCLLibrary_()
		{
			return Package.Get_Package();
		}

		/// <summary>
		/// OpenVcl runs only when Opened is false, and the base setup is called with Opened set to
		/// true. Each pin is then disposed, recreated and registered, so a repeated call from
		/// MakeVCLInstance replaces the pins instead of adding more.
		/// </summary>
		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{
			_LoadVCLLibrary_();
			if( ! Opened )
				OpenVcl( "TSLPolarToCart", FormInitSection, m_FromDesignMode || m_InUpdate == 0, false );
			__Internal__InitializeBlock = true;
			base._VCL_InitializeDefaults( FormInitSection, true );
			Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>( ref __m_VCL_MagnInputPin );
			__m_VCL_MagnInputPin = new OpenWire.Proxy.SinkPin ( this, "MagnInputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_MagnInputPin );
			Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>( ref __m_VCL_PhaseInputPin );
			__m_VCL_PhaseInputPin = new OpenWire.Proxy.SinkPin ( this, "PhaseInputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_PhaseInputPin );
			Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>( ref __m_VCL_OutputPin );
			__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin ( this, "OutputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_OutputPin );
		}

		/// <summary>
		/// Dispose(false) follows the standard pattern for a finalizer, which should not touch
		/// other managed objects.
		/// </summary>
		~PolarToCart()
		{
			Dispose( false );
		}

		/// <summary>
		/// Each pin goes through OWPinDispose first and is then disposed and cleared by
		/// DisposeElement, all before the base class cleans up.
		/// </summary>
		protected override void __INT_Disposed( bool disposing )
		{
			OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_MagnInputPin );
			OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_PhaseInputPin );
			OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_OutputPin );
			Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>( ref __m_VCL_MagnInputPin );
			Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>( ref __m_VCL_PhaseInputPin );
			Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>( ref __m_VCL_OutputPin );
			base.__INT_Disposed( disposing );
		}
	}
}

namespace Ixvotix.SignalLab.LocalImports
{
	/// <summary>
	/// Native functions that read or write each pin as a raw pointer for a given native instance
	/// handle; SetLastError lets callers fetch the native error code through
	/// Marshal.GetLastWin32Error.
	/// </summary>
	class PolarToCart
	{
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern IntPtr SLPolarToCart_o_TSLPolarToCart_o_GetProperty_o_MagnInputPin( IntPtr _Instance );
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern void SLPolarToCart_o_TSLPolarToCart_o_SetProperty_o_MagnInputPin( IntPtr _Instance, IntPtr _Value );
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern IntPtr SLPolarToCart_o_TSLPolarToCart_o_GetProperty_o_PhaseInputPin( IntPtr _Instance );
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern void SLPolarToCart_o_TSLPolarToCart_o_SetProperty_o_PhaseInputPin( IntPtr _Instance, IntPtr _Value );
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern IntPtr SLPolarToCart_o_TSLPolarToCart_o_GetProperty_o_OutputPin( IntPtr _Instance );
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern void SLPolarToCart_o_TSLPolarToCart_o_SetProperty_o_OutputPin( IntPtr _Instance, IntPtr _Value );
	}
}
