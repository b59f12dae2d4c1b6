/*
 * Exposes a cutoff Frequency on a filter component backed by a native instance, and buffers the
 * value in managed temporary storage whenever no native handle exists. The Frequency getter and
 * setter check that storage before they touch the native property. VCL_PopulateStorage copies the
 * live value into storage, and VCL_PopulateFromStorage writes the buffered value back once a
 * handle is available. VCL_DestroyIntStorage discards anything still pending.
 */
namespace Ixvotix.SignalLab
{
[System.ComponentModel.ToolboxItem(false)]
[System.ComponentModel.Description("Base abstract class for low and high pass filters.")]
public class FrequencyFilter : Ixvotix.SignalLab.SimpleFilter
{
	// Temporary Storage variables
	private	class __T_VCL_TMP_STORAGE__
	{
		/// <summary>
		/// Pending cutoff value; IsAssigned tells whether it was ever set, so an unset slot never
		/// overrides the value read from the native instance.
		/// </summary>
		public    Vcl.VclTmpStorage<double>		Frequency;
	}
	/// <summary>
	/// Null whenever nothing is buffered, which is exactly what Get_Has_Storage reports.
	/// </summary>
	private	__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;

	static FrequencyFilter()
	{
		Vcl.TGlobalMap.RegisterVclName( "TSLFrequencyFilter", "Ixvotix.SignalLab.FrequencyFilter" );
	}
	public static void ____ForceInit____()	{}

	public override bool Get_Has_Storage()
	{
		return __VCL_TMP_Storage__ != null;
	}

	public override void	VCL_PopulateStorage( bool InvalidateHandle )
	{
		// Storage is created only once, so a second call keeps values already buffered; the live
		// value is copied only when a native instance exists to read it from.
		if( __VCL_TMP_Storage__ == null )
		{
			__T_VCL_TMP_STORAGE__ Stor = new __T_VCL_TMP_STORAGE__();
			if( Get_Own_Handle() != System.IntPtr.Zero ) { Stor.Frequency.Set( Frequency ); }
			__VCL_TMP_Storage__ = Stor;
		}
		base.VCL_PopulateStorage( InvalidateHandle );
	}

	// Populate
	public override void	VCL_PopulateFromStorage()
	{
		System.IntPtr Handle = Get_Own_Handle();
		// Without a handle the storage is left in place, so buffered values survive until a later
		// call finds a native instance.
		if( Handle != System.IntPtr.Zero )
		{
			if( __VCL_TMP_Storage__ != null )
			{
				__T_VCL_TMP_STORAGE__ Stor = __VCL_TMP_Storage__;
				// The field is cleared before Frequency is assigned, so the setter sees no storage
				// and writes to the native instance instead of buffering the value again.
				__VCL_TMP_Storage__ = null;
				if( Stor.Frequency.IsAssigned() ) { Frequency = Stor.Frequency.Get(); }
			}
		}
		base.VCL_PopulateFromStorage();
	}

	[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design",typeof(System.Drawing.Design.UITypeEditor))]
	[System.ComponentModel.Description("Cutoff frequency.")]
	public virtual double Frequency
	{
		get { return __VCL_Getter_Frequency( 0 ); }
		// With no handle and no storage, the setter creates storage first. Once storage exists,
		// every write lands there, even after a handle appears, until VCL_PopulateFromStorage
		// clears it. Example: setting 1000 before the handle exists stores 1000 in storage, and
		// the getter then returns 1000.
		set { if( Get_Own_Handle() == System.IntPtr.Zero && __VCL_TMP_Storage__ == null ) __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__(); if( __VCL_TMP_Storage__ != null ) { __VCL_TMP_Storage__.Frequency.Set( value ); return; } Ixvotix.SignalLab.LocalImports.FrequencyFilter.SLFrequencyFilter_o_TSLFrequencyFilter_o_SetProperty_o_Frequency( Get_Own_Handle(), value ); }
	}
	/// <summary>
	/// Lookup order is the buffered value, then the native property, then the caller's default.
	/// Frequency passes 0, so an unset value with no native instance reads as 0.
	/// </summary>
	protected double __VCL_Getter_Frequency( double _default_value_ ) { if( __VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.Frequency.IsAssigned() ) return __VCL_TMP_Storage__.Frequency.Get(); if( Get_Own_Handle() != System.IntPtr.Zero ) { return Ixvotix.SignalLab.LocalImports.FrequencyFilter.SLFrequencyFilter_o_TSLFrequencyFilter_o_GetProperty_o_Frequency( Get_Own_Handle() ); } return _default_value_; }

	public override void    VCL_DestroyIntStorage()
	{
		__VCL_TMP_Storage__ = null;
		base.VCL_DestroyIntStorage();
	}

	public FrequencyFilter() : base( null, null, true )// Initializes defaults
	{
            _VCL_InitializeDefaults( false, false );
	}

	public FrequencyFilter( System.ComponentModel.IComponent root ) : base( null, root, false )// Initializes defaults
	{
            // The counter is raised only while initialization runs and is restored afterwards,
            // leaving the instance at its previous update level.
            ++m_InUpdate;
            _VCL_InitializeDefaults( root != null, false );
            --m_InUpdate;
	}

	public FrequencyFilter( System.ComponentModel.IContainer container ) : base( container, null, false )// Initializes defaults
	{
            ++m_InUpdate;
            _VCL_InitializeDefaults( container != null, false );
            --m_InUpdate;
	}

	public FrequencyFilter( bool FormInitSection ) : base( null, null, false )// Initializes defaults
	{
            _VCL_InitializeDefaults( FormInitSection, false );
	}

	public FrequencyFilter( System.ComponentModel.IComponent root, bool FormInitSection ) : base( null, root, false )// Initializes defaults
	{
            // This overload raises m_InLayerUpdate rather than m_InUpdate, and it derives the init
            // flag from root != null rather than from its FormInitSection argument.
            ++m_InLayerUpdate;
            _VCL_InitializeDefaults( root != null, false );
            --m_InLayerUpdate;
	}

	/// <summary>
	/// Runs no initialization of its own and only forwards the three arguments to the base.
	/// </summary>
	protected FrequencyFilter( System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default ) : base( container, root, from_default )
	{
	}
}
}
