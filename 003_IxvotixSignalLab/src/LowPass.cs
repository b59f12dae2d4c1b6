/*
 * Concrete low-pass filter component. Its initialisation loads the native package, opens a native
 * TSLLowPass instance, and then lets the ancestors add their pins and defaults without opening a
 * second one. Frequency reads fall back to 5000 when neither pending storage nor a native instance
 * supplies a value. LocalImports.LowPass declares the native get and set entry points for that
 * property.
 */
using System;
using System.Windows.Forms;
using Vcl;
using System.ComponentModel;
using System.Drawing.Design;
using OpenWire;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Drawing;

namespace Ixvotix.SignalLab
{
	[ToolboxItem( true )]
	[ToolboxBitmap( typeof( global::LPResFinder ), "Ixvotix.SignalLab.LowPass.bmp" )]
	[Description( "Performs a LowPass filter over the input signal." )]
	[TypeConverter( typeof( Vcl.VCLCopmonentConverter ) )]
	[Designer( "Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design" )]
	public class LowPass : FrequencyFilter
	{
		static LowPass()
		{
			TGlobalMap.RegisterVclName( "TSLLowPass", "Ixvotix.SignalLab.LowPass" );
		}

		[Browsable(true)]
		[Description( "Cutoff frequency." )]
		[DefaultValue( 5000 )]
		[Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor) )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public override Double Frequency
		{
			get
			{
				// 5000 matches the DefaultValue attribute, so the designer treats the fallback
				// value as unchanged and does not serialise it.
				return __VCL_Getter_Frequency( (Double) 5000 );
			}
			set
			{
				base.Frequency = value;
			}
		}

		public static void ____ForceInit____()
		{
		}

		public override void MakeVCLInstance(bool FromAddRange)
		{
			// While the root or container constructors run, m_InUpdate is raised, so a call during
			// that time does nothing.
			if( m_InUpdate != 0 )
				return;

			_VCL_InitializeDefaults(false, false);
			// Unless the call comes from an add-range path, pending stored values are discarded
			// after the instance is created rather than applied.
			if( ! FromAddRange )
				VCL_DestroyIntStorage();
		}

		public LowPass() : base( null, null, true )
		{
			_VCL_InitializeDefaults(false, false);
		}

		public LowPass(IComponent root) : base( null, root, false )
		{
			m_InUpdate++;
			_VCL_InitializeDefaults((root != null), false);
			m_InUpdate--;
		}

		public LowPass(IContainer container) : base( container, null, false )
		{
			m_InUpdate++;
			_VCL_InitializeDefaults((container != null), false);
			m_InUpdate--;
		}

		public LowPass(bool FormInitSection) : base( null, null, false )
		{
			_VCL_InitializeDefaults(FormInitSection, false);
		}

		public LowPass(IComponent root, bool FormInitSection) : base( null, root, false )
		{
			m_InLayerUpdate++;
			_VCL_InitializeDefaults((root != null), false);
			m_InLayerUpdate--;
		}

		protected LowPass( IContainer container, IComponent root, bool from_default ) : base( container, root, from_default )
		{
		}

		static IntPtr _LoadVCLLibrary_()
		{
			return Package.Get_Package();
		}

		protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
		{
			_LoadVCLLibrary_();

			// The native instance is opened only when Opened is false; the ancestors receive true
			// so they do not open another.
			if( ! Opened )
				OpenVcl("TSLLowPass", FormInitSection, m_FromDesignMode || ( m_InUpdate == 0 ), false);

			base._VCL_InitializeDefaults(FormInitSection, true);
		}
	}

	namespace LocalImports 
	{
		internal class LowPass
		{
			[DllImport( "VSSignalLabPkg260.bpl", EntryPoint = "SLLowPass_o_TSLLowPass_o_GetProperty_o_Frequency", SetLastError = true )]

			public static extern double SLLowPass_o_TSLLowPass_o_GetProperty_o_Frequency( IntPtr _Instance );


			[DllImport( "VSSignalLabPkg260.bpl", EntryPoint = "SLLowPass_o_TSLLowPass_o_SetProperty_o_Frequency", SetLastError = true )]

			public static extern void SLLowPass_o_TSLLowPass_o_SetProperty_o_Frequency( IntPtr _Instance, double _Value );

		}
	}
}
