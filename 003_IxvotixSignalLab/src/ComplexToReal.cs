/*
 * Presents a native complex-to-real converter as a designer component exposing two OpenWire source
 * pins, one for the real part and one for the imaginary part. It holds no property storage; its
 * own state is the two pin proxy fields. _VCL_InitializeDefaults discards any earlier pins and
 * creates and registers fresh ones each time it runs. _VCL_RegisterPins and _VCL_UnRegisterPins
 * handle these pins before chaining to the base, and __INT_Disposed releases them during disposal.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using OpenWire;
using Vcl;

namespace Ixvotix.SignalLab
{
	[Description("Converts Complex buffer to Real and Imaginary buffers.")]
	[ToolboxBitmap( typeof( LPResFinder ), "Ixvotix.SignalLab.ComplexToReal.bmp" )]
	[ToolboxItem(true)]
	[Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
	[TypeConverter(typeof(VCLCopmonentConverter))]
	public class ComplexToReal : BasicComplexInputFilter
	{
		/// <summary>
		/// Proxy for the real-part output; replaced on every initialization and released in
		/// __INT_Disposed.
		/// </summary>
		private OpenWire.Proxy.SourcePin __m_VCL_RealOutputPin;
		/// <summary>
		/// Proxy for the imaginary-part output, managed the same way as the real-part pin.
		/// </summary>
		private OpenWire.Proxy.SourcePin __m_VCL_ImagOutputPin;

		static ComplexToReal()
		{
			Vcl.TGlobalMap.RegisterVclName("TSLComplexToReal", "Ixvotix.SignalLab.ComplexToReal" );
		}
		/// <summary>
		/// The new modifier hides the base member of the same name; calling it forces this type's
		/// static constructor, and so its name registration.
		/// </summary>
		public static new void ____ForceInit____()
		{
		}

		[Category("OpenWire")]
		[Description("The Real part Output Pin of the filter.")]
		[Browsable( true ), DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public virtual  OpenWire.Proxy.SourcePin RealOutputPin
		{
			get { return( __m_VCL_RealOutputPin );  }
			set
			{
				// Captures the current proxy, releases the field, builds a new pin named
				// "RealOutputPin" from the assigned value and registers it, then disposes the
				// captured instance.
				OpenWire.Proxy.SourcePin OldInstance = RealOutputPin;
				VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>( ref __m_VCL_RealOutputPin );
				__m_VCL_RealOutputPin = new OpenWire.Proxy.SourcePin( this, "RealOutputPin", value );
				OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_RealOutputPin );
				OldInstance.Dispose();
			}
		}

		[Category("OpenWire")]
		[Description("The Imaginary part Output Pin of the filter.")]
		[Browsable( true ), DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public virtual  OpenWire.Proxy.SourcePin ImagOutputPin
		{
			get { return( __m_VCL_ImagOutputPin );  }
			set
			{
				// Same replacement sequence as RealOutputPin, using the name "ImagOutputPin".
				OpenWire.Proxy.SourcePin OldInstance = ImagOutputPin;
				VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>( ref __m_VCL_ImagOutputPin );
				__m_VCL_ImagOutputPin = new OpenWire.Proxy.SourcePin( this, "ImagOutputPin", value );
				OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_ImagOutputPin );
				OldInstance.Dispose();
			}
		}

		#region VCL Pins
		/// <summary>
		/// Registers this class's two pins first, then chains so the base registers its own pins.
		/// </summary>
		public override void _VCL_RegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_RealOutputPin );
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_ImagOutputPin );
			base._VCL_RegisterPins(); // Part of Chained Calls
		}

		/// <summary>
		/// Deletes this class's pins before the base handles its own, the same order used for
		/// registration.
		/// </summary>
		public override void _VCL_UnRegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_RealOutputPin );
			OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_ImagOutputPin );
			base._VCL_UnRegisterPins(); // Part of Chained Calls
		}

		#endregion VCL Pins

		#region __VCL_Managment
		/// <summary>
		/// Acts only when m_InUpdate is zero. Reinitializing also rebuilds both pins, and storage
		/// is destroyed unless the call comes from an AddRange path.
		/// </summary>
		public override void MakeVCLInstance( bool FromAddRange )
		{
			if ( m_InUpdate == 0 )
			{
                _VCL_InitializeDefaults( false, false );
				if( ! FromAddRange )
					VCL_DestroyIntStorage(); // Destroys Internal Storage
			}
		}

        public ComplexToReal() : 
			base( null, null, true )
		{
            _VCL_InitializeDefaults( false, false );
		}

        public ComplexToReal( System.ComponentModel.IComponent root ) :
			base( null, root, false )
		{
			// Raising m_InUpdate makes the third OpenVcl argument equal m_FromDesignMode alone
			// while the pins are built.
			m_InUpdate ++;
            _VCL_InitializeDefaults( root != null, false );
			m_InUpdate --;
		}

        public ComplexToReal( System.ComponentModel.IContainer container ) :
			base( container, null, false )
		{
			m_InUpdate ++;
            _VCL_InitializeDefaults( container != null, false );
			m_InUpdate --;
		}

        public ComplexToReal( bool FormInitSection ) : 
			base( null, null, false )
		{
            _VCL_InitializeDefaults( FormInitSection, false );
		}

        public ComplexToReal( System.ComponentModel.IComponent root, bool FormInitSection ) :
			base( null, root, false )
		{
			m_InLayerUpdate ++;
            _VCL_InitializeDefaults( root != null, false );
			m_InLayerUpdate --;
		}

        protected ComplexToReal( System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default ) :
			base( container, root, from_default )
		{
		}

        #region VCL_TMP_COMPONENT

        private static IntPtr _LoadVCLLibrary_()
        {
            return Package.Get_Package();
        }

        /// <summary>
        /// Opens the native "TSLComplexToReal" object unless Opened is true, and runs base
        /// initialization before the pins are created. The pin name strings match the property
        /// names.
        /// </summary>
        protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
        {
            _LoadVCLLibrary_();
            if( ! Opened )
                OpenVcl( "TSLComplexToReal", FormInitSection, m_FromDesignMode || m_InUpdate == 0, false );
            base._VCL_InitializeDefaults( FormInitSection, true ); // Call Inherited 

            // Any earlier proxy is released before the replacement is created, so repeated
            // initialization does not keep old pins alive in the field.
            VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>( ref __m_VCL_RealOutputPin );
            __m_VCL_RealOutputPin = new OpenWire.Proxy.SourcePin( this, "RealOutputPin" );
            OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_RealOutputPin );

            VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>( ref __m_VCL_ImagOutputPin );
            __m_VCL_ImagOutputPin = new OpenWire.Proxy.SourcePin( this, "ImagOutputPin" );
            OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_ImagOutputPin );
        }


        /// <summary>
        /// Finalizer path: calls Dispose with false, the standard signal that the call is not
        /// coming from explicit disposal.
        /// </summary>
        ~ComplexToReal()
        {
            Dispose( false );
        }

		#endregion VCL_TMP_COMPONENT

		#region __VCL_Disposal

		/// <summary>
		/// Pins are first handed to OWPinDispose, then both fields are released through
		/// DisposeElement, and only then does base disposal run.
		/// </summary>
		protected override void __INT_Disposed( bool disposing )
		{
			// Put all Pins into a Dispose Group
			OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_RealOutputPin );
			OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_ImagOutputPin );
			VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>( ref __m_VCL_RealOutputPin );
			VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>( ref __m_VCL_ImagOutputPin );
			base.__INT_Disposed( disposing );
        }

        #endregion
		#endregion __VCL_Managment
	}
}
