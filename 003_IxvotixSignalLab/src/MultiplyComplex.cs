/*
 * Wraps a native component opened under the name TSLMultiplyComplex and manages its input pin list
 * on the managed side. Construction and MakeVCLInstance run _VCL_InitializeDefaults, which opens
 * the native instance, initializes the base and then rebuilds and registers the pin list. The
 * InputPins setter, the pin registration overrides and disposal all work on the single
 * __m_VCL_InputPins field. The m_InUpdate counter decides whether MakeVCLInstance does anything
 * and also sets one flag passed to OpenVcl.
 */
using Ixvotix.BasicLab;
using OpenWire;
using OpenWire.Proxy;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using Vcl;

namespace Ixvotix.SignalLab.LocalImports
{
	static class MultiplyComplex
	{
		[DllImport( "VSSignalLabPkg260.bpl", SetLastError = true, EntryPoint = "SLMultiplyComplex_o_TSLMultiplyComplex_o_GetProperty_o_InputPins")]
		
		internal static extern IntPtr SLMultiplyComplex_o_TSLMultiplyComplex_o_GetProperty_o_InputPins( IntPtr _Instance );
		
		[DllImport( "VSSignalLabPkg260.bpl", SetLastError = true, EntryPoint = "SLMultiplyComplex_o_TSLMultiplyComplex_o_SetProperty_o_InputPins")]
		internal static extern void SLMultiplyComplex_o_TSLMultiplyComplex_o_SetProperty_o_InputPins( IntPtr _Instance, IntPtr _Value );
	}
}

namespace Ixvotix.SignalLab
{
	[ToolboxBitmap(typeof(global::LPResFinder), "Ixvotix.SignalLab.MultiplyComplex.bmp")]
	[ToolboxItem(true)]
	[Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
	[Description("Combines multiple input complex signals by performing Multiply operation.")]
	[TypeConverter(typeof(VCLCopmonentConverter))]
	public class MultiplyComplex : ComplexMultiInput
	{
		/// <summary>
		/// Replaced by _VCL_InitializeDefaults and by the InputPins setter, and released in
		/// __INT_Disposed; each new list is registered with Pin.OWPinRegister.
		/// </summary>
		OpenWire.Proxy.PinListOwner		__m_VCL_InputPins;
		static MultiplyComplex()
		{
			TGlobalMap.RegisterVclName("TSLMultiplyComplex", "Ixvotix.SignalLab.MultiplyComplex");
		}

		public static new void ____ForceInit____() { } // This should force the type static ctor

		[Browsable(true)]
		[Category("OpenWire")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("The input pins for the multiplication.")]
		public virtual OpenWire.Proxy.PinListOwner InputPins
		{
			get { return __m_VCL_InputPins; }
			set
			{
				// The old list is captured before the field is disposed. The new list is built
				// from value, with this component as owner, and registered before the old instance
				// gets Dispose.
				OpenWire.Proxy.PinListOwner OldInstance = InputPins;
				VclProperty.DisposeElement<OpenWire.Proxy.PinListOwner>(ref __m_VCL_InputPins);
				__m_VCL_InputPins = new OpenWire.Proxy.PinListOwner( this, "InputPins", value );
				Pin.OWPinRegister( __m_VCL_InputPins );
				( (OpenWire.DisposableBase)(OldInstance) ).Dispose();
			}
		}

		/// <summary>
		/// This overriden method registers all published pins to the proxy for direct connections between the DLL counterparts of the pins.
		/// </summary>
		public override void _VCL_RegisterPins()
		{
			// Registers this class's pins before the base's; _VCL_UnRegisterPins follows the same
			// order.
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPins );
			base._VCL_RegisterPins();
		}

		/// <summary>
		/// This overriden method removes all published pins from the proxy and Unlink all connected pins.
		/// </summary>
		public override void _VCL_UnRegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_InputPins );
			base._VCL_UnRegisterPins();
		}

		public override void MakeVCLInstance( bool FromAddRange )
		{
			// Skipped while m_InUpdate is non-zero. Otherwise it reopens the native instance and
			// then, unless called from AddRange, calls VCL_DestroyIntStorage.
			if( m_InUpdate == 0 )
			{
				_VCL_InitializeDefaults( false, false );
				if( !FromAddRange )
					VCL_DestroyIntStorage();
			}
		}

		/// <summary>
		/// Only this overload passes true for from_default; the other public overloads pass false.
		/// </summary>
		public MultiplyComplex() : base( null, null, true ) { _VCL_InitializeDefaults( false, false ); }
		public MultiplyComplex( System.ComponentModel.IComponent root ) : base( null, root, false )
		{
			// Raising m_InUpdate turns OpenVcl's third argument into m_FromDesignMode alone: with
			// m_InUpdate at 1, the test m_InUpdate == 0 is false.
			++m_InUpdate;
			_VCL_InitializeDefaults( root != null, false );
			--m_InUpdate;
		}

		public MultiplyComplex( System.ComponentModel.IContainer container ) : base( container, null, false )
		{
			++m_InUpdate;
			_VCL_InitializeDefaults( container != null, false );
			--m_InUpdate;
		}

		public MultiplyComplex( bool FormInitSection ) : base( null, null, false ) { _VCL_InitializeDefaults( FormInitSection, false ); }
		public MultiplyComplex( System.ComponentModel.IComponent root, bool FormInitSection ) : base(null, root, false )
		{
			
			// Raises m_InLayerUpdate instead, so m_InUpdate stays as it was and OpenVcl's third
			// argument still depends on it.
			++m_InLayerUpdate;
			
			_VCL_InitializeDefaults( root != null, false );
			
			--m_InLayerUpdate;
		}

		/// <summary>
		/// Does not call _VCL_InitializeDefaults, so no native instance is opened and no pin list
		/// is built here.
		/// </summary>
		protected MultiplyComplex( System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default ) : base( container, root, from_default ) { }

		private static IntPtr _LoadVCLLibrary_()
		{
			return Package.Get_Package();
		}

		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{
			_LoadVCLLibrary_();
			if( !Opened )
				OpenVcl( "TSLMultiplyComplex", FormInitSection, m_FromDesignMode || ( m_InUpdate == 0 ), false );
			// Passes true for Opened, the same value that makes this method skip OpenVcl.
			base._VCL_InitializeDefaults( FormInitSection, true );
			// The pin list is rebuilt only after the base has initialized, and any earlier list is
			// released first.
			VclProperty.DisposeElement<OpenWire.Proxy.PinListOwner>(ref __m_VCL_InputPins);
			__m_VCL_InputPins = new OpenWire.Proxy.PinListOwner( this, "InputPins" );
			Pin.OWPinRegister( __m_VCL_InputPins );
		}

        /// <summary>
        /// Finalizes an instance of the <see cref=" MultiplyComplex" /> class.
        /// </summary>

		~MultiplyComplex()
		{
			this.Dispose( false );
		}

        /// <summary>
        /// Disposes the internal objects.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> then dispose all objects inside.</param>
        protected override void __INT_Disposed( bool disposing )
		{
			// Pins are disposed before the field is released and before the base tears down.
			Pin.OWPinDispose( __m_VCL_InputPins );
			VclProperty.DisposeElement<OpenWire.Proxy.PinListOwner>(ref __m_VCL_InputPins);
			base.__INT_Disposed( disposing );
		}
	}
}
