/*
 * Wraps a native noise-statistics component as a designer-visible .NET component. Its scalar and
 * enum settings go to the native instance through the LocalImports calls when a handle exists.
 * Before that, or after VCL_PopulateStorage, they are staged in a private storage object.
 * VCL_PopulateFromStorage later replays the staged values onto the handle. The two events keep
 * their delegates both in managed fields and in native dispatchers tied to the handle. Enum
 * settings are also packed into an int array for persistence, and the BinMask child is rebuilt,
 * replaced and disposed alongside the instance's lifetime.
 */
using System;

namespace Ixvotix.SignalLab
{
	[System.ComponentModel.TypeConverter( typeof( Vcl.VCLCopmonentConverter ) )]
	[System.ComponentModel.ToolboxItem( true )]
	[System.ComponentModel.Designer( "Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design" )]
    [System.Drawing.ToolboxBitmap( typeof( LPResFinder ), "Ixvotix.SignalLab.NoiseStats.bmp" )]
	[System.ComponentModel.Description( "Calculates the noise stats of a signal." )]
	public class NoiseStats : Ixvotix.SignalLab.FourierBase
	{
		/// <summary>
		/// Holds one slot per staged property. Each slot remembers whether it was set (IsAssigned),
		/// so only values that were actually written are replayed or returned by the getters.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage< Ixvotix.BasicLab.FourierNormalization > Normalization;
			public Vcl.VclTmpStorage< double > MinDataVal;
			public Vcl.VclTmpStorage< double > MaxDataVal;
			public Vcl.VclTmpStorage< double > WindowThreshold;

			public Vcl.VclTmpStorage< UInt32 > NumHarmonics;
			public Vcl.VclTmpStorage< UInt32 > DCBinWidth;
			public Vcl.VclTmpStorage< UInt32 > HarmonicBinWidth;
			public Vcl.VclTmpStorage< Ixvotix.BasicLab.SynchronizeType > SynchronizeType;

		}

		/// <summary>
		/// When this is null, property access goes straight to the native handle. When it is
		/// non-null, setters write here and getters prefer any assigned slot here.
		/// </summary>
		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

		static NoiseStats()
		{
			// Maps the native class name to this .NET type, once per process when the type is
			// first used.
			Vcl.TGlobalMap.RegisterVclName( "TSLNoiseStats", "Ixvotix.SignalLab.NoiseStats" );
		}

		public static new void ____ForceInit____()
		{
		}

		public override bool Get_Has_Storage()
		{
			// True while settings are staged rather than applied to the native instance.
			return __VCL_TMP_Storage__ != null;
		}

		public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			// Storage that already exists is kept as is, so values staged earlier are not
			// overwritten by a second call.
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ new_TMP_Storage = new __T_VCL_TMP_STORAGE__();
				// With a live handle, the current values are copied through the property getters.
				// Storage is still null at this point, so each getter reads the native instance.
				// Without a handle the storage is left empty, and every getter then falls back to
				// its default.
				if( Get_Own_Handle() != System.IntPtr.Zero )
				{
					new_TMP_Storage.Normalization.Set( Normalization );
					new_TMP_Storage.MinDataVal.Set( MinDataVal );
					new_TMP_Storage.MaxDataVal.Set( MaxDataVal );
					new_TMP_Storage.WindowThreshold.Set( WindowThreshold );

					new_TMP_Storage.NumHarmonics.Set( NumHarmonics );	
					new_TMP_Storage.DCBinWidth.Set( DCBinWidth );
					new_TMP_Storage.HarmonicBinWidth.Set( HarmonicBinWidth );
					new_TMP_Storage.SynchronizeType.Set( SynchronizeType );

				}

				__VCL_TMP_Storage__ = new_TMP_Storage;
			}

			// The base class snapshots its own settings after this class's settings are captured.
			base.VCL_PopulateStorage( InvalidateHandle );
		}

		public override void VCL_PopulateFromStorage()
		{
			System.IntPtr Handle = Get_Own_Handle();
			if( Handle != System.IntPtr.Zero )
			{
				if( __VCL_TMP_Storage__ != null )
				{
					__T_VCL_TMP_STORAGE__ TMP_Storage = __VCL_TMP_Storage__;
					// The storage is detached before the values are replayed. This matters
					// because, with storage null and a handle present, each setter below takes the
					// native branch; if storage were still attached, the setters would write back
					// into it instead.
					__VCL_TMP_Storage__ = null;

					// Only slots that were assigned are applied; the rest keep whatever the native
					// instance already holds.
					if( TMP_Storage.Normalization.IsAssigned() )
						Normalization = TMP_Storage.Normalization.Get();

					if( TMP_Storage.MinDataVal.IsAssigned() )
						MinDataVal = TMP_Storage.MinDataVal.Get();

					if( TMP_Storage.MaxDataVal.IsAssigned() )
						MaxDataVal = TMP_Storage.MaxDataVal.Get();

					if( TMP_Storage.WindowThreshold.IsAssigned() )
						WindowThreshold = TMP_Storage.WindowThreshold.Get();

					if( TMP_Storage.NumHarmonics.IsAssigned() )
						NumHarmonics = TMP_Storage.NumHarmonics.Get();

					if( TMP_Storage.DCBinWidth.IsAssigned() )
						DCBinWidth = TMP_Storage.DCBinWidth.Get();

					if( TMP_Storage.HarmonicBinWidth.IsAssigned() )
						HarmonicBinWidth = TMP_Storage.HarmonicBinWidth.Get();

					if( TMP_Storage.SynchronizeType.IsAssigned() )
						SynchronizeType = TMP_Storage.SynchronizeType.Get();
				}

				// Re-registers the managed delegates with the dispatcher for the current handle,
				// so handlers added before the handle existed become active.
				m_VCL_OnBinMaskOpportunity.Dispatch.CheckReff( Handle, m_VCL_OnBinMaskOpportunity.Value );

				m_VCL_OnStatsAvailable.Dispatch.CheckReff( Handle, m_VCL_OnStatsAvailable.Value );

			}

			// Runs even when no handle exists, so the base class can do its own replay.
			base.VCL_PopulateFromStorage();
		}

        #region Events

		/// <summary>
		/// Value holds the combined managed delegate; Dispatch is the native-side bridge created in
		/// _VCL_InitializeDefaults.
		/// </summary>
		Vcl.VclEventStorage< Ixvotix.SignalLab.BinMaskOpportunityEvent, Ixvotix.SignalLab.LocalImports.NoiseStats.__t_VCL_OnBinMaskOpportunity > m_VCL_OnBinMaskOpportunity;
		[System.ComponentModel.Description( "Occurs after the initial FFT and location of the fundamental frequency and harmonics." )]
		public event Ixvotix.SignalLab.BinMaskOpportunityEvent BinMaskOpportunity
		{
			add 
			{
				m_VCL_OnBinMaskOpportunity.Value = (Ixvotix.SignalLab.BinMaskOpportunityEvent) System.Delegate.Combine( m_VCL_OnBinMaskOpportunity.Value, value );
				// The combined delegate, not only the new handler, is passed with the handle so
				// the dispatcher tracks the full list. With a zero handle, CheckReff in
				// VCL_PopulateFromStorage registers it again later.
				m_VCL_OnBinMaskOpportunity.Dispatch.AddReff( Get_Own_Handle(), m_VCL_OnBinMaskOpportunity.Value ); 
			}
			remove
			{
				m_VCL_OnBinMaskOpportunity.Value = (Ixvotix.SignalLab.BinMaskOpportunityEvent) System.Delegate.Remove( m_VCL_OnBinMaskOpportunity.Value, value );
				// After Delegate.Remove, Value may be null once the last handler is gone; that
				// null is what the dispatcher receives.
				m_VCL_OnBinMaskOpportunity.Dispatch.RemoveReff( Get_Own_Handle(), m_VCL_OnBinMaskOpportunity.Value ); 
			}
		}

		/// <summary>
		/// Same managed/native pairing as the bin-mask event, for the event raised when the
		/// statistics are ready.
		/// </summary>
		Vcl.VclEventStorage< Ixvotix.SignalLab.NoiseStatsNotifyEvent, Ixvotix.SignalLab.LocalImports.NoiseStats.__t_VCL_OnStatsAvailable > m_VCL_OnStatsAvailable;
		[System.ComponentModel.Description( "Occurs after all TSLNoiseStats calculations are performed." )]
		public event Ixvotix.SignalLab.NoiseStatsNotifyEvent StatsAvailable
		{
			add 
			{
				m_VCL_OnStatsAvailable.Value = (Ixvotix.SignalLab.NoiseStatsNotifyEvent) System.Delegate.Combine( m_VCL_OnStatsAvailable.Value, value );
				m_VCL_OnStatsAvailable.Dispatch.AddReff( Get_Own_Handle(), m_VCL_OnStatsAvailable.Value ); 
			}
			remove
			{
				m_VCL_OnStatsAvailable.Value = (Ixvotix.SignalLab.NoiseStatsNotifyEvent) System.Delegate.Remove( m_VCL_OnStatsAvailable.Value, value );
				m_VCL_OnStatsAvailable.Dispatch.RemoveReff( Get_Own_Handle(), m_VCL_OnStatsAvailable.Value ); 
			}
		}
        #endregion Events

        #region Properties

		Ixvotix.SignalLab.BinMask m_VCL_BinMask;
		[System.ComponentModel.Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Description( "Array of Count integers holding the values of bins to be masked from statistic calculations." )]
		public virtual Ixvotix.SignalLab.BinMask BinMask
		{
			get	{ return m_VCL_BinMask; }
			set	
			{
				// The old mask is detached from the child list and disposed only after its
				// replacement has been built from value.
				System.IDisposable Old = m_VCL_BinMask;
				Remove_VCL_Child( m_VCL_BinMask );
				m_VCL_BinMask = new BinMask( this, "BinMask", value );
				Vcl.VclProperty.DisposeElement( ref Old );
				// The setter disposes the object it was given once its contents have been copied
				// into the new BinMask, so the caller must not keep using that object after the
				// assignment.
				value.Dispose();
			}
		}

		/// <summary>
		/// Hidden from designer serialization; its value is carried in the int array built by
		/// GetEnumsData instead.
		/// </summary>
		[System.ComponentModel.Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		[System.ComponentModel.DefaultValue( Ixvotix.BasicLab.FourierNormalization.Unitary )]
		[System.ComponentModel.Description( "The normalization type for the FFT operation." )]
		public virtual Ixvotix.BasicLab.FourierNormalization Normalization
		{
			get { return __VCL_Getter_Normalization( Ixvotix.BasicLab.FourierNormalization.Unitary ); }
			set
			{
				// With no handle yet, storage is created on demand so the value is kept until
				// VCL_PopulateFromStorage applies it.
				if( ( Get_Own_Handle() == System.IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.Normalization.Set( value );
				else
					LocalImports.NoiseStats.SLNoiseStats_o_TSLNoiseStats_o_SetProperty_o_Normalization( Get_Own_Handle(), value ); 

			}
		}

		/// <summary>
		/// Resolves in this order: a staged value if one was assigned, then the native value if a
		/// handle exists, then the given default. For example, with no handle and nothing set, it
		/// returns Unitary.
		/// </summary>
		protected Ixvotix.BasicLab.FourierNormalization __VCL_Getter_Normalization( Ixvotix.BasicLab.FourierNormalization _default_value_ )
		{
			if( __VCL_TMP_Storage__ != null )
				if( __VCL_TMP_Storage__.Normalization.IsAssigned() )
					return __VCL_TMP_Storage__.Normalization.Get();

			if( Get_Own_Handle() != System.IntPtr.Zero )
				return LocalImports.NoiseStats.SLNoiseStats_o_TSLNoiseStats_o_GetProperty_o_Normalization( Get_Own_Handle() );

			return _default_value_;
		}

		[System.ComponentModel.Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.DefaultValue( -32767 )]
		[System.ComponentModel.Description( "The minimal value expected in the data stream." )]
		public virtual double MinDataVal
		{
			// With no handle and no staged value this returns -32767, matching the DefaultValue
			// attribute.
			get { return __VCL_Getter_MinDataVal( -32767.000000 ); }
			set
			{
				// Same staging rule as Normalization: written to storage when there is no handle
				// or storage already exists, otherwise sent to the native instance.
				if( ( Get_Own_Handle() == System.IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.MinDataVal.Set( value );
				else
					LocalImports.NoiseStats.SLNoiseStats_o_TSLNoiseStats_o_SetProperty_o_MinDataVal( Get_Own_Handle(), value ); 

			}
		}

		/// <summary>
		/// Same three-step resolution as __VCL_Getter_Normalization.
		/// </summary>
		protected double __VCL_Getter_MinDataVal( double _default_value_ )
		{
			if( __VCL_TMP_Storage__ != null )
				if( __VCL_TMP_Storage__.MinDataVal.IsAssigned() )
					return __VCL_TMP_Storage__.MinDataVal.Get();

			if( Get_Own_Handle() != System.IntPtr.Zero )
				return LocalImports.NoiseStats.SLNoiseStats_o_TSLNoiseStats_o_GetProperty_o_MinDataVal( Get_Own_Handle() );

			return _default_value_;
		}

		[System.ComponentModel.Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.DefaultValue( 32767 )]
		[System.ComponentModel.Description( "The maximal value expected in the data stream." )]
		public virtual double MaxDataVal
		{
			// Default 32767 mirrors MinDataVal's -32767; this getter only resolves the value and
			// does not compare it with MinDataVal.
			get { return __VCL_Getter_MaxDataVal( 32767.000000 ); }
			set
			{
				if( ( Get_Own_Handle() == System.IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.MaxDataVal.Set( value );
				else
					LocalImports.NoiseStats.SLNoiseStats_o_TSLNoiseStats_o_SetProperty_o_MaxDataVal( Get_Own_Handle(), value ); 

			}
		}

		/// <summary>
		/// Same three-step resolution: staged slot, then native handle, then default.
		/// </summary>
		protected double __VCL_Getter_MaxDataVal( double _default_value_ )
		{
			if( __VCL_TMP_Storage__ != null )
				if( __VCL_TMP_Storage__.MaxDataVal.IsAssigned() )
					return __VCL_TMP_Storage__.MaxDataVal.Get();

			if( Get_Own_Handle() != System.IntPtr.Zero )
				return LocalImports.NoiseStats.SLNoiseStats_o_TSLNoiseStats_o_GetProperty_o_MaxDataVal( Get_Own_Handle() );

			return _default_value_;
		}

		[System.ComponentModel.Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.DefaultValue( 0 )]
		[System.ComponentModel.Description( "Threshold for bins with (frequency-domain) window magnitudes." )]
		public virtual double WindowThreshold
		{
			// With no handle and nothing staged, this returns 0.0.
			get { return __VCL_Getter_WindowThreshold( 0.000000 ); }
			set
			{
				if( ( Get_Own_Handle() == System.IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.WindowThreshold.Set( value );
				else
					LocalImports.NoiseStats.SLNoiseStats_o_TSLNoiseStats_o_SetProperty_o_WindowThreshold( Get_Own_Handle(), value ); 

			}
		}

		/// <summary>
		/// Same three-step resolution: staged slot, then native handle, then default.
		/// </summary>
		protected double __VCL_Getter_WindowThreshold( double _default_value_ )
		{
			if( __VCL_TMP_Storage__ != null )
				if( __VCL_TMP_Storage__.WindowThreshold.IsAssigned() )
					return __VCL_TMP_Storage__.WindowThreshold.Get();

			if( Get_Own_Handle() != System.IntPtr.Zero )
				return LocalImports.NoiseStats.SLNoiseStats_o_TSLNoiseStats_o_GetProperty_o_WindowThreshold( Get_Own_Handle() );

			return _default_value_;
		}

		[System.ComponentModel.Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.DefaultValue( 5 )]
		[System.ComponentModel.Description( "The NumHarmonics harmonic frequencies used in the calculation of SINAD and THD" )]
		public virtual UInt32 NumHarmonics
		{
			// Default 5 is returned only when there is no handle and no staged value.
			get { return __VCL_Getter_NumHarmonics( 5 ); }
			set
			{
				if( ( Get_Own_Handle() == System.IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.NumHarmonics.Set( value );
				else
					LocalImports.NoiseStats.SLNoiseStats_o_TSLNoiseStats_o_SetProperty_o_NumHarmonics( Get_Own_Handle(), value ); 

			}
		}

		/// <summary>
		/// Same three-step resolution: staged slot, then native handle, then default.
		/// </summary>
		protected UInt32 __VCL_Getter_NumHarmonics( UInt32 _default_value_ )
		{
			if( __VCL_TMP_Storage__ != null )
				if( __VCL_TMP_Storage__.NumHarmonics.IsAssigned() )
					return __VCL_TMP_Storage__.NumHarmonics.Get();

			if( Get_Own_Handle() != System.IntPtr.Zero )
				return LocalImports.NoiseStats.SLNoiseStats_o_TSLNoiseStats_o_GetProperty_o_NumHarmonics( Get_Own_Handle() );

			return _default_value_;
		}

		[System.ComponentModel.Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.DefaultValue( 3 )]
		[System.ComponentModel.Description( "Size of a bin window (number of bins) to be treated as a single bin for the DC component of the signal." )]
		public virtual UInt32 DCBinWidth
		{
			// Default 3 is returned only when there is no handle and no staged value.
			get { return __VCL_Getter_DCBinWidth( 3 ); }
			set
			{
				if( ( Get_Own_Handle() == System.IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.DCBinWidth.Set( value );
				else
					LocalImports.NoiseStats.SLNoiseStats_o_TSLNoiseStats_o_SetProperty_o_DCBinWidth( Get_Own_Handle(), value ); 

			}
		}

		/// <summary>
		/// Same three-step resolution: staged slot, then native handle, then default.
		/// </summary>
		protected UInt32 __VCL_Getter_DCBinWidth( UInt32 _default_value_ )
		{
			if( __VCL_TMP_Storage__ != null )
				if( __VCL_TMP_Storage__.DCBinWidth.IsAssigned() )
					return __VCL_TMP_Storage__.DCBinWidth.Get();

			if( Get_Own_Handle() != System.IntPtr.Zero )
				return LocalImports.NoiseStats.SLNoiseStats_o_TSLNoiseStats_o_GetProperty_o_DCBinWidth( Get_Own_Handle() );

			return _default_value_;
		}

		[System.ComponentModel.Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.DefaultValue( 3 )]
		[System.ComponentModel.Description( "Size of a bin window (number of bins) to be treated as a single bin for determining the fundamental and harmonic contributions." )]
		public virtual UInt32 HarmonicBinWidth
		{
			// Default 3 is returned only when there is no handle and no staged value.
			get { return __VCL_Getter_HarmonicBinWidth( 3 ); }
			set
			{
				if( ( Get_Own_Handle() == System.IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.HarmonicBinWidth.Set( value );
				else
					LocalImports.NoiseStats.SLNoiseStats_o_TSLNoiseStats_o_SetProperty_o_HarmonicBinWidth( Get_Own_Handle(), value ); 

			}
		}

		/// <summary>
		/// Same three-step resolution: staged slot, then native handle, then default.
		/// </summary>
		protected UInt32 __VCL_Getter_HarmonicBinWidth( UInt32 _default_value_ )
		{
			if( __VCL_TMP_Storage__ != null )
				if( __VCL_TMP_Storage__.HarmonicBinWidth.IsAssigned() )
					return __VCL_TMP_Storage__.HarmonicBinWidth.Get();

			if( Get_Own_Handle() != System.IntPtr.Zero )
				return LocalImports.NoiseStats.SLNoiseStats_o_TSLNoiseStats_o_GetProperty_o_HarmonicBinWidth( Get_Own_Handle() );

			return _default_value_;
		}

		/// <summary>
		/// Hidden from designer serialization; its value travels in the second slot of the
		/// GetEnumsData array.
		/// </summary>
		[System.ComponentModel.Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		[System.ComponentModel.DefaultValue( Ixvotix.BasicLab.SynchronizeType.None )]
		[System.ComponentModel.Description( "Type of thread buffer synchronization." )]
		public virtual Ixvotix.BasicLab.SynchronizeType SynchronizeType
		{
			get { return __VCL_Getter_SynchronizeType( Ixvotix.BasicLab.SynchronizeType.None ); }
			set
			{
				if( ( Get_Own_Handle() == System.IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.SynchronizeType.Set( value );
				else
					LocalImports.NoiseStats.SLNoiseStats_o_TSLNoiseStats_o_SetProperty_o_SynchronizeType( Get_Own_Handle(), value ); 

			}
		}

		/// <summary>
		/// Same three-step resolution: staged slot, then native handle, then default None.
		/// </summary>
		protected Ixvotix.BasicLab.SynchronizeType __VCL_Getter_SynchronizeType( Ixvotix.BasicLab.SynchronizeType _default_value_ )
		{
			if( __VCL_TMP_Storage__ != null )
				if( __VCL_TMP_Storage__.SynchronizeType.IsAssigned() )
					return __VCL_TMP_Storage__.SynchronizeType.Get();

			if( Get_Own_Handle() != System.IntPtr.Zero )
				return LocalImports.NoiseStats.SLNoiseStats_o_TSLNoiseStats_o_GetProperty_o_SynchronizeType( Get_Own_Handle() );

			return _default_value_;
		}

		[System.ComponentModel.Browsable( false )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		[System.ComponentModel.Description( "Array of Boolean, with each element corresponding to the initial FFT output bin." )]
		public virtual bool get_Masked( UInt32 X )
		{
			// This indexed getter has no staging path and no default; it always passes the current
			// handle and the bin index straight to the native call.
			return LocalImports.NoiseStats.SLNoiseStats_o_TSLNoiseStats_o_GetProperty_o_Masked( Get_Own_Handle(), X );
		}

		public void set_Masked( UInt32 X, bool value )
		{
			// Also bypasses storage, so a value set here is not captured by VCL_PopulateStorage or
			// replayed later.
			LocalImports.NoiseStats.SLNoiseStats_o_TSLNoiseStats_o_SetProperty_o_Masked( Get_Own_Handle(), X, value );
		}


		[System.ComponentModel.Browsable( false )]
		[System.ComponentModel.DefaultValue(( string ) null )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
        public override Vcl.VclBinaryData InternalData
        {
            get
            {
                return base.InternalData;
            }
            set
            {
				// Reads go to the base, while writes go through __VCL_SetBinaryDataProperty rather
				// than the base setter.
				__VCL_SetBinaryDataProperty( value );
            }
        }
        #endregion Properties

        #region Store Enum

        public override int[] GetEnumsData()
		{
			// This class's two enums fill indices 0 and 1, and the base class's enums follow from
			// index 2. SetEnumsData reads them back in that same order.
			int[] ExtraEnums = base.GetEnumsData();

			int Count = 2;
			if( ExtraEnums != null )
				Count += ExtraEnums.Length;

			int[] retValue = new int[ Count ];
			bool AllDefault = true;
			retValue[ 0 ] = (int) Normalization;
			if( Normalization != Ixvotix.BasicLab.FourierNormalization.Unitary )
				AllDefault = false;

			retValue[ 1 ] = (int) SynchronizeType;
			if( SynchronizeType != Ixvotix.BasicLab.SynchronizeType.None )
				AllDefault = false;

			// Null is returned only when the base has nothing and both enums are at their
			// defaults. For example, with Unitary, None and a null base, the result is null. With
			// a base array of [4], the result is [Normalization, SynchronizeType, 4] even when
			// both values are defaults.
			if( ExtraEnums == null )
			{
				if( AllDefault )
					return null;
			}
			else
			{
				for( int i = 0; i < ExtraEnums.Length; ++i )
					retValue[ i + 2 ] = ExtraEnums[ i ];
			}

			return retValue;
		}

		public override void SetEnumsData( int[] enums, int start_index )
		{
			// Arrays shorter than expected are read partially. For example, with length 1 and
			// start_index 0, only Normalization is set and the base is never called.
			if( start_index >= enums.Length )
				return;

			Normalization = (Ixvotix.BasicLab.FourierNormalization) enums[ start_index ];
			if( start_index + 1 >= enums.Length )
				return;

			SynchronizeType = (Ixvotix.BasicLab.SynchronizeType) enums[ start_index + 1 ];
			// The base class continues two slots further on, mirroring the layout built by
			// GetEnumsData.
			base.SetEnumsData( enums, start_index + 2 );
		}
        #endregion Store Enum

		public override void VCL_DestroyIntStorage()
		{
			// Staged values are dropped without being applied; the BinMask child and the base
			// class discard their own staged data as well.
			__VCL_TMP_Storage__ = null;
			m_VCL_BinMask.VCL_DestroyIntStorage();
			base.VCL_DestroyIntStorage();
		}
		
		public override void MakeVCLInstance( bool FromAddRange )
		{
			// Skipped while a constructor holds m_InUpdate raised. Otherwise the native instance
			// is opened with defaults, and staged values are discarded unless the call comes from
			// FromAddRange.
			if ( m_InUpdate == 0 )
			{
				_VCL_InitializeDefaults( false, false );
				if( ! FromAddRange )
					VCL_DestroyIntStorage();
			}

		}

        #region Constructors

		public NoiseStats(): base( null, null, true )
		{
			_VCL_InitializeDefaults( false, false  );
		}

		public NoiseStats(System.ComponentModel.IComponent root): base( null, root, false )
		{
			// Raising m_InUpdate during initialization makes the OpenVcl flag m_FromDesignMode ||
			// m_InUpdate == 0 false unless the component is in design mode.
			++m_InUpdate;
			_VCL_InitializeDefaults( root != null, false ); 
			--m_InUpdate;
		}

		public NoiseStats(System.ComponentModel.IContainer container): base( container, null, false )
		{
			++m_InUpdate;
			_VCL_InitializeDefaults( container != null, false ); 
			--m_InUpdate;
		}

		public NoiseStats( bool FormInitSection ): base( null, null, false )
		{
			_VCL_InitializeDefaults( FormInitSection, false ); 
		}

		public NoiseStats( System.ComponentModel.IComponent root, bool FormInitSection ): base( null, root, false )
		{
			// This constructor raises m_InLayerUpdate rather than m_InUpdate around
			// initialization.
			++m_InLayerUpdate;
			_VCL_InitializeDefaults( root != null, false ); 
			--m_InLayerUpdate;
		}

		/// <summary>
		/// Does no initialization of its own, leaving _VCL_InitializeDefaults to the calling
		/// subclass.
		/// </summary>
		protected NoiseStats( System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default ): base( container, root, from_default )
		{
		}

		static private System.IntPtr _LoadVCLLibrary_()
		{
			return Package.Get_Package();
		}

        #endregion Constructors

        #region Initialization



		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{
			// The returned package handle is ignored here; the call is made for its effect before
			// OpenVcl runs.
			_LoadVCLLibrary_();
			if( ! Opened )
				OpenVcl( "TSLNoiseStats", FormInitSection, m_FromDesignMode || m_InUpdate == 0, false );

			base._VCL_InitializeDefaults( FormInitSection, true );

            // Fresh dispatchers are created on each initialization. The managed delegate lists in
            // Value are left untouched.
            m_VCL_OnBinMaskOpportunity.Dispatch = new Ixvotix.SignalLab.LocalImports.NoiseStats.__t_VCL_OnBinMaskOpportunity( this );
            m_VCL_OnStatsAvailable.Dispatch = new Ixvotix.SignalLab.LocalImports.NoiseStats.__t_VCL_OnStatsAvailable( this );

			// Any existing mask is detached and disposed, and a new empty BinMask bound to this
			// component takes its place.
			System.IDisposable Old = m_VCL_BinMask;
			Remove_VCL_Child( m_VCL_BinMask );
			m_VCL_BinMask = new BinMask( this, "BinMask" );
			Vcl.VclProperty.DisposeElement( ref Old );
		}

		private void VCL_Int_ReleaseDelegates()
		{
			System.IntPtr Handle = Get_Own_Handle();

			// The null checks let this run more than once: after the first call, both dispatchers
			// are null and are skipped.
			if( m_VCL_OnBinMaskOpportunity.Dispatch != null )
			{
				// Native references for the handle are cleared before the dispatcher is disposed
				// and dropped.
				m_VCL_OnBinMaskOpportunity.Dispatch.ClearReff( Handle );
				m_VCL_OnBinMaskOpportunity.Dispatch.Dispose();
				m_VCL_OnBinMaskOpportunity.Dispatch = null;
			}

			if( m_VCL_OnStatsAvailable.Dispatch != null )
			{
				m_VCL_OnStatsAvailable.Dispatch.ClearReff( Handle );
				m_VCL_OnStatsAvailable.Dispatch.Dispose();
				m_VCL_OnStatsAvailable.Dispatch = null;
			}

		}

		protected override void VCL_ReleaseDelegates()
		{
			// This class's dispatchers are released before the base class releases its own.
			VCL_Int_ReleaseDelegates();
			base.VCL_ReleaseDelegates();
		}

        #endregion Initialization

		~NoiseStats()
		{
			Dispose( false );
		}

		protected override void __INT_Disposed( bool disposing )
		{
			// Dispatchers are released only on explicit disposal. On the finalizer path, with
			// disposing false, they are left alone.
			if( disposing )
				VCL_Int_ReleaseDelegates();
			
			// The BinMask is disposed on both paths, explicit and finalizer, before the base does
			// its own cleanup.
			Vcl.VclProperty.DisposeElement( ref m_VCL_BinMask );
			base.__INT_Disposed( disposing );
		}
    }
}
