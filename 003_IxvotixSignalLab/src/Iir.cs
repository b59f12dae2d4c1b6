/*
 * Defines the arbitrary IIR filter component, which opens the native TSLIir class and owns a
 * DualReals child named Taps for its coefficients. _VCL_InitializeDefaults opens the native
 * instance, runs base initialization, and then replaces Taps with a fresh child. The Taps setter
 * builds a new child that takes value as its copy source. Buffered storage is discarded for Taps
 * before the base class, and Taps is disposed before base disposal.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using Vcl;
using Ixvotix;
using OpenWire;
using Ixvotix.BasicLab;
using Ixvotix.SignalLab;
using Ixvotix.SignalLab.LocalImports;

namespace Ixvotix.SignalLab
{
    [Description("Performs an Arbitrary IIR filter over the input signal.")]
    [TypeConverter(typeof(VCLCopmonentConverter))]
    [Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
    [ToolboxBitmap(typeof(LPResFinder), "Ixvotix.SignalLab.Iir.bmp")]
    [ToolboxItem(true)]
    public class Iir : CommonIirFilter
    {
        /// <summary>
        /// Child property object created with this component as its container, so it starts with a
        /// buffer whenever this component reports storage.
        /// </summary>
        DualReals __m_VCL_Taps;
		
        
        [Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(UITypeEditor))]
        [Description("The IIR filter Coefficients(Taps).")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public virtual DualReals Taps
        {
            get
            {
                return __m_VCL_Taps;
            } // Get
        
            // The old child is detached from this component and a new one is built with value as
            // its copy source. DualReals itself copies only Count from value, and its base
            // constructor also receives value.
            set
            {
                IDisposable Old = __m_VCL_Taps;
		        Remove_VCL_Child( __m_VCL_Taps );
                __m_VCL_Taps = new Ixvotix.SignalLab.DualReals( this, "Taps", value );
                VclProperty.DisposeElement<IDisposable>( ref Old );
                value.Dispose();
            }
        } // Taps
		
        static Iir()
        {
            TGlobalMap.RegisterVclName( "TSLIir", "Ixvotix.SignalLab.Iir" );
        }
        
        /// <summary>
        /// Calling this empty method runs the static constructor, which registers the native class
        /// name.
        /// </summary>
        public static void ____ForceInit____()
        {            
        }
		
        /// <summary>
        /// Taps drops its buffered Count before the base class drops this component's own buffer.
        /// </summary>
        public override void VCL_DestroyIntStorage()
        {
            __m_VCL_Taps.VCL_DestroyIntStorage();
            base.VCL_DestroyIntStorage();
        }
        
        /// <summary>
        /// Returns early while m_InUpdate is nonzero. Otherwise it opens the native instance and,
        /// unless called from AddRange, drops buffered values.
        /// </summary>
        public override void MakeVCLInstance( bool FromAddRange )
        {
			if( m_InUpdate != 0 )
            	return;
            
            _VCL_InitializeDefaults( false, false );
            if( !FromAddRange )
                VCL_DestroyIntStorage();
        }
        
        public Iir() : 
                base( null, null, true )
        {
            _VCL_InitializeDefaults( false, false );
        }
        
        public Iir( IComponent root ) : 
                base( null, root, false )
        {
            // Raising m_InUpdate makes the third OpenVcl argument false unless m_FromDesignMode is
            // set.
            ++m_InUpdate;
            _VCL_InitializeDefaults( null != root, false );
            --m_InUpdate;
        }
        
        public Iir( IContainer container ) :
            base( container, null, false )
        {
            ++m_InUpdate;
            _VCL_InitializeDefaults( null != container, false );
            --m_InUpdate;
        }
        
        public Iir( bool FormInitSection ) :
                base( null, null, false )
        {
            _VCL_InitializeDefaults( FormInitSection, false );
        }
        
        public Iir( IComponent root, bool FormInitSection ) :
                base( null, root, false )
        {
            // Raises m_InLayerUpdate rather than m_InUpdate around initialization.
            ++m_InLayerUpdate;
            _VCL_InitializeDefaults( null != root, false );
            --m_InLayerUpdate;
        }
        
        protected Iir( IContainer container, IComponent root, bool from_default ) :
                base( container, root, from_default )
        {
        }
        
        static IntPtr _LoadVCLLibrary_()
        {
            return Package.Get_Package();
        }
        
        /// <summary>
        /// Taps is rebuilt after base initialization, so its Get_Has_Storage check in
        /// _VCL_InitMembers sees the initialized component. The previous child is detached and then
        /// disposed.
        /// </summary>
        protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
        {
            _LoadVCLLibrary_();
            if( !Opened )
                base.OpenVcl("TSLIir", FormInitSection, m_FromDesignMode || ( m_InUpdate == 0 ), false );
            
            base._VCL_InitializeDefaults( FormInitSection, true );
            
            IDisposable Old = __m_VCL_Taps;
            Remove_VCL_Child( __m_VCL_Taps );
            __m_VCL_Taps = new Ixvotix.SignalLab.DualReals( this, "Taps" );
            VclProperty.DisposeElement<IDisposable>( ref Old );
        }
        
        ~Iir()
        {
            Dispose( false );
        }
        
        /// <summary>
        /// Taps is released through DisposeElement before base disposal.
        /// </summary>
        protected override void __INT_Disposed( bool disposing )
        {            
            VclProperty.DisposeElement<DualReals>( ref __m_VCL_Taps );
            base.__INT_Disposed( disposing );
        }
    }
}

namespace Ixvotix.SignalLab.LocalImports
{
	/// <summary>
	/// Extern entry points for the native Taps property. Each one takes the native instance handle
	/// first.
	/// </summary>
	class Iir
	{
		[DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLIir_o_TSLIir_o_GetProperty_o_Taps", SetLastError=true )]
		public extern static IntPtr SLIir_o_TSLIir_o_GetProperty_o_Taps( IntPtr _Instance );

		[DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLIir_o_TSLIir_o_SetProperty_o_Taps", SetLastError=true )]
		public extern static void SLIir_o_TSLIir_o_SetProperty_o_Taps( IntPtr _Instance, IntPtr _Value );
	}
}
