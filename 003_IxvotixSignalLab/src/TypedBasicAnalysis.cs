/*
 * Gives each typed analysis component one OpenWire sink pin named InputPin, on top of the
 * SynchronizeType handling of its base. _VCL_InitializeDefaults initialises the ancestors first
 * and then creates and registers the pin. The register and unregister overrides handle this pin
 * before passing on to the base, and disposal releases the pin through OpenWire before the base is
 * disposed.
 */
using System.Windows.Forms;
using Vcl;
using System.ComponentModel;
using System.Drawing.Design;
using OpenWire;
using System.ComponentModel.Design;

namespace Ixvotix.SignalLab
{
	[ToolboxItem( false )]
	[Description( "Base abstract class for typed analysis components." )]
	public class TypedBasicAnalysis<T> : BasicAnalysis
	{
		private OpenWire.Proxy.SinkPin __m_VCL_InputPin;
		[Category("OpenWire")]
		[Browsable(true)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Description( "The Real(double) input pin of the RMS Meter." )]
		public virtual OpenWire.Proxy.SinkPin InputPin
		{
			get
			{
				return __m_VCL_InputPin;
			}
			set
			{
				// The old pin is kept so that it is disposed after its replacement, which wraps
				// value, has been registered.
				OpenWire.Proxy.SinkPin OldInstance = InputPin;
				Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>( ref __m_VCL_InputPin );

				__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin", value );

				OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPin );

				((OpenWire.DisposableBase)OldInstance).Dispose();
			}
		}

		public override void _VCL_RegisterPins()
		{
			// Registers this class's pin before the ancestors' pins; unregistering follows the
			// same order.
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPin );
			base._VCL_RegisterPins();
		}

		public override void _VCL_UnRegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_InputPin );
			base._VCL_UnRegisterPins();
		}

		static TypedBasicAnalysis()
		{
			TGlobalMap.RegisterVclName( "TSLTypedBasicAnalysis", "Ixvotix.SignalLab.TypedBasicAnalysis" );
		}

		public static void ____ForceInit____()
		{
		}

		public TypedBasicAnalysis() : base( null, null, true )
		{
			_VCL_InitializeDefaults(false, false);
		}

		public TypedBasicAnalysis(IComponent root) : base( null, root, false )
		{
			m_InUpdate++;
			_VCL_InitializeDefaults((root != null), false);
			m_InUpdate--;
		}

		public TypedBasicAnalysis(IContainer container) : base( container, null, false )
		{
			m_InUpdate++;
			_VCL_InitializeDefaults((container != null), false);
			m_InUpdate--;
		}

		public TypedBasicAnalysis(bool FormInitSection) : base( null, null, false )
		{
			_VCL_InitializeDefaults(FormInitSection, false);
		}

		public TypedBasicAnalysis(IComponent root, bool FormInitSection) : base( null, root, false )
		{
			m_InLayerUpdate++;
			_VCL_InitializeDefaults((root != null), false);
			m_InLayerUpdate--;
		}

		protected TypedBasicAnalysis( IContainer container, IComponent root, bool from_default ) : base( container, root, from_default )
		{
		}

		protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
		{
			// Ancestors receive Opened true, so this level does not open a native instance, and
			// the Opened value passed in is not used.
			base._VCL_InitializeDefaults(FormInitSection, true);
			// Any pin from an earlier call is released before a new, unconnected InputPin is
			// created and registered.
			Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>( ref __m_VCL_InputPin );

			__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPin );
		}

		~TypedBasicAnalysis()
		{
			// Passes false, so __INT_Disposed runs along its finalizer path.
			Dispose(false);
		}

		protected override void __INT_Disposed(bool disposing)
		{
			// The pin is released through OpenWire before its field is disposed, and only then
			// does the base run its own disposal.
			OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_InputPin );

			Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>( ref __m_VCL_InputPin );
			base.__INT_Disposed(disposing);
		}
	}
}
