/*
 * Wraps a native power-spectrum filter that has one input pin, one output pin and two boolean
 * settings, ProcessHalf and Magnitude. A setting is read from and written to a temporary storage
 * object whenever that object exists. The setter creates that object when there is no native
 * handle; otherwise the setting goes straight through native calls. VCL_PopulateStorage snapshots
 * the live native values into storage. VCL_PopulateFromStorage detaches the storage and writes its
 * assigned values back onto the native object. Construction, pin registration and disposal work as
 * in the other component: every public constructor ends in _VCL_InitializeDefaults, which opens
 * the native object and rebuilds the pins.
 */
using System;
using System.Runtime.InteropServices;

namespace Ixvotix.SignalLab
{
	[System.Drawing.ToolboxBitmap(typeof(LPResFinder), "Ixvotix.SignalLab.PowerSpectrum.bmp")]
	[System.ComponentModel.Description( "Computes the Power Spectrum or the Magnitude of a Real Buffer."  )]
	[System.ComponentModel.TypeConverterAttribute( typeof( Vcl.VCLCopmonentConverter ))]
	[System.ComponentModel.ToolboxItem(true)]
	[System.ComponentModel.Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
	public partial class PowerSpectrum
 : Ixvotix.BasicLab.BasicThreadedFilter
	{
		/// <summary>
		/// Registers the native class name for this type before any instance exists.
		/// </summary>
		static PowerSpectrum()
		{
			Vcl.TGlobalMap.RegisterVclName( "TSLPowerSpectrum", "Ixvotix.SignalLab.PowerSpectrum" );
		}

		/// <summary>
		/// Has no body; calling it only forces the static constructor to run.
		/// </summary>
		public static void ____ForceInit____()
		{
		}

		private OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
		[System.ComponentModel.Category( "OpenWire"  )]
		[System.ComponentModel.Description( "The output pin of the component."  )]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		public virtual OpenWire.Proxy.SourcePin OutputPin
		{
			get
			{
				return __m_VCL_OutputPin;
			}
			
			set
			{
				// Drops the current pin and registers a new one built from the assigned value
				// under the same name.
				OpenWire.Proxy.SourcePin OldPin = OutputPin;
				Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>( ref __m_VCL_OutputPin );
				__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin ( this, "OutputPin", value );
				OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_OutputPin );
				OldPin.Dispose();
			}
		}

		private OpenWire.Proxy.SinkPin __m_VCL_InputPin;
		[System.ComponentModel.Category( "OpenWire"  )]
		[System.ComponentModel.Description( "The Complex input pin for the Power Spectrum."  )]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		public virtual OpenWire.Proxy.SinkPin InputPin
		{
			get
			{
				return __m_VCL_InputPin;
			}
			
			set
			{
				OpenWire.Proxy.SinkPin OldPin = InputPin;
				Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>( ref __m_VCL_InputPin );
				__m_VCL_InputPin = new OpenWire.Proxy.SinkPin ( this, "InputPin", value );
				OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPin );
				OldPin.Dispose();
			}
		}

		/// <summary>
		/// Buffers setting values away from the native object. Each field records whether it was
		/// assigned, so an unset setting falls through to the native value or the default.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage<bool> ProcessHalf;
			public Vcl.VclTmpStorage<bool> Magnitude;
		}

		/// <summary>
		/// When this is null, settings go directly to and from the native object; when it is not
		/// null, settings are buffered here.
		/// </summary>
		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

		[System.ComponentModel.Description( "Process only half buffer."  )]
		[System.ComponentModel.Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof( System.Drawing.Design.UITypeEditor ))]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.DefaultValue( false )]
		public virtual bool ProcessHalf
		{
			get
			{
				return __VCL_Getter_ProcessHalf( false );
			}
			
			set
			{
				// Storage is created on demand only when there is no handle. Once storage exists,
				// it takes every write, even if a handle is present, until VCL_PopulateFromStorage
				// or VCL_DestroyIntStorage clears it.
				if( ( Get_Own_Handle() == IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ))
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					
				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.ProcessHalf.Set( value );
					return;
				}
				
				LocalImports.PowerSpectrum.SLPowerSpectrum_o_TSLPowerSpectrum_o_SetProperty_o_ProcessHalf( Get_Own_Handle(), value );
			}
		}
		
		/// <summary>
		/// Lookup order is the stored value if assigned, then the native value if a handle exists,
		/// then the caller's default. For example, with no handle and nothing stored, ProcessHalf
		/// reads false, which matches its DefaultValue attribute.
		/// </summary>
		protected bool __VCL_Getter_ProcessHalf( bool _default_value_ )
		{
			if( ( __VCL_TMP_Storage__ != null ) && __VCL_TMP_Storage__.ProcessHalf.IsAssigned() )
				return __VCL_TMP_Storage__.ProcessHalf.Get();
				
			if( Get_Own_Handle() != IntPtr.Zero )
				return LocalImports.PowerSpectrum.SLPowerSpectrum_o_TSLPowerSpectrum_o_GetProperty_o_ProcessHalf( Get_Own_Handle() );
				
			return _default_value_;
		}

		[System.ComponentModel.Description( "Magnitude/Power Spectrum mode."  )]
		[System.ComponentModel.Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof( System.Drawing.Design.UITypeEditor ))]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.DefaultValue( false )]
		public virtual bool Magnitude
		{
			get
			{
				return __VCL_Getter_Magnitude( false );
			}
			
			set
			{
				// Same buffering rule as ProcessHalf.
				if( ( Get_Own_Handle() == IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ))
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					
				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.Magnitude.Set( value );
					return;
				}
				
				LocalImports.PowerSpectrum.SLPowerSpectrum_o_TSLPowerSpectrum_o_SetProperty_o_Magnitude( Get_Own_Handle(), value );
			}
		}
		
		/// <summary>
		/// Same three-step lookup as __VCL_Getter_ProcessHalf.
		/// </summary>
		protected bool __VCL_Getter_Magnitude( bool _default_value_ )
		{
			if( ( __VCL_TMP_Storage__ != null ) && __VCL_TMP_Storage__.Magnitude.IsAssigned() )
				return __VCL_TMP_Storage__.Magnitude.Get();
				
			if( Get_Own_Handle() != IntPtr.Zero )
				return LocalImports.PowerSpectrum.SLPowerSpectrum_o_TSLPowerSpectrum_o_GetProperty_o_Magnitude( Get_Own_Handle() );
				
			return _default_value_;
		}

		public override void _VCL_RegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_OutputPin );
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPin );
			base._VCL_RegisterPins();
		}

		public override void _VCL_UnRegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_OutputPin );
			OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_InputPin );
			base._VCL_UnRegisterPins();
		}

		/// <summary>
		/// Returns true whenever the storage object exists, even if none of its fields were
		/// assigned.
		/// </summary>
		public override bool Get_Has_Storage()
		{
			return __VCL_TMP_Storage__ != null;
		}

		/// <summary>
		/// Buffered values that have not yet been pushed to the native object are lost here.
		/// </summary>
		public override void VCL_DestroyIntStorage()
		{
			__VCL_TMP_Storage__ = null;
			base.VCL_DestroyIntStorage();
		}

		/// <summary>
		/// Existing storage is kept as it is, so earlier buffered writes survive. New storage is
		/// filled while the field is still null, so the getters read the native object instead of
		/// the empty storage. With no handle, the new storage starts with no assigned fields.
		/// </summary>
		public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ LocalStorage = new __T_VCL_TMP_STORAGE__();
				if( Get_Own_Handle() != IntPtr.Zero )
				{
					LocalStorage.ProcessHalf.Set( ProcessHalf );
					LocalStorage.Magnitude.Set( Magnitude );
				}
				
				__VCL_TMP_Storage__ = LocalStorage;
			}
			base.VCL_PopulateStorage( InvalidateHandle );
		}

		public override void VCL_PopulateFromStorage()
		{
			// Storage is detached before the values are reapplied; otherwise the setters would
			// write them back into storage instead of to the native object. Only assigned fields
			// are applied, and without a handle the storage is left in place.
			IntPtr Handle = Get_Own_Handle();
			if( ( Handle != IntPtr.Zero ) && ( __VCL_TMP_Storage__ != null ))
			{
				__T_VCL_TMP_STORAGE__ LocalStorage = __VCL_TMP_Storage__;
				__VCL_TMP_Storage__ = null;
				if( LocalStorage.ProcessHalf.IsAssigned() )
					ProcessHalf = LocalStorage.ProcessHalf.Get();
				if( LocalStorage.Magnitude.IsAssigned() )
					Magnitude = LocalStorage.Magnitude.Get();
			}
			
			base.VCL_PopulateFromStorage();
		}

		/// <summary>
		/// When FromAddRange is false, buffered settings are discarded instead of applied.
		/// </summary>
		public override void MakeVCLInstance( bool FromAddRange )
		{
			if( m_InUpdate == 0 )
			{
				_VCL_InitializeDefaults( false, false );
				if( ! FromAddRange )
					VCL_DestroyIntStorage();
			}
		}

		public PowerSpectrum() : base( null, null, true )
		{
			_VCL_InitializeDefaults( false, false );
		}

		/// <summary>
		/// Raising m_InUpdate makes the OpenVcl flag depend only on m_FromDesignMode.
		/// </summary>
		public PowerSpectrum( System.ComponentModel.IComponent root ) : base( null, root, false )
		{
			++m_InUpdate;
			_VCL_InitializeDefaults( root != null ? true : false, false );
			--m_InUpdate;
		}

		public PowerSpectrum( System.ComponentModel.IContainer container ) : base( container, null, false )
		{
			++m_InUpdate;
			_VCL_InitializeDefaults( container != null ? true : false, false );
			--m_InUpdate;
		}

		public PowerSpectrum( bool FormInitSection ) : base( null, null, false )
		{
			_VCL_InitializeDefaults( FormInitSection, false );
		}

		/// <summary>
		/// Uses m_InLayerUpdate, so the OpenVcl flag is computed as if no update were running.
		/// </summary>
		public PowerSpectrum( System.ComponentModel.IComponent root, bool FormInitSection ) : base( null, root, false )
		{
			++m_InLayerUpdate;
			_VCL_InitializeDefaults( root != null ? true : false, false );
			--m_InLayerUpdate;
		}

		/// <summary>
		/// Does no initialization; the pins stay null until _VCL_InitializeDefaults runs.
		/// </summary>
		protected PowerSpectrum( System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default ) : base( container, root, from_default )
		{
		}

		private static IntPtr _LoadVCLLibrary_()
		{
			return Package.Get_Package();
		}

		/// <summary>
		/// The native object is opened before the base setup runs with Opened set to true, and then
		/// both pins are disposed, recreated and registered.
		/// </summary>
		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{
			_LoadVCLLibrary_();
			if( ! Opened )
				OpenVcl( "TSLPowerSpectrum", FormInitSection, m_FromDesignMode || m_InUpdate == 0, false );
			__Internal__InitializeBlock = true;
			base._VCL_InitializeDefaults( FormInitSection, true );
			Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>( ref __m_VCL_OutputPin );
			__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin ( this, "OutputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_OutputPin );
			Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>( ref __m_VCL_InputPin );
			__m_VCL_InputPin = new OpenWire.Proxy.SinkPin ( this, "InputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPin );
		}

		/// <summary>
		/// Finalizer path of the dispose pattern.
		/// </summary>
		~PowerSpectrum()
		{
			Dispose( false );
		}

		/// <summary>
		/// Releases both pins through OWPinDispose, then disposes and clears them before the base
		/// class cleans up.
		/// </summary>
		protected override void __INT_Disposed( bool disposing )
		{
			OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_OutputPin );
			OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_InputPin );
			Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>( ref __m_VCL_OutputPin );
			Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>( ref __m_VCL_InputPin );
			base.__INT_Disposed( disposing );
		}
	}
}

namespace Ixvotix.SignalLab.LocalImports
{
	/// <summary>
	/// The bool parameters and return values use default P/Invoke marshaling, a 4-byte Win32 BOOL;
	/// the pin functions pass pins as raw pointers.
	/// </summary>
	class PowerSpectrum
	{
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern IntPtr SLPowerSpectrum_o_TSLPowerSpectrum_o_GetProperty_o_OutputPin( IntPtr _Instance );
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern void SLPowerSpectrum_o_TSLPowerSpectrum_o_SetProperty_o_OutputPin( IntPtr _Instance, IntPtr _Value );
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern IntPtr SLPowerSpectrum_o_TSLPowerSpectrum_o_GetProperty_o_InputPin( IntPtr _Instance );
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern void SLPowerSpectrum_o_TSLPowerSpectrum_o_SetProperty_o_InputPin( IntPtr _Instance, IntPtr _Value );
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern bool SLPowerSpectrum_o_TSLPowerSpectrum_o_GetProperty_o_ProcessHalf( IntPtr _Instance );
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern void SLPowerSpectrum_o_TSLPowerSpectrum_o_SetProperty_o_ProcessHalf( IntPtr _Instance, bool _Value );
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern bool SLPowerSpectrum_o_TSLPowerSpectrum_o_GetProperty_o_Magnitude( IntPtr _Instance );
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern void SLPowerSpectrum_o_TSLPowerSpectrum_o_SetProperty_o_Magnitude( IntPtr _Instance, bool _Value );
	}
}
