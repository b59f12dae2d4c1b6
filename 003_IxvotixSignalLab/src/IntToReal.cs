/*
 * Exposes a native component, opened under the class name "TSLIntToReal", as a designer-visible
 * .NET component with one sink pin and one source pin. Constructors and MakeVCLInstance funnel
 * into _VCL_InitializeDefaults, which opens the native object and then builds both pins. The pin
 * fields are shared by the property setters, the register and unregister overrides, and disposal.
 * A second internal class declares the native entry points that get and set the two pins on a
 * native instance.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using OpenWire;
using Vcl;
using Ixvotix;
using Ixvotix.BasicLab;
using Ixvotix.SignalLab;
using OpenWire.Proxy;
using Ixvotix.SignalLab.LocalImports;

namespace Ixvotix.SignalLab
{	
    [Description("Converts Integer data to Real.")]
    [ToolboxBitmap(typeof(LPResFinder), "Ixvotix.SignalLab.IntToReal.bmp")]
    [ToolboxItem(true)]
    [TypeConverter(typeof(VCLCopmonentConverter))]
    [Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
    public class IntToReal : BasicThreadedFilter
    {
  		/// <summary>
  		/// Current pin objects, replaced by the setters and by _VCL_InitializeDefaults and released
  		/// in __INT_Disposed.
  		/// </summary>
  		SinkPin __m_VCL_InputPin;
        SourcePin __m_VCL_OutputPin;

        [Description("The Integer input pin of the component.")]
        [Browsable(true)]
        [Category("OpenWire")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public virtual SinkPin InputPin
        {
            get
            {
                return __m_VCL_InputPin;
            } // Get
            set
            {
                // The replacement pin is built from value and registered before the previous pin
                // reference is disposed.
                SinkPin Old = InputPin;
                VclProperty.DisposeElement<SinkPin>( ref __m_VCL_InputPin );
                __m_VCL_InputPin = new SinkPin(this, "InputPin", value );
                Pin.OWPinRegister( __m_VCL_InputPin );
                Old.Dispose();
            } // Set
        } // InputPin
        
        [Description("The output pin of the component.")]
        [Browsable(true)]
        [Category("OpenWire")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public virtual SourcePin OutputPin
        {
            get
            {
                return __m_VCL_OutputPin;
            } // Get
            set
            {
                // Same replace, register, then dispose order as the InputPin setter.
                SourcePin Old = OutputPin;
                VclProperty.DisposeElement<SourcePin>( ref __m_VCL_OutputPin );
                __m_VCL_OutputPin = new SourcePin(this, "OutputPin", value );
                Pin.OWPinRegister( __m_VCL_OutputPin );
                Old.Dispose();
            } // Set
        } // OutputPin
      	
        
        /// <summary>
        /// Own pins are registered before the base class registers its pins.
        /// </summary>
        public override void _VCL_RegisterPins()
        {
            Pin.OWPinRegister( __m_VCL_InputPin );
            Pin.OWPinRegister( __m_VCL_OutputPin );
            base._VCL_RegisterPins();
        }

        /// <summary>
        /// Mirrors _VCL_RegisterPins, deleting own pins before the base pins.
        /// </summary>
        public override void _VCL_UnRegisterPins()
        {
            Pin.OWPinDeleted( __m_VCL_InputPin );
            Pin.OWPinDeleted( __m_VCL_OutputPin );
            base._VCL_UnRegisterPins();
        }

        public override void MakeVCLInstance( bool FromAddRange )
        {
            // A nonzero m_InUpdate means a constructor is already initializing, so a second
            // initialization is skipped.
            if( m_InUpdate != 0 )
                return;

            _VCL_InitializeDefaults( false, false );
            // Internal storage is destroyed only when the call does not come from an add-range
            // operation.
            if( !FromAddRange )
                VCL_DestroyIntStorage();
        }
        
        /// <summary>
        /// Maps the native class name to this .NET type name once per process, before first use of
        /// the type.
        /// </summary>
        static IntToReal()
        {
            TGlobalMap.RegisterVclName( "TSLIntToReal", "Ixvotix.SignalLab.IntToReal" );
        }
        
        /// <summary>
        /// Calling this empty method runs the static constructor and so performs the name
        /// registration.
        /// </summary>
        public static void ____ForceInit____()
        {            
        }
		
        /// <summary>
        /// Passes true as from_default to the base, unlike the other public constructors.
        /// </summary>
        public IntToReal() : 
                base( null, null, true )
        {
            _VCL_InitializeDefaults( false, false );
        }
        
        public IntToReal( IComponent root ) : 
                base( null, root, false )
        {
            // Raising m_InUpdate makes the OpenVcl flag depend on m_FromDesignMode alone; with a
            // non-null root, FormInitSection is true and the flag equals m_FromDesignMode.
            ++m_InUpdate;
            _VCL_InitializeDefaults( null != root, false );
            --m_InUpdate;
        }
        
        public IntToReal( IContainer container ) :
            base( container, null, false )
        {
            // Same guard as the root constructor, with a non-null container setting
            // FormInitSection.
            ++m_InUpdate;
            _VCL_InitializeDefaults( null != container, false );
            --m_InUpdate;
        }
        
        public IntToReal( bool FormInitSection ) :
                base( null, null, false )
        {
            _VCL_InitializeDefaults( FormInitSection, false );
        }
        
        public IntToReal( IComponent root, bool FormInitSection ) :
                base( null, root, false )
        {
            ++m_InLayerUpdate;
            _VCL_InitializeDefaults( null != root, false );
            --m_InLayerUpdate;
        }
        
        /// <summary>
        /// Passes its arguments to the base and does no initialization of its own.
        /// </summary>
        protected IntToReal( IContainer container, IComponent root, bool from_default ) :
                base( container, root, from_default )
        {
        }
        
        /// <summary>
        /// Returns the native package handle.
        /// </summary>
        static IntPtr _LoadVCLLibrary_()
        {
            return Package.Get_Package();
        }
        
        protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
        {
            // The returned handle is discarded.
            _LoadVCLLibrary_();
            // The native object is opened here only when the caller has not already opened it.
            if( !Opened )
                base.OpenVcl("TSLIntToReal", FormInitSection, m_FromDesignMode || ( m_InUpdate == 0 ), false );
            
            // Passes true for Opened because the native object was opened just above.
            base._VCL_InitializeDefaults( FormInitSection, true );
            
            // Both pins are recreated in their default state and registered, replacing any earlier
            // pins.
            VclProperty.DisposeElement<SinkPin>( ref __m_VCL_InputPin );
            __m_VCL_InputPin = new SinkPin(this, "InputPin" );
            Pin.OWPinRegister( __m_VCL_InputPin );
            VclProperty.DisposeElement<SourcePin>( ref __m_VCL_OutputPin );
            __m_VCL_OutputPin = new SourcePin(this, "OutputPin" );
            Pin.OWPinRegister( __m_VCL_OutputPin );
        }
        
        /// <summary>
        /// Finalizer path, passing false to Dispose.
        /// </summary>
        ~IntToReal()
        {
            Dispose( false );
        }
        
        protected override void __INT_Disposed( bool disposing )
        {            
            // Pins are disposed through Pin and released from their fields before the base class
            // cleans up.
            Pin.OWPinDispose( __m_VCL_InputPin );
            Pin.OWPinDispose( __m_VCL_OutputPin );
            VclProperty.DisposeElement<SinkPin>( ref __m_VCL_InputPin );
            VclProperty.DisposeElement<SourcePin>( ref __m_VCL_OutputPin );
            base.__INT_Disposed( disposing );
        }
    }
}

namespace Ixvotix.SignalLab.LocalImports
{
    /// <summary>
    /// Native entry points, bound by name in the package library; SetLastError lets callers read
    /// the native error after each call.
    /// </summary>
    class IntToReal
    {
        [DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLIntToReal_o_TSLIntToReal_o_GetProperty_o_InputPin", SetLastError=true )]
		public extern static IntPtr SLIntToReal_o_TSLIntToReal_o_GetProperty_o_InputPin( IntPtr _Instance );

		[DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLIntToReal_o_TSLIntToReal_o_SetProperty_o_InputPin", SetLastError=true )]
        public extern static void SLIntToReal_o_TSLIntToReal_o_SetProperty_o_InputPin( IntPtr _Instance, IntPtr _Value );

        [DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLIntToReal_o_TSLIntToReal_o_GetProperty_o_OutputPin", SetLastError=true )]
        public extern static IntPtr SLIntToReal_o_TSLIntToReal_o_GetProperty_o_OutputPin( IntPtr _Instance );

		[DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLIntToReal_o_TSLIntToReal_o_SetProperty_o_OutputPin", SetLastError=true )]
        public extern static void SLIntToReal_o_TSLIntToReal_o_SetProperty_o_OutputPin( IntPtr _Instance, IntPtr _Value );
    }
}
