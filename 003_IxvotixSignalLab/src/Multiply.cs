/*
 * Exposes a native component that multiplies several real input signals, with its inputs held in
 * an OpenWire pin list. _VCL_InitializeDefaults opens the native instance, runs the base
 * initialisation, then replaces and registers the InputPins list. The InputPins setter, the
 * register and unregister overrides and __INT_Disposed all manage that same field.
 */
namespace Ixvotix.SignalLab
{
	[global::System.ComponentModel.Designer(@"Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
	[global::System.Drawing.ToolboxBitmapAttribute(typeof(global::LPResFinder), "Ixvotix.SignalLab.Multiply.bmp")]
	[global::System.ComponentModel.TypeConverterAttribute(typeof(global::Vcl.VCLCopmonentConverter))]
	[global::System.ComponentModel.Description(@"Combines multiple input real signals by performing Multiply operation.")]
	[global::System.ComponentModel.ToolboxItem(true)]
	public class Multiply : 
		global::Ixvotix.BasicLab.RealMultiInput
	{
		/// <summary>
		/// Created in _VCL_InitializeDefaults, replaced by the setter, released in __INT_Disposed.
		/// </summary>
		private global::OpenWire.Proxy.PinListOwner __m_VCL_InputPins;
		static Multiply()
		{
			global::Vcl.TGlobalMap.RegisterVclName( "TSLMultiply", "Ixvotix.SignalLab.Multiply" );
		}
		
		public static void ____ForceInit____()
		{
		}
		[global::System.ComponentModel.Description( @"The input pins for the multiplication." )]
		[global::System.ComponentModel.Category( "OpenWire" )]
		[global::System.ComponentModel.Browsable(true)]
		[global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
		public virtual global::OpenWire.Proxy.PinListOwner InputPins
		{
			get
			{
				return __m_VCL_InputPins;
			}
			// Keeps the old list in OldInstance, disposes the field by reference, wraps the new
			// value in a fresh "InputPins" list, registers it, then disposes the old instance.
			set
			{
				var OldInstance = InputPins;
				global::Vcl.VclProperty.DisposeElement<global::OpenWire.Proxy.PinListOwner>(ref __m_VCL_InputPins);
				__m_VCL_InputPins = new global::OpenWire.Proxy.PinListOwner( this, "InputPins", value );
				global::OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPins );
				OldInstance.Dispose();
			}
		}
		/// <summary>
		/// Registers the input pin list before the base registers its pins.
		/// </summary>
		public override void _VCL_RegisterPins()
		{
			global::OpenWire.Proxy.Pin.OWPinRegister( this.__m_VCL_InputPins );
			base._VCL_RegisterPins();
		}
		/// <summary>
		/// Reports the pin list as deleted before the base unregisters its own.
		/// </summary>
		public override void _VCL_UnRegisterPins()
		{
			global::OpenWire.Proxy.Pin.OWPinDeleted( this.__m_VCL_InputPins );
			base._VCL_UnRegisterPins();
		}

		/// <summary>
		/// Does nothing while m_InUpdate is nonzero; otherwise it opens the native instance and,
		/// outside add-range paths, drops internal storage.
		/// </summary>
		public override void MakeVCLInstance( bool FromAddRange )
		{
			if(m_InUpdate != 0)
				return;
			
			_VCL_InitializeDefaults( false, false);
			
			if( ! FromAddRange )
				this.VCL_DestroyIntStorage();

		}
		
		/// <summary>
		/// The root and container constructors raise m_InUpdate around initialisation, and the
		/// root-plus-flag one raises m_InLayerUpdate instead.
		/// </summary>
		public Multiply() : base( null, null, true )
		{
			_VCL_InitializeDefaults( false, false);
		}
		
		public Multiply( global::System.ComponentModel.IComponent root ) : base( null, root, false )
		{
			++m_InUpdate;
			_VCL_InitializeDefaults( root != null, false);
			--m_InUpdate;
		}
		
		public Multiply( global::System.ComponentModel.IContainer container ) : base( container, null, false )
		{
			++m_InUpdate;
			_VCL_InitializeDefaults( container != null, false);
			--m_InUpdate;
		}

		public Multiply( bool FormInitSection ) : base( null, null, false )
		{
			_VCL_InitializeDefaults( FormInitSection, false);
		}
		
		public Multiply( global::System.ComponentModel.IComponent root, bool FormInitSection ) : base( null, root, false )
		{
			++m_InLayerUpdate;
			_VCL_InitializeDefaults( root != null, false);
			--m_InLayerUpdate;
		}

		protected Multiply( global::System.ComponentModel.IContainer container, global::System.ComponentModel.IComponent root, bool from_default ) : base( container, root, from_default )
		{}
		private static global::System.IntPtr _LoadVCLLibrary_()
		{
			return Ixvotix.SignalLab.Package.Get_Package();
		}
		
		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{	
			_LoadVCLLibrary_();
			if( !Opened )
			{		
                // The third argument is true in design mode or when m_InUpdate is 0.
                OpenVcl( @"TSLMultiply", FormInitSection, m_FromDesignMode || ( m_InUpdate == 0 ), false);
			}

			base._VCL_InitializeDefaults( FormInitSection, true ); 
			// The pin list is rebuilt after base initialisation, and any existing list is disposed
			// first so repeated calls keep only one.
			global::Vcl.VclProperty.DisposeElement<global::OpenWire.Proxy.PinListOwner>( ref __m_VCL_InputPins );
			__m_VCL_InputPins = new global::OpenWire.Proxy.PinListOwner( this, "InputPins" );
			global::OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPins );

		}
		/// <summary>
		/// Passes false as the disposing flag.
		/// </summary>
		~Multiply()
        {
           this.Dispose(false);
        }
		
		/// <summary>
		/// With no event delegates to release, the pin list is disposed whatever the disposing
		/// flag, before the base cleanup.
		/// </summary>
		protected override void __INT_Disposed( bool disposing )
		{
            global::OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_InputPins );
			global::Vcl.VclProperty.DisposeElement<global::OpenWire.Proxy.PinListOwner>( ref __m_VCL_InputPins );
			base.__INT_Disposed( disposing );
		}
	} // Multiply
} // Ixvotix.SignalLab

namespace Ixvotix.SignalLab.LocalImports
{
	/// <summary>
	/// P/Invoke getter and setter for the native InputPins property, taking and returning raw
	/// handles.
	/// </summary>
	internal class Multiply
	{
		const string sLibraryName = "VSSignalLabPkg260.bpl";
		
		[global::System.Runtime.InteropServices.DllImport(sLibraryName, EntryPoint = "SLMultiply_o_TSLMultiply_o_GetProperty_o_InputPins",SetLastError = true)]
		extern public static global::System.IntPtr SLMultiply_o_TSLMultiply_o_GetProperty_o_InputPins(global::System.IntPtr _Instance);

		[global::System.Runtime.InteropServices.DllImport(sLibraryName, EntryPoint = "SLMultiply_o_TSLMultiply_o_SetProperty_o_InputPins",SetLastError = true)]
		extern public static void SLMultiply_o_TSLMultiply_o_SetProperty_o_InputPins(global::System.IntPtr _Instance, global::System.IntPtr _Value);
	} // Multiply
} // Ixvotix.SignalLab.LocalImports
