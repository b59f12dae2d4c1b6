/*
 * Wraps a native FIR filter object from a loaded package as a designer-visible .NET component.
 * Construction and MakeVCLInstance call _VCL_InitializeDefaults, which loads the package, opens a
 * native object under the class name TSLFir, and then builds a Reals wrapper for the Taps
 * coefficients bound to this component. That wrapper is replaced on every initialization and on
 * every assignment. It is released with the internal storage and on disposal. The nested
 * LocalImports class declares native getter and setter entry points for Taps, each taking an
 * instance pointer.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Drawing;

using Vcl;

namespace Ixvotix.SignalLab.LocalImports
{
	class Fir
	{
		/// <summary>
		/// Both entry points take the native instance pointer as their first argument, and the Taps
		/// value travels as a raw pointer.
		/// </summary>
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError=true )]
		public extern static IntPtr SLFir_o_TSLFir_o_GetProperty_o_Taps( IntPtr _Instance );
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError=true )]
		public extern static void SLFir_o_TSLFir_o_SetProperty_o_Taps( IntPtr _Instance, IntPtr _Value );
	}
}

namespace Ixvotix.SignalLab
{
	[System.Drawing.ToolboxBitmap( typeof( LPResFinder ), "Ixvotix.SignalLab.Fir.bmp" )]
    [TypeConverter( typeof( VCLCopmonentConverter ) )]
	[Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
	[ToolboxItem(true)]
	[Description( "Performs a FIR filter over the input signal."
	)]
    ///<summary>
    /// Performs a FIR filter over the input signal.
    /// </summary>
	public class Fir : Ixvotix.BasicLab.CommonTapsFilter
	{
		/// <summary>
		/// Current Taps wrapper; it is replaced rather than changed in place, and is disposed in
		/// __INT_Disposed.
		/// </summary>
		Reals					__m_VCL_Taps;

        ///<summary>
        /// The FIR filter Coefficients(Taps). 
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        [Browsable(true)]
        [Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(UITypeEditor))]
        [Description("The FIR filter Coefficients(Taps).")]
		public virtual Reals Taps 
		{ 
			// The old wrapper is disposed only after the new one exists. The passed Reals is
			// disposed once the new wrapper has been built from it, so a caller must not use that
			// object after the assignment.
			set 
			{ 
				IDisposable DestroyIntStor_VCL_Taps = __m_VCL_Taps;
				Remove_VCL_Child( __m_VCL_Taps );
				__m_VCL_Taps = new Reals( this, "Taps", value );
				VclProperty.DisposeElement<IDisposable>( ref DestroyIntStor_VCL_Taps );
				value.Dispose();
			}
			get 
			{ 
				return __m_VCL_Taps;
			}
		} // Taps

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Browsable( false )]
		[DefaultValue( null )]
		public override VclBinaryData InternalData
		{
			get 
			{ 
				return base.InternalData; 
			}
			set 
			{ 
				__VCL_SetBinaryDataProperty( value );
			}
		} // InternalData

//-- VCL ---------------------------------------

		public override void VCL_DestroyIntStorage()
		{
			// Lets the Taps wrapper drop its own storage before the base class drops the
			// component's.
			__m_VCL_Taps.VCL_DestroyIntStorage();
			base.VCL_DestroyIntStorage();
		}

		static Fir()
		{
            // Registers the native class name TSLFir against this type's full name in the Vcl
            // global map.
            Vcl.TGlobalMap.RegisterVclName("TSLFir", "Ixvotix.SignalLab.Fir");
		}
		
		/// <summary>
		/// Has no body; calling it makes the runtime run the static constructor first, so the name
		/// registration is done.
		/// </summary>
		public static void ____ForceInit____()
		{
		}

		public override void MakeVCLInstance( Boolean FromAddRange )
		{
			// Does nothing while a constructor holds m_InUpdate raised. Otherwise it rebuilds the
			// defaults and, unless called from an add-range, discards the internal storage.
			if( m_InUpdate != 0 )
				return;

			this._VCL_InitializeDefaults( false, false );
			
			if( !FromAddRange )
				VCL_DestroyIntStorage();
		}

		public Fir() : base( null, null, true )
		{
			_VCL_InitializeDefaults( false, false );
		}

		public Fir( System.ComponentModel.IComponent root ) : base( null, root, false )
		{
			// Raising m_InUpdate makes OpenVcl's third argument, m_FromDesignMode || m_InUpdate ==
			// 0, false unless m_FromDesignMode is set.
			m_InUpdate += 1;
			_VCL_InitializeDefaults( root != null, false );
			m_InUpdate -= 1;
		}

		public Fir( System.ComponentModel.IContainer container ) : base( container, null, false )
		{
			m_InUpdate += 1;
			_VCL_InitializeDefaults( container != null, false );
			m_InUpdate -= 1;
		}

		public Fir( bool FormInitSection ) : base( null, null, false )
		{
			_VCL_InitializeDefaults( FormInitSection, false );
		}

		public Fir( System.ComponentModel.IComponent root, bool FormInitSection ) : base( null, root, false )
		{
			// Only m_InLayerUpdate is raised here, so m_InUpdate keeps its value and OpenVcl's
			// third argument is unaffected by this constructor.
			m_InLayerUpdate += 1;
			_VCL_InitializeDefaults( root != null, false );
			m_InLayerUpdate -= 1;
		}

		/// <summary>
		/// Runs no initialization of its own.
		/// </summary>
		protected Fir( System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default ) : base( container, root, from_default )
		{
		}

		static IntPtr _LoadVCLLibrary_()
		{
			return Package.Get_Package();
		}

		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{
			_LoadVCLLibrary_();

			// Opened true means the native object is already open. The base call below always
			// passes true, so the base class does not open it again.
			if( ! Opened )
				OpenVcl( "TSLFir", FormInitSection, (m_FromDesignMode || m_InUpdate == 0 ), false );

			base._VCL_InitializeDefaults( FormInitSection, true );
			{
				// Replaces any existing Taps wrapper with an empty one named Taps, removing the
				// previous one as a child before disposing it.
				IDisposable DestroyIntStor_VCL_Taps = __m_VCL_Taps;
				Remove_VCL_Child( __m_VCL_Taps );
				__m_VCL_Taps = new Reals( this, "Taps" );
				VclProperty.DisposeElement<IDisposable>( ref DestroyIntStor_VCL_Taps );
			}
		}

		~Fir()
		{
			Dispose( false );
		}

		protected override void __INT_Disposed( Boolean disposing )
		{
			// The Taps wrapper is released before the base class tears down the component.
			Vcl.VclProperty.DisposeElement<Reals>( ref __m_VCL_Taps );
			base.__INT_Disposed( disposing );
		}

	} // Fir

}
