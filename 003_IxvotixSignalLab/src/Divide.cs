/*
 * Exposes a native component, registered under the VCL name "TSLDivide", as a .NET designer
 * component that takes real signals on two input sink pins. A constructor or MakeVCLInstance runs
 * _VCL_InitializeDefaults, which opens the native instance, lets the base class initialize, and
 * then builds and registers both pins. All the members share the two pin fields: the property
 * setters, the register and unregister overrides and the dispose override each replace, register
 * or release those same two objects. The LocalImports class declares native entry points that get
 * and set the two pins by instance pointer.
 */
namespace Ixvotix.SignalLab
{
	[System.Drawing.ToolboxBitmap(typeof(global::LPResFinder), "Ixvotix.SignalLab.Divide.bmp")] // Bitmap name is case sensitive.
	[System.ComponentModel.ToolboxItem(true)]
	[System.ComponentModel.Description("Combines two input real signals by performing Divide operation.")]
	[System.ComponentModel.Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
	[System.ComponentModel.TypeConverterAttribute(typeof(Vcl.VCLCopmonentConverter))]
	public class Divide : Ixvotix.BasicLab.RealMultiInput
	{
		/// <summary>
		/// Sink pin behind DivisibleInputPin; it is null until _VCL_InitializeDefaults runs, and it
		/// is replaced each time that method or the setter runs.
		/// </summary>
		private OpenWire.Proxy.SinkPin __m_VCL_DivisibleInputPin;
		private OpenWire.Proxy.SinkPin __m_VCL_DividerInputPin;
		/// <summary>
		/// Runs once before the type is first used and maps the native class name to this managed
		/// type name in the global map.
		/// </summary>
		static Divide()
		{
			Vcl.TGlobalMap.RegisterVclName("TSLDivide", "Ixvotix.SignalLab.Divide");
		}

		/// <summary>
		/// Has no body; calling it only makes sure the static constructor above has run.
		/// </summary>
		public static new void ____ForceInit____(){}

		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		
		[System.ComponentModel.Browsable(true)]
		
		[System.ComponentModel.Category("OpenWire")]
		
		[System.ComponentModel.Description("The divisible input pin for the subtraction.")]
		public virtual OpenWire.Proxy.SinkPin DivisibleInputPin
		{
			get
			{
				return __m_VCL_DivisibleInputPin;
			}

			set
			{
				// The current pin is copied to a local before DisposeElement gets the field by
				// reference, so the old object can still be disposed at the end, after the new pin
				// that wraps value has been created and registered.
				OpenWire.Proxy.SinkPin temp__m_VCL_DivisibleInputPin = DivisibleInputPin;
				Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>(ref __m_VCL_DivisibleInputPin);
				__m_VCL_DivisibleInputPin = new OpenWire.Proxy.SinkPin(this, "DivisibleInputPin", value);
				OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_DivisibleInputPin);
				((OpenWire.DisposableBase)(temp__m_VCL_DivisibleInputPin)).Dispose();
			}
		}
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		
		[System.ComponentModel.Browsable(true)]
		
		[System.ComponentModel.Category("OpenWire")]
		
		[System.ComponentModel.Description("The divider input pin for the subtraction.")]
		public virtual OpenWire.Proxy.SinkPin DividerInputPin
		{
			get
			{
				return __m_VCL_DividerInputPin;
			}

			set
			{
				// Follows the same order as the divisible setter: keep the old pin, release the
				// field, create and register the new pin, then dispose the old one last.
				OpenWire.Proxy.SinkPin temp__m_VCL_DividerInputPin = DividerInputPin;
				Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>(ref __m_VCL_DividerInputPin);
				__m_VCL_DividerInputPin = new OpenWire.Proxy.SinkPin(this, "DividerInputPin", value);
				OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_DividerInputPin);
				((OpenWire.DisposableBase)(temp__m_VCL_DividerInputPin)).Dispose();
			}
		}
		/// <summary>
		/// Registers this class's two pins before the base registers its own; _VCL_UnRegisterPins
		/// removes them in the same order.
		/// </summary>
		public override void _VCL_RegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_DivisibleInputPin);
			OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_DividerInputPin);
			base._VCL_RegisterPins();
		}

		public override void _VCL_UnRegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinDeleted(__m_VCL_DivisibleInputPin);
			OpenWire.Proxy.Pin.OWPinDeleted(__m_VCL_DividerInputPin);
			base._VCL_UnRegisterPins();
		}

		public override void MakeVCLInstance(bool FromAddRange)
		{
			// Nothing is rebuilt while m_InUpdate is nonzero, as it is inside the root and
			// container constructors.
			if(m_InUpdate != 0)
				return;
			
			_VCL_InitializeDefaults(false, false);
			// For an AddRange call the instance is reinitialized but VCL_DestroyIntStorage is
			// skipped; otherwise that call runs after the reinitialization.
			if(FromAddRange)
				return;

			VCL_DestroyIntStorage();
		}

		/// <summary>
		/// Passes true as from_default to the base, then initializes with FormInitSection false.
		/// </summary>
		public Divide() : 
			base(null, null, true)
		{
			_VCL_InitializeDefaults(false, false);
		}

		public Divide(System.ComponentModel.IComponent root) : 
			base(null, root, false)
		{
			// The counter is raised around initialization so that the third OpenVcl argument,
			// m_FromDesignMode || m_InUpdate == 0, is false unless m_FromDesignMode is set. With a
			// non-null root and no design mode, OpenVcl gets (name, true, false, false).
			m_InUpdate ++;
			_VCL_InitializeDefaults(root != null, false);
			m_InUpdate --;
		}

		public Divide(System.ComponentModel.IContainer container) : 
			base(container, null, false)
		{
			m_InUpdate ++;
			_VCL_InitializeDefaults(container != null, false);
			m_InUpdate --;
		}

		public Divide(bool FormInitSection) : 
			base(null, null, false)
		{
			_VCL_InitializeDefaults(FormInitSection, false);
		}

		public Divide(System.ComponentModel.IComponent root, bool FormInitSection) : 
			base(null, root, false)
		{
			// FormInitSection is taken from root != null, not from the bool argument. Here
			// m_InLayerUpdate is raised instead of m_InUpdate, so the third OpenVcl argument stays
			// true when m_InUpdate is otherwise zero.
			m_InLayerUpdate ++;
			_VCL_InitializeDefaults(root != null, false);
			m_InLayerUpdate --;
		}

		/// <summary>
		/// Does not call _VCL_InitializeDefaults, so both pin fields stay null after this
		/// constructor.
		/// </summary>
		protected Divide(System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default) :
			base(container, root, from_default)
		{
		}
		private static System.IntPtr _LoadVCLLibrary_()
		{
			return Package.Get_Package();
		}
		protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
		{
			// The package handle returned here is not kept.
			_LoadVCLLibrary_();
			// The native instance is opened only when Opened is false; after that the base is
			// always called with Opened true.
			if(!Opened)
				OpenVcl("TSLDivide", FormInitSection, m_FromDesignMode || (m_InUpdate == 0), false);
			base._VCL_InitializeDefaults(FormInitSection, true);
			// Each pin is released, recreated with only its owner and name, then registered, so a
			// repeated initialization leaves one new pin in each field.
			Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>(ref __m_VCL_DivisibleInputPin);
			__m_VCL_DivisibleInputPin = new OpenWire.Proxy.SinkPin(this, "DivisibleInputPin");
			OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_DivisibleInputPin);
			Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>(ref __m_VCL_DividerInputPin);
			__m_VCL_DividerInputPin = new OpenWire.Proxy.SinkPin(this, "DividerInputPin");
			OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_DividerInputPin);
		}

		~Divide()
		{
			// The finalizer passes false as disposing.
			Dispose(false);
		}
        
		protected override void __INT_Disposed(bool disposing)
		{
			// The pins are disposed through OpenWire first, then released from their fields, and
			// only then is the base disposed.
			OpenWire.Proxy.Pin.OWPinDispose(__m_VCL_DivisibleInputPin);
			OpenWire.Proxy.Pin.OWPinDispose(__m_VCL_DividerInputPin);
			Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>(ref __m_VCL_DivisibleInputPin);
			Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>(ref __m_VCL_DividerInputPin);
			base.__INT_Disposed(disposing);
		}
	}

}
namespace Ixvotix.SignalLab.LocalImports
{
	internal class Divide
	{
		/// <summary>
		/// P/Invoke declarations into the package library, each taking the native instance pointer.
		/// SetLastError lets a caller read the error code with Marshal.GetLastWin32Error after each
		/// call.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLDivide_o_TSLDivide_o_GetProperty_o_DivisibleInputPin", SetLastError=true)]
		public static extern System.IntPtr SLDivide_o_TSLDivide_o_GetProperty_o_DivisibleInputPin(System.IntPtr _Instance);
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLDivide_o_TSLDivide_o_SetProperty_o_DivisibleInputPin", SetLastError=true)]
		public static extern void SLDivide_o_TSLDivide_o_SetProperty_o_DivisibleInputPin(System.IntPtr _Instance, System.IntPtr _Value);
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLDivide_o_TSLDivide_o_GetProperty_o_DividerInputPin", SetLastError=true)]
		public static extern System.IntPtr SLDivide_o_TSLDivide_o_GetProperty_o_DividerInputPin(System.IntPtr _Instance);
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLDivide_o_TSLDivide_o_SetProperty_o_DividerInputPin", SetLastError=true)]
		public static extern void SLDivide_o_TSLDivide_o_SetProperty_o_DividerInputPin(System.IntPtr _Instance, System.IntPtr _Value);	}
}
