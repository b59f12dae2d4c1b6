/*
 * Adds one complex input sink pin to a threaded filter base and keeps that pin in step with the
 * pin registry. The pin is created and registered when defaults are initialized, registered or
 * deleted again together with the base's pins, and disposed with the component. The constructors
 * differ only in the arguments passed to the base and in which update counter they raise while
 * defaults are set. The static constructor registers the native-to-managed name mapping once per
 * type.
 */
using System;
using System.ComponentModel;
using Vcl;
using OpenWire;

namespace Ixvotix.SignalLab
{
	/// <summary>
	/// Base of the filters that take one complex input; adds the input sink pin. A derived class
	/// opens its own native type.
	/// </summary>
	[ToolboxItem( false )]
	[Description( "Base abstract class for complex input filters." )]
	public class BasicComplexInputFilter : Ixvotix.BasicLab.BasicThreadedFilter
	{
		private OpenWire.Proxy.SinkPin __m_VCL_InputPin;
		[Category("OpenWire")]
		[Browsable(true)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Description( "The Complex input pin of the filter." )]
		public virtual OpenWire.Proxy.SinkPin InputPin
		{
			get
			{
				return __m_VCL_InputPin;
			}
			set
			{
				// The old pin is captured before the field is released, so it can be disposed
				// after the replacement is registered. The field then holds a new pin made from
				// the assigned one, not the assigned object itself.
				OpenWire.Proxy.SinkPin OldInstance = InputPin;
				Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>( ref __m_VCL_InputPin );

				__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin", value );

				OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPin );

				((OpenWire.DisposableBase)OldInstance).Dispose();
			}
		}

		public override void _VCL_RegisterPins()
		{
			// This class's pin is registered before the base's pins; unregistering follows the
			// same order.
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPin );
			base._VCL_RegisterPins();
		}

		public override void _VCL_UnRegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_InputPin );
			base._VCL_UnRegisterPins();
		}

		/// <summary>
		/// Runs once, before the type's first use, mapping the native class name to this type.
		/// </summary>
		static BasicComplexInputFilter()
		{
			TGlobalMap.RegisterVclName( "TSLBasicComplexInputFilter", "Ixvotix.SignalLab.BasicComplexInputFilter" );
		}

		/// <summary>
		/// Empty; calling it makes the static constructor run.
		/// </summary>
		public static void ____ForceInit____()
		{
		}

		/// <summary>
		/// Passes true as from_default and initializes with FormInitSection false.
		/// </summary>
		public BasicComplexInputFilter() : base( null, null, true )
		{
			_VCL_InitializeDefaults(false, false);
		}

		public BasicComplexInputFilter(IComponent root) : base( null, root, false )
		{
			// m_InUpdate stays raised while defaults are set and drops back afterwards. Whether a
			// root is given becomes FormInitSection.
			m_InUpdate++;
			_VCL_InitializeDefaults((root != null), false);
			m_InUpdate--;
		}

		public BasicComplexInputFilter(IContainer container) : base( container, null, false )
		{
			m_InUpdate++;
			_VCL_InitializeDefaults((container != null), false);
			m_InUpdate--;
		}

		public BasicComplexInputFilter(bool FormInitSection) : base( null, null, false )
		{
			_VCL_InitializeDefaults(FormInitSection, false);
		}

		public BasicComplexInputFilter(IComponent root, bool FormInitSection) : base( null, root, false )
		{
			// Raises m_InLayerUpdate rather than m_InUpdate while defaults are set, and passes
			// root != null as FormInitSection.
			m_InLayerUpdate++;
			_VCL_InitializeDefaults((root != null), false);
			m_InLayerUpdate--;
		}

		/// <summary>
		/// Does no initialization of its own; that is left to the caller.
		/// </summary>
		protected BasicComplexInputFilter( IContainer container, IComponent root, bool from_default ) : base( container, root, from_default )
		{
		}

		/// <summary>
		/// The pin is created after the base has initialized, replacing any pin left by an earlier
		/// initialization.
		/// </summary>
		protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
		{
			// The base always receives Opened as true, whatever this method is given. Any existing
			// pin is released before the new one is created.
			base._VCL_InitializeDefaults(FormInitSection, true);
			Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>( ref __m_VCL_InputPin );

			__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPin );
		}

		~BasicComplexInputFilter()
		{
			// Runs the dispose path with disposing set to false.
			Dispose(false);
		}

		protected override void __INT_Disposed(bool disposing)
		{
			// The pin is removed from the registry before its field is released. The base disposes
			// its own parts last.
			OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_InputPin );

			Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>( ref __m_VCL_InputPin );
			base.__INT_Disposed(disposing);
		}
	}
}
