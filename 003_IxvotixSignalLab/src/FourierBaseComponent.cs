/*
 * Exposes four data pins, four settings and a frequency event over a native FFT object reached
 * through Get_Own_Handle. Each setting goes through a temporary storage object whenever one
 * exists, and through the native handle otherwise. Setting a value with no handle creates that
 * storage. VCL_PopulateStorage copies native values into it before the handle goes away, and
 * VCL_PopulateFromStorage replays the assigned values once a handle exists. Event handlers are
 * combined on the managed side and handed to a dispatcher bound to the handle. Pins are created in
 * _VCL_InitializeDefaults and released in __INT_Disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using Vcl;

namespace Ixvotix.SignalLab
{
	/// <summary>
	/// Base of the FFT analysis components: the real input pin, the output, spectrum and frequency
	/// pins, the window/step settings and the FrequencyResult event. Values set while no native
	/// handle exists are cached and pushed later.
	/// </summary>
	[ToolboxItem( false )]
	[Description( "Base abstract class for FFT components." )]
	public class FourierBaseComponent : FourierComponent
	{
		/// <summary>
		/// The four pins are owned here: created during initialization, replaced by the property
		/// setters and disposed with the component.
		/// </summary>
		private OpenWire.Proxy.SinkPin __m_VCL_InputPin;
		private OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
		private OpenWire.Proxy.SourcePin __m_VCL_SpectrumOutputPin;
		private OpenWire.Proxy.SourcePin __m_VCL_FrequencyOutputPin;
		/// <summary>
		/// Pairs the combined managed handlers with the dispatcher that forwards native callbacks
		/// to them. The dispatcher is rebuilt on every initialization and released along with the
		/// delegates.
		/// </summary>
		private Vcl.VclEventStorage<FrequencyEvent, LocalImports.FourierBaseComponent.__t_VCL_OnFrequencyResult> __m_VCL_OnFrequencyResult;
		/// <summary>
		/// Null unless values are being cached. It is created when a setting is assigned with no
		/// handle, or by VCL_PopulateStorage, and it is cleared by the replay or by
		/// VCL_DestroyIntStorage.
		/// </summary>
		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

		static FourierBaseComponent()
		{
			Vcl.TGlobalMap.RegisterVclName( "TSLFourierBaseComponent", "Ixvotix.SignalLab.FourierBaseComponent" );
		}

		/// <summary>
		/// Empty; calling it makes this type's static constructor run. The "new" modifier hides the
		/// base method of the same name.
		/// </summary>
		public static new void ____ForceInit____()
		{
		}

		[Category( "OpenWire" )]
		[Browsable( true )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Description( "The Real(double) input pin of the component." )]
		public virtual OpenWire.Proxy.SinkPin InputPin
		{
			get { return __m_VCL_InputPin; }
			set
			{
				// The old pin is captured so it can be disposed after its replacement is
				// registered. The field ends up holding a new pin made from the assigned value,
				// not the assigned object.
				OpenWire.Proxy.SinkPin OldInstance = InputPin;
				Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>( ref __m_VCL_InputPin );
				__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin", value );
				OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPin );
				((OpenWire.DisposableBase)OldInstance).Dispose();
			}
		}

		[Category( "OpenWire" )]
		[Browsable( true )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Description( "The Complex output pin of the component." )]
		public virtual OpenWire.Proxy.SourcePin OutputPin
		{
			get { return __m_VCL_OutputPin; }
			set
			{
				// Same capture, replace, register and dispose order as InputPin.
				OpenWire.Proxy.SourcePin OldInstance = OutputPin;
				Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>( ref __m_VCL_OutputPin );
				__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin", value );
				OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_OutputPin );
				((OpenWire.DisposableBase)OldInstance).Dispose();
			}
		}

		[Category( "OpenWire" )]
		[Browsable( true )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Description( "The Real(double) spectrum output pin of the component." )]
		public virtual OpenWire.Proxy.SourcePin SpectrumOutputPin
		{
			get { return __m_VCL_SpectrumOutputPin; }
			set
			{
				OpenWire.Proxy.SourcePin OldInstance = SpectrumOutputPin;
				Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>( ref __m_VCL_SpectrumOutputPin );
				__m_VCL_SpectrumOutputPin = new OpenWire.Proxy.SourcePin( this, "SpectrumOutputPin", value );
				OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_SpectrumOutputPin );
				((OpenWire.DisposableBase)OldInstance).Dispose();
			}
		}

		[Category( "OpenWire" )]
		[Browsable( true )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Description( "The frequency output pin of the component." )]
		public virtual OpenWire.Proxy.SourcePin FrequencyOutputPin
		{
			get { return __m_VCL_FrequencyOutputPin; }
			set
			{
				OpenWire.Proxy.SourcePin OldInstance = FrequencyOutputPin;
				Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>( ref __m_VCL_FrequencyOutputPin );
				__m_VCL_FrequencyOutputPin = new OpenWire.Proxy.SourcePin( this, "FrequencyOutputPin", value );
				OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_FrequencyOutputPin );
				((OpenWire.DisposableBase)OldInstance).Dispose();
			}
		}

		public override void _VCL_RegisterPins()
		{
			// This class's four pins are registered before the base's pins; unregistering follows
			// the same order.
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPin );
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_OutputPin );
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_SpectrumOutputPin );
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_FrequencyOutputPin );
			base._VCL_RegisterPins();
		}

		public override void _VCL_UnRegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_InputPin );
			OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_OutputPin );
			OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_SpectrumOutputPin );
			OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_FrequencyOutputPin );
			base._VCL_UnRegisterPins();
		}

		public override bool Get_Has_Storage()
		{
			// True while values are cached on the managed side rather than held by the native
			// object.
			return __VCL_TMP_Storage__ != null;
		}

		/// <summary>
		/// Existing storage is kept; a new one copies the native values when a handle exists.
		/// </summary>
		public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			// Storage is created only when missing, so values cached earlier while no handle
			// existed are kept as they are.
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ _local_storage = new __T_VCL_TMP_STORAGE__();
				// With a handle, the current native values are captured for replay later. Without
				// one, the new storage starts with nothing assigned, and the getters fall back to
				// their defaults.
				if( this.Get_Own_Handle() != System.IntPtr.Zero )
				{
					// These reads still reach the native object, because the storage field is
					// still null at this point.
					_local_storage . Alpha . Set( this.Alpha );
					_local_storage . IgnoreDC . Set( this.IgnoreDC );
					_local_storage . SamplingWindowStep . Set( this.SamplingWindowStep );
					_local_storage . Synchronize . Set( this.Synchronize );
				}
				// Assigned only after the copy above; assigning it earlier would make those reads
				// return the empty storage.
				__VCL_TMP_Storage__ = _local_storage;
			}
			// The base caches its own values after this class has cached its own.
			base.VCL_PopulateStorage( InvalidateHandle );
		}

		/// <summary>
		/// The cache is detached before the setters run, so they write to the native instance; the
		/// event chain is re-registered whenever a handle exists.
		/// </summary>
		public override void VCL_PopulateFromStorage()
		{
			// With no handle nothing is replayed, and any storage stays in place for a later call.
			System.IntPtr Handle = this.Get_Own_Handle();
			if( Handle != System.IntPtr.Zero )
			{
				if( __VCL_TMP_Storage__ != null )
				{
					__T_VCL_TMP_STORAGE__ _local_storage = __VCL_TMP_Storage__;
					__VCL_TMP_Storage__ = null;
					// Only values marked as assigned are replayed. Example: if only Alpha was set
					// to 0.5 before a handle existed, only 0.5 is pushed to the native object, and
					// the other three settings keep the native object's own values.
					if( _local_storage . Alpha . IsAssigned() )
						this.Alpha = _local_storage . Alpha . Get();

					if( _local_storage . IgnoreDC . IsAssigned() )
						this.IgnoreDC = _local_storage . IgnoreDC . Get();

					if( _local_storage . SamplingWindowStep . IsAssigned() )
						this.SamplingWindowStep = _local_storage . SamplingWindowStep . Get();

					if( _local_storage . Synchronize . IsAssigned() )
						this.Synchronize = _local_storage . Synchronize . Get();
				}
				__m_VCL_OnFrequencyResult . Dispatch . CheckReff( Handle, __m_VCL_OnFrequencyResult . Value );
			}
			// The base replays its own values after this class.
			base.VCL_PopulateFromStorage();
		}

		[Description( "Occurs when the dominant frequency is calculated." )]
		public event FrequencyEvent FrequencyResult
		{
			add
			{
				// The combined chain is stored first and then handed to the dispatcher with the
				// current handle, which is zero while no native object exists.
				__m_VCL_OnFrequencyResult . Value = (FrequencyEvent)System.Delegate.Combine( __m_VCL_OnFrequencyResult . Value, value );
				__m_VCL_OnFrequencyResult . Dispatch . AddReff( this . Get_Own_Handle(), __m_VCL_OnFrequencyResult . Value );
			}
			remove
			{
				// Removing a handler that was never added leaves the chain unchanged. Once the
				// last handler is removed, the chain is null, and the dispatcher receives that
				// null.
				__m_VCL_OnFrequencyResult . Value = (FrequencyEvent)System.Delegate.Remove( __m_VCL_OnFrequencyResult . Value, value );
				__m_VCL_OnFrequencyResult . Dispatch . RemoveReff( this . Get_Own_Handle(), __m_VCL_OnFrequencyResult . Value );
			}
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor) )]
		[Description( "The window parameter." )]
		[DefaultValue( 1.0 )]
		[Browsable( true )]
		public virtual double Alpha
		{
			get
			{
				// Returns 1.0 only when neither the storage nor a handle supplies a value; this
				// matches DefaultValue.
				return __VCL_Getter_Alpha( 1.0 );
			}
			set
			{
				// Example: with no handle, Alpha = 2.0 creates the storage and marks Alpha as
				// assigned, and reading Alpha then returns 2.0 from the storage. When a handle
				// appears, the replay sends 2.0 to the native object. While the storage exists, a
				// value set even with a handle present still goes to the storage.
				if(( this.Get_Own_Handle() == System.IntPtr.Zero )
					&& ( __VCL_TMP_Storage__ == null ))
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__ . Alpha . Set( value );
				else
					LocalImports.FourierBaseComponent.SLFourier_o_TSLFourierBaseComponent_o_SetProperty_o_Alpha( this.Get_Own_Handle(), value );
			}
		}

		/// <summary>
		/// Looks in this order: an assigned cached value, then the native object, then the supplied
		/// default. If storage exists but Alpha is unassigned, the lookup falls through, so caching
		/// other settings does not hide the native Alpha.
		/// </summary>
		protected double __VCL_Getter_Alpha( double _default_value_ )
		{
			if(( __VCL_TMP_Storage__ != null )
				&& ( __VCL_TMP_Storage__ . Alpha . IsAssigned() ))
				return __VCL_TMP_Storage__ . Alpha . Get();

			if( this.Get_Own_Handle() != System.IntPtr.Zero )
				return LocalImports.FourierBaseComponent.SLFourier_o_TSLFourierBaseComponent_o_GetProperty_o_Alpha( this.Get_Own_Handle() );

			return _default_value_;
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor) )]
		[Description( "Ignores the DC component of the spectrum." )]
		[DefaultValue( false )]
		[Browsable( true )]
		public virtual bool IgnoreDC
		{
			get
			{
				return __VCL_Getter_IgnoreDC( false );
			}
			set
			{
				// Same cache-or-native routing as Alpha.
				if(( this.Get_Own_Handle() == System.IntPtr.Zero )
					&& ( __VCL_TMP_Storage__ == null ))
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__ . IgnoreDC . Set( value );
				else
					LocalImports.FourierBaseComponent.SLFourier_o_TSLFourierBaseComponent_o_SetProperty_o_IgnoreDC( this.Get_Own_Handle(), value );
			}
		}

		/// <summary>
		/// Same lookup order as the Alpha getter, with false as the default.
		/// </summary>
		protected bool __VCL_Getter_IgnoreDC( bool _default_value_ )
		{
			if(( __VCL_TMP_Storage__ != null )
				&& ( __VCL_TMP_Storage__ . IgnoreDC . IsAssigned() ))
				return __VCL_TMP_Storage__ . IgnoreDC . Get();

			if( this.Get_Own_Handle() != System.IntPtr.Zero )
				return LocalImports.FourierBaseComponent.SLFourier_o_TSLFourierBaseComponent_o_GetProperty_o_IgnoreDC( this.Get_Own_Handle() );

			return _default_value_;
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor) )]
		[Description( "The number of samples the sampling window moves between two transforms." )]
		[DefaultValue( (uint)1 )]
		[Browsable( true )]
		public virtual uint SamplingWindowStep
		{
			get
			{
				// Gives a step of 1 when nothing is cached and no handle exists.
				return __VCL_Getter_SamplingWindowStep( 1 );
			}
			set
			{
				// Same cache-or-native routing as Alpha.
				if(( this.Get_Own_Handle() == System.IntPtr.Zero )
					&& ( __VCL_TMP_Storage__ == null ))
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__ . SamplingWindowStep . Set( value );
				else
					LocalImports.FourierBaseComponent.SLFourier_o_TSLFourierBaseComponent_o_SetProperty_o_SamplingWindowStep( this.Get_Own_Handle(), value );
			}
		}

		/// <summary>
		/// Same lookup order as the Alpha getter.
		/// </summary>
		protected uint __VCL_Getter_SamplingWindowStep( uint _default_value_ )
		{
			if(( __VCL_TMP_Storage__ != null )
				&& ( __VCL_TMP_Storage__ . SamplingWindowStep . IsAssigned() ))
				return __VCL_TMP_Storage__ . SamplingWindowStep . Get();

			if( this.Get_Own_Handle() != System.IntPtr.Zero )
				return LocalImports.FourierBaseComponent.SLFourier_o_TSLFourierBaseComponent_o_GetProperty_o_SamplingWindowStep( this.Get_Own_Handle() );

			return _default_value_;
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor) )]
		[Description( "Synchronizes the output with the input buffers." )]
		[DefaultValue( false )]
		[Browsable( true )]
		public virtual bool Synchronize
		{
			get
			{
				return __VCL_Getter_Synchronize( false );
			}
			set
			{
				// Same cache-or-native routing as Alpha.
				if(( this.Get_Own_Handle() == System.IntPtr.Zero )
					&& ( __VCL_TMP_Storage__ == null ))
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__ . Synchronize . Set( value );
				else
					LocalImports.FourierBaseComponent.SLFourier_o_TSLFourierBaseComponent_o_SetProperty_o_Synchronize( this.Get_Own_Handle(), value );
			}
		}

		/// <summary>
		/// Same lookup order as the Alpha getter, with false as the default.
		/// </summary>
		protected bool __VCL_Getter_Synchronize( bool _default_value_ )
		{
			if(( __VCL_TMP_Storage__ != null )
				&& ( __VCL_TMP_Storage__ . Synchronize . IsAssigned() ))
				return __VCL_TMP_Storage__ . Synchronize . Get();

			if( this.Get_Own_Handle() != System.IntPtr.Zero )
				return LocalImports.FourierBaseComponent.SLFourier_o_TSLFourierBaseComponent_o_GetProperty_o_Synchronize( this.Get_Own_Handle() );

			return _default_value_;
		}

		/// <summary>
		/// Holds one slot per setting. Each slot records whether it was assigned, so settings that
		/// were never set are skipped on replay.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage<double> Alpha;
			public Vcl.VclTmpStorage<bool> IgnoreDC;
			public Vcl.VclTmpStorage<uint> SamplingWindowStep;
			public Vcl.VclTmpStorage<bool> Synchronize;
		}

		public override void VCL_DestroyIntStorage()
		{
			// Drops the cached values without replaying them, then lets the base drop its own.
			__VCL_TMP_Storage__ = null;
			base.VCL_DestroyIntStorage();
		}

		/// <summary>
		/// Passes true as from_default and initializes with FormInitSection false.
		/// </summary>
		public FourierBaseComponent() : base( null, null, true )
		{
			_VCL_InitializeDefaults( false, false );
		}

		public FourierBaseComponent( IComponent root ) : base( null, root, false )
		{
			// m_InUpdate stays raised while defaults are set. FormInitSection is true when a root
			// is given.
			m_InUpdate++;
			_VCL_InitializeDefaults( root != null, false );
			m_InUpdate--;
		}

		public FourierBaseComponent( IContainer container ) : base( container, null, false )
		{
			// Same as the root overload, with container != null as FormInitSection.
			m_InUpdate++;
			_VCL_InitializeDefaults( container != null, false );
			m_InUpdate--;
		}

		public FourierBaseComponent( bool FormInitSection ) : base( null, null, false )
		{
			_VCL_InitializeDefaults( FormInitSection, false );
		}

		public FourierBaseComponent( IComponent root, bool FormInitSection ) : base( null, root, false )
		{
			// Raises m_InLayerUpdate rather than m_InUpdate while defaults are set, and passes
			// root != null as FormInitSection.
			m_InLayerUpdate++;
			_VCL_InitializeDefaults( root != null, false );
			m_InLayerUpdate--;
		}

		/// <summary>
		/// Does no initialization of its own; that is left to the caller.
		/// </summary>
		protected FourierBaseComponent( IContainer container, IComponent root, bool from_default ) : base( container, root, from_default )
		{
		}

		/// <summary>
		/// Opens nothing itself: a derived class opens its own native type and passes Opened as
		/// true. Pins and the event dispatcher are rebuilt on every initialisation.
		/// </summary>
		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{
			// The base always receives Opened as true, whatever this method is given.
			base._VCL_InitializeDefaults( FormInitSection, true );
			// Each existing pin is released before its replacement is created and registered.
			Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>( ref __m_VCL_InputPin );
			__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPin );
			Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>( ref __m_VCL_OutputPin );
			__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_OutputPin );
			Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>( ref __m_VCL_SpectrumOutputPin );
			__m_VCL_SpectrumOutputPin = new OpenWire.Proxy.SourcePin( this, "SpectrumOutputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_SpectrumOutputPin );
			Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>( ref __m_VCL_FrequencyOutputPin );
			__m_VCL_FrequencyOutputPin = new OpenWire.Proxy.SourcePin( this, "FrequencyOutputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_FrequencyOutputPin );
			// A fresh dispatcher is bound to this component. The handler chain already stored in
			// Value is kept and is passed to a handle later by VCL_PopulateFromStorage.
			__m_VCL_OnFrequencyResult . Dispatch = new LocalImports.FourierBaseComponent.__t_VCL_OnFrequencyResult( this );
		}

		private void VCL_Int_ReleaseDelegates()
		{
			// Guarded, so a second release after Dispatch was set to null does nothing.
			if( __m_VCL_OnFrequencyResult . Dispatch != null )
			{
				// Handler references held for the current handle are cleared before the dispatcher
				// itself is disposed.
				__m_VCL_OnFrequencyResult . Dispatch . ClearReff( this.Get_Own_Handle() );
				__m_VCL_OnFrequencyResult . Dispatch . Dispose();
				__m_VCL_OnFrequencyResult . Dispatch = null;
			}
		}

		protected override void VCL_ReleaseDelegates()
		{
			VCL_Int_ReleaseDelegates();
			// This class's delegates are released before the base's.
			base.VCL_ReleaseDelegates();
		}

		~FourierBaseComponent()
		{
			// Runs disposal with disposing set to false, which skips releasing the delegates.
			Dispose( false );
		}

		protected override void __INT_Disposed( bool disposing )
		{
			// Delegates are released only on explicit disposal, never from the finalizer.
			if( disposing )
				VCL_Int_ReleaseDelegates();

			// Pins are removed from the registry before their fields are released. The base
			// disposes its own parts last.
			OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_InputPin );
			OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_OutputPin );
			OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_SpectrumOutputPin );
			OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_FrequencyOutputPin );
			Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>( ref __m_VCL_InputPin );
			Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>( ref __m_VCL_OutputPin );
			Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>( ref __m_VCL_SpectrumOutputPin );
			Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>( ref __m_VCL_FrequencyOutputPin );
			base.__INT_Disposed( disposing );
		}
	}
}
