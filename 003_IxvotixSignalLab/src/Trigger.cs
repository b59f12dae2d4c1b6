/*
 * Presents the native trigger settings object as a designer-visible property object with a minimal
 * distance, an edge, a level and a synchronization tolerance, reached through P/Invoke. Each
 * getter checks an assigned buffer slot first, then the native object when a handle exists, then a
 * built-in default. Each setter writes to the buffer, or straight to the native object when no
 * buffer is attached. VCL_PopulateStorage and VCL_PopulateFromStorage move all four values between
 * the native object and the buffer. The edge is left out of ordinary designer serialization.
 * GetEnumsData and SetEnumsData carry it instead, as an integer at the head of an array whose
 * remaining entries belong to the base class.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Vcl;

namespace Ixvotix.SignalLab
{
namespace LocalImports
{
	/// <summary>
	/// Edge is marshalled as the TriggerEdge enum and Level as a double; the other two settings
	/// cross as 32-bit integers.
	/// </summary>
	class Trigger
	{
        [DllImport( "VSSignalLabPkg260.bpl", SetLastError = true)]
        public static extern int SLSnippetTrigger_o_TSLTrigger_o_GetProperty_o_MinimalDistance(IntPtr _Instance);

        [DllImport( "VSSignalLabPkg260.bpl", SetLastError = true)]
        public static extern void SLSnippetTrigger_o_TSLTrigger_o_SetProperty_o_MinimalDistance(IntPtr _Instance, System.Int32 _Value);

        [DllImport( "VSSignalLabPkg260.bpl", SetLastError = true)]
        public static extern TriggerEdge SLSnippetTrigger_o_TSLTrigger_o_GetProperty_o_Edge(IntPtr _Instance);

        [DllImport( "VSSignalLabPkg260.bpl", SetLastError = true)]
        public static extern void SLSnippetTrigger_o_TSLTrigger_o_SetProperty_o_Edge(IntPtr _Instance, TriggerEdge _Value);

        [DllImport( "VSSignalLabPkg260.bpl", SetLastError = true)]
        public static extern double SLSnippetTrigger_o_TSLTrigger_o_GetProperty_o_Level(IntPtr _Instance);

        [DllImport( "VSSignalLabPkg260.bpl", SetLastError = true)]
        public static extern void SLSnippetTrigger_o_TSLTrigger_o_SetProperty_o_Level(IntPtr _Instance, System.Double _Value);

        [DllImport( "VSSignalLabPkg260.bpl", SetLastError = true)]
        public static extern int SLSnippetTrigger_o_TSLTrigger_o_GetProperty_o_SynchronizeTollerance(IntPtr _Instance);

        [DllImport( "VSSignalLabPkg260.bpl", SetLastError = true)]
        public static extern void SLSnippetTrigger_o_TSLTrigger_o_SetProperty_o_SynchronizeTollerance(IntPtr _Instance, System.Int32 _Value);
	}
}

	[Description( "Class for the triggering properties and settings." )]
    [global::System.ComponentModel.ToolboxItem(false)]
	public class Trigger : VclProperty
	{
		/// <summary>
		/// Pairs the native trigger class name with this managed type's full name in the global map
		/// before the type is first used.
		/// </summary>
		static Trigger()
		{
		    TGlobalMap.RegisterVclName( "TSLTrigger", "Ixvotix.SignalLab.Trigger" );
		}

		/// <summary>
		/// Calling this empty method guarantees the static constructor, and so the name
		/// registration, has run.
		/// </summary>
		public static void ____ForceInit____()
		{
		}

		/// <summary>
		/// Each slot tracks whether it was set, so a partly filled buffer overrides only the
		/// settings that were written.
		/// </summary>
		class __T_VCL_TMP_STORAGE__
		{
		    public VclTmpStorage<int> MinimalDistance;
		    public VclTmpStorage<TriggerEdge> Edge;
		    public VclTmpStorage<double> Level;
		    public VclTmpStorage<int> SynchronizeTollerance;
		};

	    /// <summary>
	    /// Non-null while settings are buffered; every property, the enum methods and
	    /// Get_Has_Storage branch on it.
	    /// </summary>
	    private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
        public override bool Get_Has_Storage() { return ( __VCL_TMP_Storage__ != null ); }

        /// <summary>
        /// An existing buffer wins, so pending edits are never overwritten by a fresh snapshot.
        /// </summary>
        public override void VCL_PopulateStorage( bool InvalidateHandle )
        {
            if( __VCL_TMP_Storage__ != null )
                return;

            __T_VCL_TMP_STORAGE__ _VCL_TMP_Instance_ = new __T_VCL_TMP_STORAGE__();
            
            // The four getters run while the field is still null, so with a handle they return the
            // live native values. Without a handle the new buffer stays empty and later reads
            // yield defaults.
            if( Get_Own_Handle() != IntPtr.Zero )
            {
                _VCL_TMP_Instance_.MinimalDistance.Set( MinimalDistance );
                _VCL_TMP_Instance_.Edge.Set( Edge );
                _VCL_TMP_Instance_.Level.Set( Level );
                _VCL_TMP_Instance_.SynchronizeTollerance.Set( SynchronizeTollerance );
            }

            __VCL_TMP_Storage__ = _VCL_TMP_Instance_;
            
             base.VCL_PopulateStorage( InvalidateHandle );
        }

        public override void VCL_PopulateFromStorage()
        {
            IntPtr handle = Get_Own_Handle();
            // With no handle there is nothing to replay onto, so the buffer and its values are
            // kept.
            if( handle != IntPtr.Zero )
            {
                if( __VCL_TMP_Storage__ != null )
                {
                    __T_VCL_TMP_STORAGE__ _VCL_TMP_Instance_ = __VCL_TMP_Storage__;
                    // Clearing the field first sends the setters below down their native branch
                    // instead of back into the buffer.
                    __VCL_TMP_Storage__ = null;

                    // Only assigned slots are replayed. For example, a buffer holding only Level
                    // 0.5 changes the native level and no other setting.
                    if( _VCL_TMP_Instance_.MinimalDistance.IsAssigned() )
                        MinimalDistance = _VCL_TMP_Instance_.MinimalDistance.Get();

                    if( _VCL_TMP_Instance_.Edge.IsAssigned() )
                        Edge = _VCL_TMP_Instance_.Edge.Get();

                    if( _VCL_TMP_Instance_.Level.IsAssigned() )
                        Level = _VCL_TMP_Instance_.Level.Get();

                    if( _VCL_TMP_Instance_.SynchronizeTollerance.IsAssigned() )
                        SynchronizeTollerance = _VCL_TMP_Instance_.SynchronizeTollerance.Get();
                }
            }

            base.VCL_PopulateFromStorage();
        }
        

	    [DefaultValue(100)]
		[Description( "Specifies the minimal distance between triggers." )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        [Browsable( true )]
		[Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof( System.Drawing.Design.UITypeEditor ) )]
		public virtual int MinimalDistance
		{
		    get { return __VCL_Getter_MinimalDistance( 100 ); }
		    set
            {
                // A write without a handle first creates a buffer, so the value is kept until a
                // native object exists.
                if( Get_Own_Handle() == IntPtr.Zero )
                {
                    if( __VCL_TMP_Storage__ == null )
                        __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
                }
                
                // The native path is taken only when no buffer exists, which implies a nonzero
                // handle; with both present, the write stays buffered until the next replay.
                if( __VCL_TMP_Storage__ == null )
                {
		            LocalImports.Trigger.SLSnippetTrigger_o_TSLTrigger_o_SetProperty_o_MinimalDistance( Get_Own_Handle(), value );
                }
                else
                {
                    __VCL_TMP_Storage__.MinimalDistance.Set( value );
                }
            }
		}

        /// <summary>
        /// Example: with no handle and nothing set, this returns the passed default of 100; once a
        /// handle exists and the slot is unset, the native value is returned.
        /// </summary>
        protected int __VCL_Getter_MinimalDistance( int _default_value_ )
        {
            if( __VCL_TMP_Storage__ != null )
                if( __VCL_TMP_Storage__.MinimalDistance.IsAssigned() )
                    return __VCL_TMP_Storage__.MinimalDistance.Get();
        
            if( Get_Own_Handle() != IntPtr.Zero )
		        return LocalImports.Trigger.SLSnippetTrigger_o_TSLTrigger_o_GetProperty_o_MinimalDistance( Get_Own_Handle() );
                
            return _default_value_;
		}
		
	    /// <summary>
	    /// Hidden from the designer serializer; the value is persisted through GetEnumsData and
	    /// SetEnumsData instead.
	    /// </summary>
	    [DefaultValue(TriggerEdge.Rising)]
		[Description( "Specifies the desired trigger edge." )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( true )]
		[Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof( System.Drawing.Design.UITypeEditor ) )]
		public virtual TriggerEdge Edge
		{
		    get { return __VCL_Getter_Edge( TriggerEdge.Rising ); }
		    set
            {
                if( Get_Own_Handle() == IntPtr.Zero )
                {
                    if( __VCL_TMP_Storage__ == null )
                        __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
                }
                
                if( __VCL_TMP_Storage__ == null )
                {
		            LocalImports.Trigger.SLSnippetTrigger_o_TSLTrigger_o_SetProperty_o_Edge( Get_Own_Handle(), value );
                }
                else
                {
                    __VCL_TMP_Storage__.Edge.Set( value );
                }
            }
		}

        /// <summary>
        /// Same lookup order as the other getters; the property supplies TriggerEdge.Rising as the
        /// fallback.
        /// </summary>
        protected TriggerEdge __VCL_Getter_Edge( TriggerEdge _default_value_ )
        {
            if( __VCL_TMP_Storage__ != null )
                if( __VCL_TMP_Storage__.Edge.IsAssigned() )
                    return __VCL_TMP_Storage__.Edge.Get();
        
            if( Get_Own_Handle() != IntPtr.Zero )
		        return LocalImports.Trigger.SLSnippetTrigger_o_TSLTrigger_o_GetProperty_o_Edge( Get_Own_Handle() );
                
            return _default_value_;
		}
		
	    [DefaultValue(0)]
		[Description( "Specifies the desired trigger level." )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        [Browsable( true )]
		[Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof( System.Drawing.Design.UITypeEditor ) )]
		public virtual double Level
		{
		    // The fallback 0.0 matches the DefaultValue(0) declared above.
		    get { return __VCL_Getter_Level( 0.0 ); }
		    set
            {
                if( Get_Own_Handle() == IntPtr.Zero )
                {
                    if( __VCL_TMP_Storage__ == null )
                        __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
                }
                
                if( __VCL_TMP_Storage__ == null )
                {
		            LocalImports.Trigger.SLSnippetTrigger_o_TSLTrigger_o_SetProperty_o_Level( Get_Own_Handle(), value );
                }
                else
                {
                    __VCL_TMP_Storage__.Level.Set( value );
                }
            }
		}

        protected double __VCL_Getter_Level( double _default_value_ )
        {
            if( __VCL_TMP_Storage__ != null )
                if( __VCL_TMP_Storage__.Level.IsAssigned() )
                    return __VCL_TMP_Storage__.Level.Get();
        
            if( Get_Own_Handle() != IntPtr.Zero )
		        return LocalImports.Trigger.SLSnippetTrigger_o_TSLTrigger_o_GetProperty_o_Level( Get_Own_Handle() );
                
            return _default_value_;
		}
		
	    [DefaultValue(5)]
		[Description( "Specifies the number of buffers to be kept in queue for synchronization between triggers." )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        [Browsable( true )]
		[Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof( System.Drawing.Design.UITypeEditor ) )]
		public virtual int SynchronizeTollerance
		{
		    // The fallback 5 matches the declared DefaultValue, so an unset tolerance reads the
		    // same before and after a handle exists.
		    get { return __VCL_Getter_SynchronizeTollerance( 5 ); }
		    set
            {
                if( Get_Own_Handle() == IntPtr.Zero )
                {
                    if( __VCL_TMP_Storage__ == null )
                        __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
                }
                
                if( __VCL_TMP_Storage__ == null )
                {
		            LocalImports.Trigger.SLSnippetTrigger_o_TSLTrigger_o_SetProperty_o_SynchronizeTollerance( Get_Own_Handle(), value );
                }
                else
                {
                    __VCL_TMP_Storage__.SynchronizeTollerance.Set( value );
                }
            }
		}

        protected int __VCL_Getter_SynchronizeTollerance( int _default_value_ )
        {
            if( __VCL_TMP_Storage__ != null )
                if( __VCL_TMP_Storage__.SynchronizeTollerance.IsAssigned() )
                    return __VCL_TMP_Storage__.SynchronizeTollerance.Get();
        
            if( Get_Own_Handle() != IntPtr.Zero )
		        return LocalImports.Trigger.SLSnippetTrigger_o_TSLTrigger_o_GetProperty_o_SynchronizeTollerance( Get_Own_Handle() );
                
            return _default_value_;
		}


        /// <summary>
        /// Kept out of the property browser but still serialized; writes go through
        /// __VCL_SetBinaryDataProperty rather than the base setter.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Browsable( false )]
		[DefaultValue(null)]
		public override VclBinaryData InternalData
		{
			get { return base.InternalData; }
			set { __VCL_SetBinaryDataProperty( value ); }
		}
				
        /// <summary>
        /// Builds an array with the edge at index 0 and the base class's items shifted up by one.
        /// </summary>
        public override int[] GetEnumsData()
        {
            int[] _Inherited_Items_ = base.GetEnumsData();

            // The length is one slot for the edge plus the inherited items; for example, two
            // inherited items give a length of 3.
            int _Offset_ = 1;
            if( _Inherited_Items_ != null )
                _Offset_ += _Inherited_Items_.Length;

            int[] _Items_ = new int[ _Offset_ ];

            // Records whether the edge equals its declared default, Rising, so an all-default
            // state can be reported as null.
            bool _Default_ = true;
            _Items_[0] = (int)Edge; 
            if( Edge != TriggerEdge.Rising )
                _Default_ = false;

            {
                if( _Inherited_Items_ == null )
                {
                    // Returns null only with no inherited items and a Rising edge. Example:
                    // inherited null with a Falling-like non-default edge yields a one-element
                    // array; inherited [a, b] always yields [edge, a, b].
                    if( _Default_ )
                        return null;
                }
                else
                    for( int i = 0; i < _Inherited_Items_.Length; ++i )
                        _Items_[ i + 1 ] = _Inherited_Items_[ i ];
            
                return _Items_;
            }
        }

        public override void SetEnumsData( int[] enums, int start_index )
        {
            // A start index past the end leaves Edge unchanged and skips the base call, so
            // inherited entries are not applied either.
            if( start_index >= enums.Length )
                return;

            // The cast accepts any integer as is, so the array must use the layout GetEnumsData
            // produces; the base class then reads from the next index.
            Edge = (TriggerEdge)enums[ start_index ]; 
            base.SetEnumsData( enums, start_index + 1 );
        }

	    /// <summary>
	    /// Drops the buffer without replaying it, so unapplied trigger settings are discarded.
	    /// </summary>
	    public override void VCL_DestroyIntStorage()
	    {
            __VCL_TMP_Storage__ = null;
            base.VCL_DestroyIntStorage();
	    }

	    /// <summary>
	    /// A buffered container gives this instance an empty buffer, so the copies below land in
	    /// it. If other has a buffer, only its assigned slots are copied; otherwise, if it has
	    /// storage or a handle, all four values are read through its getters. If other has neither,
	    /// nothing is copied.
	    /// </summary>
	    void _VCL_InitMembers( IVclContainer container, Trigger other )
        {
            if(container != null )
                if( container.Get_Has_Storage() )
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

            if( other != null )
            {
                if( other.__VCL_TMP_Storage__ != null )
                {
                    if( other.__VCL_TMP_Storage__.MinimalDistance.IsAssigned() )
                        MinimalDistance = other.__VCL_TMP_Storage__.MinimalDistance.Get();

                    if( other.__VCL_TMP_Storage__.Edge.IsAssigned() )
                        Edge = other.__VCL_TMP_Storage__.Edge.Get();

                    if( other.__VCL_TMP_Storage__.Level.IsAssigned() )
                        Level = other.__VCL_TMP_Storage__.Level.Get();

                    if( other.__VCL_TMP_Storage__.SynchronizeTollerance.IsAssigned() )
                        SynchronizeTollerance = other.__VCL_TMP_Storage__.SynchronizeTollerance.Get();
                }
                else if( other.Get_Has_Storage() || other.Get_Own_Handle() != IntPtr.Zero )
                {
                    MinimalDistance = other.MinimalDistance;
                    Edge = other.Edge;
                    Level = other.Level;
                    SynchronizeTollerance = other.SynchronizeTollerance;
                }
            }
        }

		/// <summary>
		/// The buffer is created before initialization, so an instance made without a native object
		/// keeps its settings in memory.
		/// </summary>
		public Trigger() { __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__(); _VCL_InitMembers( null, null ); }

		public Trigger( IVclContainer container ) : base( container ) { _VCL_InitMembers( container, null ); }

		public Trigger( IVclContainer container, string property_name ) : base( container, property_name ) { _VCL_InitMembers( container, null ); }

		public Trigger( IVclContainer container, string property_name, Trigger other ) : base( container, property_name, other ) { _VCL_InitMembers( container, other ); }

		public Trigger( IVclContainer container, IntPtr handle ) : base( container, handle ) { _VCL_InitMembers( container, null ); }

		public Trigger( IVclContainer container, IntPtr handle, Trigger other ) : base( container, handle, other ) { _VCL_InitMembers( container, other ); }

		/// <summary>
		/// No buffer is created here, so with a nonzero handle the properties read and write the
		/// native object directly.
		/// </summary>
		public Trigger( IntPtr handle ) : base( handle ) { _VCL_InitMembers( null, null ); }

	}
}
