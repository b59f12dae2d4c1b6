/*
 * Presents a native conjugate filter as a designer component with a single boolean property, Flip.
 * When a handle exists and no temporary storage is held, Flip is read and written through the
 * native handle. Otherwise it is queued in a private storage object and read back from there,
 * falling back to false. VCL_PopulateStorage and VCL_PopulateFromStorage move the value between
 * the native object and that storage, and the constructors open the native "TSLConjugate" object.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using Vcl;

namespace Ixvotix.SignalLab
{
	[ToolboxBitmap( typeof( LPResFinder ), "Ixvotix.SignalLab.Conjugate.bmp" )]
	[ToolboxItem(true)]
	[Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
	[TypeConverter(typeof(VCLCopmonentConverter))]
	[Description("Performs Conjugater conversion.")]
	public class Conjugate : BasicLab.CommonComplexFilter
	{
		/// <summary>
		/// Registers the pairing of the native class name and this type's full name once, before
		/// first use.
		/// </summary>
		static Conjugate()
		{
			Vcl.TGlobalMap.RegisterVclName("TSLConjugate", "Ixvotix.SignalLab.Conjugate" );
		}
		/// <summary>
		/// Empty on purpose; calling it triggers the static constructor and therefore the name
		/// registration.
		/// </summary>
		public static void ____ForceInit____()
		{
		}

		#region __VCL_Managment
		/// <summary>
		/// Pending Flip value; while it is non-null, the Flip setter writes here instead of to the
		/// native object.
		/// </summary>
		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

		public override bool Get_Has_Storage()
		{
			return __VCL_TMP_Storage__ != null;
		}

        /// <summary>
        /// Creates storage only if none exists, and copies the live Flip only when a handle is
        /// present. The base chain runs in both cases.
        /// </summary>
        public override void VCL_PopulateStorage( bool InvalidateHandle )
        {
            if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ storage = new __T_VCL_TMP_STORAGE__();
				if( Get_Own_Handle() != IntPtr.Zero )
				{
					storage.Flip.Set( Flip );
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
				// Clearing the field before assignment makes the Flip setter call the native
				// setter instead of storing the value again; an unassigned slot leaves the native
				// value as it is.
				__T_VCL_TMP_STORAGE__ swap_storage = __VCL_TMP_Storage__;
				__VCL_TMP_Storage__ = null;
				if( swap_storage.Flip.IsAssigned() ) Flip = swap_storage.Flip.Get();
			}

			base.VCL_PopulateFromStorage();
		}
		#endregion VCL_TMP_COMPONENT
		
		[DefaultValue( false )]
		[Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof( UITypeEditor ) )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Browsable( true )]
		[Description("Reverse order.")]
		public virtual bool Flip
		{
			get { return( __VCL_Getter_Flip( false ) ); }
			set
			{
				// Without a handle, storage is created on demand. Any existing storage takes the
				// value, which then reaches the native object only through
				// VCL_PopulateFromStorage.
				if((( Get_Own_Handle() == IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null )))
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.Flip.Set( value );
					return;
				}

				Ixvotix.SignalLab.LocalImports.Conjugate.SLConjugate_o_TSLConjugate_o_SetProperty_o_Flip( Get_Own_Handle(), value );
			}
		}

        /// <summary>
        /// Returns an assigned storage value first, then the native value, then the caller's
        /// default. Example: with no handle and nothing set, the result is false.
        /// </summary>
        protected bool __VCL_Getter_Flip( bool _default_value_ )
		{
			if(( __VCL_TMP_Storage__ != null ) && __VCL_TMP_Storage__.Flip.IsAssigned())
				return( __VCL_TMP_Storage__.Flip.Get() );

			IntPtr own_handle = Get_Own_Handle();
			if( own_handle != IntPtr.Zero )
				return( Ixvotix.SignalLab.LocalImports.Conjugate.SLConjugate_o_TSLConjugate_o_GetProperty_o_Flip( own_handle ) );

			return( _default_value_ );
		}
		#region __VCL_Managment
		/// <summary>
		/// Discards any queued Flip value without applying it, then chains to the base.
		/// </summary>
		public override void VCL_DestroyIntStorage()
		{
			__VCL_TMP_Storage__ = null;
			base.VCL_DestroyIntStorage();
		}

		/// <summary>
		/// Runs only when m_InUpdate is zero; storage is dropped unless the call comes from an
		/// AddRange path.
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

        public Conjugate() : 
			base( null, null, true )
		{
            _VCL_InitializeDefaults( false, false );
		}

        public Conjugate( System.ComponentModel.IComponent root ) :
			base( null, root, false )
		{
			// Raising m_InUpdate makes the third OpenVcl argument equal m_FromDesignMode alone.
			m_InUpdate ++;
            _VCL_InitializeDefaults( root != null, false );
			m_InUpdate --;
		}

        public Conjugate( System.ComponentModel.IContainer container ) :
			base( container, null, false )
		{
			m_InUpdate ++;
            _VCL_InitializeDefaults( container != null, false );
			m_InUpdate --;
		}

        public Conjugate( bool FormInitSection ) : 
			base( null, null, false )
		{
            _VCL_InitializeDefaults( FormInitSection, false );
		}

        public Conjugate( System.ComponentModel.IComponent root, bool FormInitSection ) :
			base( null, root, false )
		{
			// Uses m_InLayerUpdate instead of m_InUpdate and derives the form flag from root !=
			// null.
			m_InLayerUpdate ++;
            _VCL_InitializeDefaults( root != null, false );
			m_InLayerUpdate --;
		}

        protected Conjugate( System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default ) :
			base( container, root, from_default )
		{
		}

        #region VCL_TMP_COMPONENT

        private static IntPtr _LoadVCLLibrary_()
        {
            return Package.Get_Package();
        }

        /// <summary>
        /// Opens the native object unless Opened is already true, then calls the base with true,
        /// the same flag this method checks before calling OpenVcl.
        /// </summary>
        protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
        {
            _LoadVCLLibrary_();

            if( ! Opened )
                OpenVcl( "TSLConjugate", FormInitSection, m_FromDesignMode || m_InUpdate == 0, false );

            base._VCL_InitializeDefaults( FormInitSection, true ); // Call Inherited 
        }


		/// <summary>
		/// One tracked slot; it is assigned only by the Flip setter or by VCL_PopulateStorage.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{
			public	VclTmpStorage<Boolean> Flip;
		}

		#endregion VCL_TMP_COMPONENT
		#endregion __VCL_Managment
	}
}
