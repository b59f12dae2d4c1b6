/*
 * Adds a double output pin and a ValueChange event to the typed analysis base, and connects the
 * event to the native instance through a dispatcher. _VCL_InitializeDefaults builds the dispatcher
 * and the pin after the ancestors are initialised. Each handler added or removed pushes the whole
 * combined delegate to native code, and VCL_PopulateFromStorage re-checks that link once a handle
 * exists. Disposal clears the native callback, disposes the dispatcher and releases the pin.
 */
using System;
using System.Windows.Forms;
using Vcl;
using System.ComponentModel;
using System.Drawing.Design;
using OpenWire;
using System.ComponentModel.Design;
using System.Collections.Generic;

namespace Ixvotix.SignalLab
{
	[ToolboxItem( false )]
	[Description( "Base abstract class for real data analysis components." )]
	public class BasicRealAnalysis : TypedBasicAnalysis<double>
	{
		private OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
		[Category("OpenWire")]
		[Browsable(true)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Description( "Single Sample Real(double) data Output Pin." )]
		public virtual OpenWire.Proxy.SourcePin OutputPin
		{
			get
			{
				return __m_VCL_OutputPin;
			}
			set
			{
				// The old pin is kept so that it is disposed only after the new pin, which wraps
				// value, has been created and registered.
				OpenWire.Proxy.SourcePin OldInstance = OutputPin;
				Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>( ref __m_VCL_OutputPin );

				__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin", value );

				OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_OutputPin );

				((OpenWire.DisposableBase)OldInstance).Dispose();
			}
		}

		public override void _VCL_RegisterPins()
		{
			// This class's own pin is registered before the ancestors' pins, and unregistering
			// follows the same order.
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_OutputPin );
			base._VCL_RegisterPins();
		}

		public override void _VCL_UnRegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_OutputPin );
			base._VCL_UnRegisterPins();
		}

		static BasicRealAnalysis()
		{
			TGlobalMap.RegisterVclName( "TSLBasicRealAnalysis", "Ixvotix.SignalLab.BasicRealAnalysis" );
		}

		public static void ____ForceInit____()
		{
		}

		public override void VCL_PopulateFromStorage()
		{
			IntPtr VCLHandle = Get_Own_Handle();
			if( VCLHandle != System.IntPtr.Zero )
			{
				// Lets the dispatcher attach the current handler chain to the native instance that
				// now exists, before the base applies stored properties.
				__m_VCL_OnValueChange.Dispatch.CheckReff( VCLHandle, __m_VCL_OnValueChange.Value );
			}
			base.VCL_PopulateFromStorage();
		}
		public BasicRealAnalysis() : base( null, null, true )
		{
			_VCL_InitializeDefaults(false, false);
		}

		public BasicRealAnalysis(IComponent root) : base( null, root, false )
		{
			m_InUpdate++;
			_VCL_InitializeDefaults((root != null), false);
			m_InUpdate--;
		}

		public BasicRealAnalysis(IContainer container) : base( container, null, false )
		{
			m_InUpdate++;
			_VCL_InitializeDefaults((container != null), false);
			m_InUpdate--;
		}

		public BasicRealAnalysis(bool FormInitSection) : base( null, null, false )
		{
			_VCL_InitializeDefaults(FormInitSection, false);
		}

		public BasicRealAnalysis(IComponent root, bool FormInitSection) : base( null, root, false )
		{
			m_InLayerUpdate++;
			_VCL_InitializeDefaults((root != null), false);
			m_InLayerUpdate--;
		}

		protected BasicRealAnalysis( IContainer container, IComponent root, bool from_default ) : base( container, root, from_default )
		{
		}

		protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
		{
			// Ancestors are initialised first with Opened true, so this level never opens a native
			// instance itself; the Opened argument it receives is not passed on.
			base._VCL_InitializeDefaults(FormInitSection, true);
			// The ValueChange accessors call Dispatch directly, so handlers can be attached only
			// after this runs.
			__m_VCL_OnValueChange.Dispatch = new Ixvotix.SignalLab.LocalImports.BasicRealAnalysis.__t_VCL_OnValueChange( this );
			// Drops any pin left from an earlier call before a fresh, unconnected OutputPin is
			// created and registered.
			Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>( ref __m_VCL_OutputPin );

			__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_OutputPin );
		}

		private void VCL_Int_ReleaseDelegates()
		{
			IntPtr VCLHandle = Get_Own_Handle();
			// A second call finds Dispatch null and does nothing, so the release path and the
			// dispose path can both run it.
			if( __m_VCL_OnValueChange.Dispatch != null )
			{
				// The native callback is cleared before the dispatcher is disposed, so native code
				// is not left holding a disposed handler.
				__m_VCL_OnValueChange.Dispatch.ClearReff( VCLHandle );
				__m_VCL_OnValueChange.Dispatch.Dispose();
				__m_VCL_OnValueChange.Dispatch = null;
			}
		}

		protected override void VCL_ReleaseDelegates()
		{
			VCL_Int_ReleaseDelegates();
			base.VCL_ReleaseDelegates();
		}

		~BasicRealAnalysis()
		{
			Dispose(false);
		}

		protected override void __INT_Disposed(bool disposing)
		{
			// Delegates are released only on explicit disposal, not from the finalizer, while the
			// pin is released in both cases.
			if(disposing)
			{
				VCL_Int_ReleaseDelegates();
			}
			OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_OutputPin );

			Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>( ref __m_VCL_OutputPin );
			base.__INT_Disposed(disposing);
		}
		private Vcl.VclEventStorage<Ixvotix.BasicLab.RealNotifyEvent, Ixvotix.SignalLab.LocalImports.BasicRealAnalysis.__t_VCL_OnValueChange> __m_VCL_OnValueChange;
		[Description( "Occurs when a new value has been calculated and is available." )]
		public event Ixvotix.BasicLab.RealNotifyEvent ValueChange
		{
			add
			{
				// The dispatcher receives the full combined chain rather than the single delegate,
				// so native code sees the current set of handlers; removing the last handler
				// passes null.
				__m_VCL_OnValueChange.Value = (Ixvotix.BasicLab.RealNotifyEvent) System.Delegate.Combine( __m_VCL_OnValueChange.Value, value );
				__m_VCL_OnValueChange.Dispatch.AddReff(Get_Own_Handle(), __m_VCL_OnValueChange.Value);
			}
			remove
			{
				__m_VCL_OnValueChange.Value = (Ixvotix.BasicLab.RealNotifyEvent) System.Delegate.Remove( __m_VCL_OnValueChange.Value, value );
				__m_VCL_OnValueChange.Dispatch.RemoveReff(Get_Own_Handle(), __m_VCL_OnValueChange.Value);
			}
		}
	}
}
