/*
 * Presents a native comb filter, reached through an IntPtr handle, as a designer component with
 * three properties: Coefficient, Delay and Feed. When a handle exists and no temporary storage is
 * held, each property reads and writes the native object directly. Otherwise, writes go into a
 * private storage object, and reads fall back to that storage and then to fixed defaults.
 * VCL_PopulateStorage snapshots live values into the storage, and VCL_PopulateFromStorage pushes
 * the assigned values back once a handle exists. Feed also travels as an integer in the array
 * built by GetEnumsData and read by SetEnumsData, placed ahead of the base class entries.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using Vcl;

namespace Ixvotix.SignalLab
{
	[ToolboxBitmap( typeof( LPResFinder ), "Ixvotix.SignalLab.CombFilter.bmp" )]
	[ToolboxItem(true)]
	[Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
	[TypeConverter(typeof(VCLCopmonentConverter))]
	[Description("Performs a Comb filter over the input signal.")]
	public class CombFilter : BasicLab.CommonRealFilter
	{
		/// <summary>
		/// Pairs the native class name with this type's full name in Vcl.TGlobalMap; a static
		/// constructor runs once, before the type is first used.
		/// </summary>
		static CombFilter()
		{
			Vcl.TGlobalMap.RegisterVclName("TSLCombFilter", "Ixvotix.SignalLab.CombFilter" );
		}
		/// <summary>
		/// Empty on purpose: calling any static member makes the runtime run the static constructor
		/// above, so calling this forces the name registration.
		/// </summary>
		public static void ____ForceInit____()
		{
		}

		#region __VCL_Managment
		/// <summary>
		/// Holds pending property values while they cannot, or should not, go to the native side. A
		/// null value means reads and writes go through the handle, or to the defaults when there
		/// is no handle.
		/// </summary>
		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

		public override bool Get_Has_Storage()
		{
			return __VCL_TMP_Storage__ != null;
		}

        /// <summary>
        /// Storage is created only once. Current values are copied into it only when a handle
        /// exists; otherwise the slots stay unassigned, and the getters keep falling back to their
        /// defaults. The base call runs whether or not storage was created here.
        /// </summary>
        public override void VCL_PopulateStorage( bool InvalidateHandle )
        {
            if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ storage = new __T_VCL_TMP_STORAGE__();
				if( Get_Own_Handle() != IntPtr.Zero )
				{
					storage.Coefficient.Set( Coefficient );
					storage.Delay.Set( Delay );
					storage.Feed.Set( Feed );
				}

				__VCL_TMP_Storage__ = storage;
			}
			base.VCL_PopulateStorage( InvalidateHandle ); // Part of Chained Calls
        }

        public override void VCL_PopulateFromStorage()
        {
            IntPtr own_handle = Get_Own_Handle();
            if( ( own_handle != IntPtr.Zero ) && ( __VCL_TMP_Storage__ != null ) )
			{
				// The field is cleared before the setters run so that they take the native path
				// instead of writing back into this storage. Slots never assigned are skipped,
				// which leaves the native value untouched.
				__T_VCL_TMP_STORAGE__ swap_storage = __VCL_TMP_Storage__;
				__VCL_TMP_Storage__ = null;
				if( swap_storage.Coefficient.IsAssigned() ) Coefficient = swap_storage.Coefficient.Get();
				if( swap_storage.Delay.IsAssigned() ) Delay = swap_storage.Delay.Get();
				if( swap_storage.Feed.IsAssigned() ) Feed = swap_storage.Feed.Get();
			}

			base.VCL_PopulateFromStorage();
		}
		#endregion VCL_TMP_COMPONENT
		
		[DefaultValue( 0.9 )]
		[Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof( UITypeEditor ) )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Browsable( true )]
		[Description("Specifies the multiplication coefficient for the Comb filter.")]
		public virtual Double Coefficient
		{
			// Gives 0.9 when neither an assigned storage slot nor a handle is available, matching
			// DefaultValue.
			get { return( __VCL_Getter_Coefficient( 0.9 ) ); }
			set
			{
				// Without a handle, storage is created on demand. Whenever storage exists, even
				// alongside a handle (for example after VCL_PopulateStorage), the value is only
				// queued there and reaches the native object in VCL_PopulateFromStorage.
				if((( Get_Own_Handle() == IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null )))
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.Coefficient.Set( value );
					return;
				}

				Ixvotix.SignalLab.LocalImports.CombFilter.SLCombFilter_o_TSLCombFilter_o_SetProperty_o_Coefficient( Get_Own_Handle(), value );
			}
		}

        /// <summary>
        /// Checks in order: an assigned storage slot, then the native getter, then the caller's
        /// default. Example: with no handle and nothing set, the result is 0.9. After setting 0.5
        /// with no handle, the result is 0.5 from storage.
        /// </summary>
        protected Double __VCL_Getter_Coefficient( Double _default_value_ )
		{
			if(( __VCL_TMP_Storage__ != null ) && __VCL_TMP_Storage__.Coefficient.IsAssigned())
				return( __VCL_TMP_Storage__.Coefficient.Get() );

			IntPtr own_handle = Get_Own_Handle();
			if( own_handle != IntPtr.Zero )
				return( Ixvotix.SignalLab.LocalImports.CombFilter.SLCombFilter_o_TSLCombFilter_o_GetProperty_o_Coefficient( own_handle ) );

			return( _default_value_ );
		}
		
		[DefaultValue( 1000 )]
		[Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof( UITypeEditor ) )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Browsable( true )]
		[Description("Specifies the delay in samples.")]
		public virtual UInt32 Delay
		{
			// Default is 1000, the fallback used when there is no storage value and no handle;
			// UInt32 rules out negative delays.
			get { return( __VCL_Getter_Delay( 1000 ) ); }
			set
			{
				// Same routing as Coefficient: the value is queued in storage whenever storage
				// exists, and sent to the native setter only when it does not.
				if((( Get_Own_Handle() == IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null )))
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.Delay.Set( value );
					return;
				}

				Ixvotix.SignalLab.LocalImports.CombFilter.SLCombFilter_o_TSLCombFilter_o_SetProperty_o_Delay( Get_Own_Handle(), value );
			}
		}

        /// <summary>
        /// Same precedence as the Coefficient getter: assigned storage slot, then native value,
        /// then the default passed in.
        /// </summary>
        protected UInt32 __VCL_Getter_Delay( UInt32 _default_value_ )
		{
			if(( __VCL_TMP_Storage__ != null ) && __VCL_TMP_Storage__.Delay.IsAssigned())
				return( __VCL_TMP_Storage__.Delay.Get() );

			IntPtr own_handle = Get_Own_Handle();
			if( own_handle != IntPtr.Zero )
				return( Ixvotix.SignalLab.LocalImports.CombFilter.SLCombFilter_o_TSLCombFilter_o_GetProperty_o_Delay( own_handle ) );

			return( _default_value_ );
		}
		
		/// <summary>
		/// Hidden from ordinary property serialization; GetEnumsData below puts its integer value
		/// in slot 0 of the enum array.
		/// </summary>
		[DefaultValue( BasicLab.CombFeed.Forward )]
		[Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof( UITypeEditor ) )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( true )]
		[Description("Specifies the type of feed ( Forward or Back ).")]
		public virtual BasicLab.CombFeed Feed
		{
			get { return( __VCL_Getter_Feed( BasicLab.CombFeed.Forward ) ); }
			set
			{
				// Same routing as the other setters: the value goes to storage when storage
				// exists, and to the native handle otherwise.
				if((( Get_Own_Handle() == IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null )))
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.Feed.Set( value );
					return;
				}

				Ixvotix.SignalLab.LocalImports.CombFilter.SLCombFilter_o_TSLCombFilter_o_SetProperty_o_Feed( Get_Own_Handle(), value );
			}
		}

        /// <summary>
        /// Returns CombFeed.Forward when no storage value is assigned and there is no handle.
        /// </summary>
        protected BasicLab.CombFeed __VCL_Getter_Feed( BasicLab.CombFeed _default_value_ )
		{
			if(( __VCL_TMP_Storage__ != null ) && __VCL_TMP_Storage__.Feed.IsAssigned())
				return( __VCL_TMP_Storage__.Feed.Get() );

			IntPtr own_handle = Get_Own_Handle();
			if( own_handle != IntPtr.Zero )
				return( Ixvotix.SignalLab.LocalImports.CombFilter.SLCombFilter_o_TSLCombFilter_o_GetProperty_o_Feed( own_handle ) );

			return( _default_value_ );
		}
		
        [Browsable(false)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue( (String)null )]
        public override Vcl.VclBinaryData InternalData
        {
		    // Reads come from the base; writes go through __VCL_SetBinaryDataProperty rather than
		    // the base property setter.
		    get { return( base.InternalData ); }
		    set { base.__VCL_SetBinaryDataProperty( value ); } 
        }

        /// <summary>
        /// Builds this class's entry first, with the parent's entries shifted up by one. Example:
        /// parent returns [2, 5] and Feed is Back, so the result is [(int)Back, 2, 5]. With no
        /// parent array, Forward yields null and any other Feed yields a one-element array.
        /// </summary>
        public override int[] GetEnumsData()
        {
            int[] parent_enums = base.GetEnumsData(); // Call Inherited

            int own_enums = 1;

			if( parent_enums != null )
				own_enums += parent_enums.Length;

            int[] ret_val = new int[ own_enums ];

            bool is_default = true; 

            ret_val[ 0 ] = (int)Feed;
            if( Feed != BasicLab.CombFeed.Forward )
				is_default = false;

			if( parent_enums == null )
			{
				if( is_default )
					return( null );
			}
			else
				for( int i = 0; i < parent_enums.Length; ++ i )
					ret_val[ i + 1 ] = parent_enums[ i ];

            return( ret_val );
        }

        /// <summary>
        /// Mirrors the layout of GetEnumsData: slot start_index holds Feed, and the base reads from
        /// start_index + 1. If start_index is past the end, neither Feed nor any base entry is set.
        /// </summary>
        public override void SetEnumsData( int[] enums, int start_index )
        {
            if( start_index >= enums.Length )
                return;

            Feed = (BasicLab.CombFeed)( enums[ start_index + 0 ] );

            base.SetEnumsData( enums, start_index + 0 + 1 ); // Call Inherited
        }
		#region __VCL_Managment
		/// <summary>
		/// Drops pending values without applying them, then lets the base clear its own storage.
		/// </summary>
		public override void VCL_DestroyIntStorage()
		{
			__VCL_TMP_Storage__ = null;
			base.VCL_DestroyIntStorage();
		}

		/// <summary>
		/// Acts only when m_InUpdate is zero, reopening the native instance. Pending storage is
		/// discarded unless the call comes from an AddRange path.
		/// </summary>
		public override void MakeVCLInstance( bool FromAddRange )
		{
			if ( m_InUpdate == 0 )
			{
                _VCL_InitializeDefaults( false, false );
				if( ! FromAddRange )
					VCL_DestroyIntStorage(); // Destroys Internal Storage
			}
		}

        public CombFilter() : 
			base( null, null, true )
		{
            // Passes true as from_default to the base and then opens the native instance right
            // away.
            _VCL_InitializeDefaults( false, false );
		}

        public CombFilter( System.ComponentModel.IComponent root ) :
			base( null, root, false )
		{
			// Raising m_InUpdate during initialization makes the third OpenVcl argument equal
			// m_FromDesignMode alone. The form flag is true exactly when a root is given.
			m_InUpdate ++;
            _VCL_InitializeDefaults( root != null, false );
			m_InUpdate --;
		}

        public CombFilter( System.ComponentModel.IContainer container ) :
			base( container, null, false )
		{
			m_InUpdate ++;
            _VCL_InitializeDefaults( container != null, false );
			m_InUpdate --;
		}

        /// <summary>
        /// Passes FormInitSection straight to initialization without changing any update counter.
        /// </summary>
        public CombFilter( bool FormInitSection ) : 
			base( null, null, false )
		{
            _VCL_InitializeDefaults( FormInitSection, false );
		}

        public CombFilter( System.ComponentModel.IComponent root, bool FormInitSection ) :
			base( null, root, false )
		{
			// Raises m_InLayerUpdate rather than m_InUpdate, and derives the form flag from root
			// != null.
			m_InLayerUpdate ++;
            _VCL_InitializeDefaults( root != null, false );
			m_InLayerUpdate --;
		}

        /// <summary>
        /// Does no initialization of its own; it only forwards the three arguments to the base
        /// constructor.
        /// </summary>
        protected CombFilter( System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default ) :
			base( container, root, from_default )
		{
		}

        #region VCL_TMP_COMPONENT

        private static IntPtr _LoadVCLLibrary_()
        {
            // Called for its effect; _VCL_InitializeDefaults ignores the returned pointer.
            return Package.Get_Package();
        }

        /// <summary>
        /// Loads the package, opens the native "TSLCombFilter" object unless Opened is already
        /// true, then calls the base with Opened set to true. The base receives the same flag this
        /// method uses to skip OpenVcl.
        /// </summary>
        protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
        {
            _LoadVCLLibrary_();

            if( ! Opened )
                OpenVcl( "TSLCombFilter", FormInitSection, m_FromDesignMode || m_InUpdate == 0, false );

            base._VCL_InitializeDefaults( FormInitSection, true ); // Call Inherited 
        }


		/// <summary>
		/// Each slot records whether it was assigned, separately from its value, so a partial set
		/// of changes can be replayed without overwriting untouched native values.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{
			public	VclTmpStorage<Double> Coefficient;
			public	VclTmpStorage<UInt32> Delay;
			public	VclTmpStorage<Ixvotix.BasicLab.CombFeed> Feed;
		}

		#endregion VCL_TMP_COMPONENT
		#endregion __VCL_Managment
	}
}
