/*
 * Exposes the native "TSLInverseComplexDft" component as a .NET designer component with a single
 * source pin, on top of the inverse DFT base class. _VCL_InitializeDefaults, called from the
 * constructors and from MakeVCLInstance, opens the native instance, lets the base initialize, and
 * then rebuilds and registers the output pin. The OutputPin setter, the pin registration overrides
 * and __INT_Disposed all replace, register or release that one field.
 * LocalImports.InverseComplexDft declares the native getter and setter for the pin.
 */
namespace Ixvotix.SignalLab
{
	[System.ComponentModel.ToolboxItem(true)]
	[System.Drawing.ToolboxBitmap(typeof(global::LPResFinder), "Ixvotix.SignalLab.InverseComplexDft.bmp")] // Bitmap name is case sensitive.    
	[System.ComponentModel.Description("Performs Complex Inverse Discrete Fourier Transformation (Inverse DFT).")]
	[System.ComponentModel.Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
	[System.ComponentModel.TypeConverterAttribute(typeof(Vcl.VCLCopmonentConverter))]
	public class InverseComplexDft : Ixvotix.SignalLab.BasicInverseDFTComponent
	{
		/// <summary>
		/// The output source pin; it is null until initialization, and it is replaced by the setter
		/// and by every reinitialization.
		/// </summary>
		private OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
		/// <summary>
		/// Maps "TSLInverseComplexDft" to this type once, before the type is first used.
		/// </summary>
		static InverseComplexDft()
		{
			Vcl.TGlobalMap.RegisterVclName("TSLInverseComplexDft", "Ixvotix.SignalLab.InverseComplexDft");
		}

		/// <summary>
		/// Empty; calling it ensures that the static constructor has run.
		/// </summary>
		public static new void ____ForceInit____(){}

		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]				
		[System.ComponentModel.Browsable(true)]		
		[System.ComponentModel.Category("OpenWire")]		
		[System.ComponentModel.Description("The Complex output pin of the Inverse FFT.")]
		public virtual OpenWire.Proxy.SourcePin OutputPin
		{
			get
			{
				return __m_VCL_OutputPin;
			}

			set
			{
				// The old pin is saved first because DisposeElement takes the field by reference.
				// The saved object is disposed only after the new pin wrapping value has been
				// registered.
				OpenWire.Proxy.SourcePin temp__m_VCL_OutputPin = OutputPin;
				Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>(ref __m_VCL_OutputPin);
				__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this, "OutputPin", value);
				OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_OutputPin);
				((OpenWire.DisposableBase)(temp__m_VCL_OutputPin)).Dispose();
			}
		}
		public override void _VCL_RegisterPins()
		{
			// The output pin is registered before the base registers its own pins.
			OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_OutputPin);
			base._VCL_RegisterPins();
		}

		public override void _VCL_UnRegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinDeleted(__m_VCL_OutputPin);
			base._VCL_UnRegisterPins();
		}

		public override void MakeVCLInstance(bool FromAddRange)
		{
			// Skips rebuilding while m_InUpdate is nonzero; when FromAddRange is set it also skips
			// VCL_DestroyIntStorage.
			if(m_InUpdate != 0)
				return;
			
			_VCL_InitializeDefaults(false, false);
			if(FromAddRange)
				return;

			VCL_DestroyIntStorage();
		}

		public InverseComplexDft() : 
			base(null, null, true)
		{
			_VCL_InitializeDefaults(false, false);
		}

		public InverseComplexDft(System.ComponentModel.IComponent root) : 
			base(null, root, false)
		{
			// With m_InUpdate raised, OpenVcl's third argument reduces to m_FromDesignMode. A
			// non-null root sets FormInitSection true.
			m_InUpdate ++;
			_VCL_InitializeDefaults(root != null, false);
			m_InUpdate --;
		}

		public InverseComplexDft(System.ComponentModel.IContainer container) : 
			base(container, null, false)
		{
			m_InUpdate ++;
			_VCL_InitializeDefaults(container != null, false);
			m_InUpdate --;
		}

		public InverseComplexDft(bool FormInitSection) : 
			base(null, null, false)
		{
			_VCL_InitializeDefaults(FormInitSection, false);
		}

		public InverseComplexDft(System.ComponentModel.IComponent root, bool FormInitSection) : 
			base(null, root, false)
		{
			// FormInitSection comes from root != null; the bool parameter is not read.
			// m_InLayerUpdate is raised in place of m_InUpdate.
			m_InLayerUpdate ++;
			_VCL_InitializeDefaults(root != null, false);
			m_InLayerUpdate --;
		}

		/// <summary>
		/// Leaves the output pin null because no initialization runs.
		/// </summary>
		protected InverseComplexDft(System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default) :
			base(container, root, from_default)
		{
		}
		private static System.IntPtr _LoadVCLLibrary_()
		{
			return Package.Get_Package();
		}
		protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
		{
			_LoadVCLLibrary_();
			// The native instance is opened only when Opened is false; the base then gets Opened
			// true.
			if(!Opened)
				OpenVcl("TSLInverseComplexDft", FormInitSection, m_FromDesignMode || (m_InUpdate == 0), false);
			base._VCL_InitializeDefaults(FormInitSection, true);
			// Releases any existing pin and registers a fresh one named "OutputPin".
			Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>(ref __m_VCL_OutputPin);
			__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this, "OutputPin");
			OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_OutputPin);
		}

		~InverseComplexDft()
		{
			Dispose(false);
		}
        
		protected override void __INT_Disposed(bool disposing)
		{
			// OpenWire disposal, then field release, then base disposal.
			OpenWire.Proxy.Pin.OWPinDispose(__m_VCL_OutputPin);
			Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>(ref __m_VCL_OutputPin);
			base.__INT_Disposed(disposing);
		}
	}

}
namespace Ixvotix.SignalLab.LocalImports
{
	internal class InverseComplexDft
	{
		/// <summary>
		/// Native get and set entry points for the output pin, keyed by instance pointer.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLDft_o_TSLInverseComplexDft_o_GetProperty_o_OutputPin", SetLastError=true)]
		public static extern System.IntPtr SLDft_o_TSLInverseComplexDft_o_GetProperty_o_OutputPin(System.IntPtr _Instance);
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLDft_o_TSLInverseComplexDft_o_SetProperty_o_OutputPin", SetLastError=true)]
		public static extern void SLDft_o_TSLInverseComplexDft_o_SetProperty_o_OutputPin(System.IntPtr _Instance, System.IntPtr _Value);	}
}
