namespace Ixvotix.SignalLab
{
	[System.Drawing.ToolboxBitmap(typeof(global::LPResFinder), "Ixvotix.SignalLab.DivideComplex.bmp")] // Bitmap name is case sensitive.    
	[System.ComponentModel.ToolboxItem(true)]
	[System.ComponentModel.Description("Combines two input complex signals by performing Divide operation.")]
	[System.ComponentModel.Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
	[System.ComponentModel.TypeConverterAttribute(typeof(Vcl.VCLCopmonentConverter))]
	public class DivideComplex : Ixvotix.BasicLab.ComplexMultiInput
	{
		/// <summary>
		/// Holds the divisible pin; it stays null until initialization creates it.
		/// </summary>
		private OpenWire.Proxy.SinkPin __m_VCL_DivisibleInputPin;
		private OpenWire.Proxy.SinkPin __m_VCL_DividerInputPin;
		/// <summary>
		/// The static constructor maps "TSLDivideComplex" to this type in the global name map once,
		/// before first use.
		/// </summary>
		static DivideComplex()
		{
			Vcl.TGlobalMap.RegisterVclName("TSLDivideComplex", "Ixvotix.SignalLab.DivideComplex");
		}

		/// <summary>
		/// An empty static method; calling it forces the static constructor to run.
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
				// The old pin is read into a local before DisposeElement receives the field by
				// reference, so the last line can still dispose it after the replacement pin that
				// wraps value is built and registered.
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
				// Same sequence as the divisible setter: save, release, create with value,
				// register, and dispose the saved pin last.
				OpenWire.Proxy.SinkPin temp__m_VCL_DividerInputPin = DividerInputPin;
				Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>(ref __m_VCL_DividerInputPin);
				__m_VCL_DividerInputPin = new OpenWire.Proxy.SinkPin(this, "DividerInputPin", value);
				OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_DividerInputPin);
				((OpenWire.DisposableBase)(temp__m_VCL_DividerInputPin)).Dispose();
			}
		}
		/// <summary>
		/// Registers the derived pins ahead of the base class pins; unregistering mirrors this
		/// order.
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
			// Returns without work while any m_InUpdate scope is open.
			if(m_InUpdate != 0)
				return;
			
			_VCL_InitializeDefaults(false, false);
			// With FromAddRange true the internal storage is kept; otherwise VCL_DestroyIntStorage
			// runs after reinitialization.
			if(FromAddRange)
				return;

			VCL_DestroyIntStorage();
		}

		/// <summary>
		/// Marks the base as built from defaults (true) and initializes with FormInitSection false.
		/// </summary>
		public DivideComplex() : 
			base(null, null, true)
		{
			_VCL_InitializeDefaults(false, false);
		}

		public DivideComplex(System.ComponentModel.IComponent root) : 
			base(null, root, false)
		{
			// Raising m_InUpdate makes m_FromDesignMode || m_InUpdate == 0 evaluate to
			// m_FromDesignMode alone during OpenVcl. A non-null root gives FormInitSection true.
			m_InUpdate ++;
			_VCL_InitializeDefaults(root != null, false);
			m_InUpdate --;
		}

		public DivideComplex(System.ComponentModel.IContainer container) : 
			base(container, null, false)
		{
			m_InUpdate ++;
			_VCL_InitializeDefaults(container != null, false);
			m_InUpdate --;
		}

		public DivideComplex(bool FormInitSection) : 
			base(null, null, false)
		{
			_VCL_InitializeDefaults(FormInitSection, false);
		}

		public DivideComplex(System.ComponentModel.IComponent root, bool FormInitSection) : 
			base(null, root, false)
		{
			// Uses root != null for FormInitSection and leaves the bool argument unused. Only
			// m_InLayerUpdate is raised, so m_InUpdate does not suppress the OpenVcl flag here.
			m_InLayerUpdate ++;
			_VCL_InitializeDefaults(root != null, false);
			m_InLayerUpdate --;
		}

		/// <summary>
		/// Runs no initialization, so both pins stay null until _VCL_InitializeDefaults is called.
		/// </summary>
		protected DivideComplex(System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default) :
			base(container, root, from_default)
		{
		}
		private static System.IntPtr _LoadVCLLibrary_()
		{
			return Package.Get_Package();
		}
		protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
		{
			// The package handle is obtained and discarded.
			_LoadVCLLibrary_();
			if(!Opened)
				OpenVcl("TSLDivideComplex", FormInitSection, m_FromDesignMode || (m_InUpdate == 0), false);
			base._VCL_InitializeDefaults(FormInitSection, true);
			// Each existing pin is released before a new owner-named pin is created and
			// registered, so calling this again replaces both pins.
			Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>(ref __m_VCL_DivisibleInputPin);
			__m_VCL_DivisibleInputPin = new OpenWire.Proxy.SinkPin(this, "DivisibleInputPin");
			OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_DivisibleInputPin);
			Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>(ref __m_VCL_DividerInputPin);
			__m_VCL_DividerInputPin = new OpenWire.Proxy.SinkPin(this, "DividerInputPin");
			OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_DividerInputPin);
		}

		~DivideComplex()
		{
			// Runs the dispose path with disposing false.
			Dispose(false);
		}
        
		protected override void __INT_Disposed(bool disposing)
		{
			// OpenWire pin disposal comes before the fields are released, and the base disposal
			// comes last.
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
	internal class DivideComplex
	{
		/// <summary>
		/// Native accessors for both pins, keyed by the instance pointer, with the last error code
		/// kept for each call.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLDivideComplex_o_TSLDivideComplex_o_GetProperty_o_DivisibleInputPin", SetLastError=true)]
		public static extern System.IntPtr SLDivideComplex_o_TSLDivideComplex_o_GetProperty_o_DivisibleInputPin(System.IntPtr _Instance);
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLDivideComplex_o_TSLDivideComplex_o_SetProperty_o_DivisibleInputPin", SetLastError=true)]
		public static extern void SLDivideComplex_o_TSLDivideComplex_o_SetProperty_o_DivisibleInputPin(System.IntPtr _Instance, System.IntPtr _Value);
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLDivideComplex_o_TSLDivideComplex_o_GetProperty_o_DividerInputPin", SetLastError=true)]
		public static extern System.IntPtr SLDivideComplex_o_TSLDivideComplex_o_GetProperty_o_DividerInputPin(System.IntPtr _Instance);
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLDivideComplex_o_TSLDivideComplex_o_SetProperty_o_DividerInputPin", SetLastError=true)]
		public static extern void SLDivideComplex_o_TSLDivideComplex_o_SetProperty_o_DividerInputPin(System.IntPtr _Instance, System.IntPtr _Value);	}
}
