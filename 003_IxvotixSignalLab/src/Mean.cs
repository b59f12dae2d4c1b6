/*
 * Wraps two native signal components, registered as TSLMean and TSLMedian, as .NET designer
 * components, and declares the native entry points that read and write the Median mask size. Every
 * constructor except the protected one calls _VCL_InitializeDefaults. That method loads the
 * package handle and opens the native instance through OpenVcl unless Opened is true, then hands
 * on to the base class with Opened set to true. While Median has no native handle, its Mask reads
 * and writes go to a private storage object; VCL_PopulateStorage and VCL_PopulateFromStorage move
 * the value between that object and the native side.
 */
namespace Ixvotix.SignalLab
{
	[global::System.ComponentModel.TypeConverterAttribute(typeof(global::Vcl.VCLCopmonentConverter))]
	[global::System.ComponentModel.ToolboxItem(true)]
	[global::System.Drawing.ToolboxBitmapAttribute(typeof(global::LPResFinder), "Ixvotix.SignalLab.Mean.bmp")]
	[global::System.ComponentModel.Description(@"Performs a Median Filter.")]
	[global::System.ComponentModel.Designer(@"Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
	public class Mean : 
		BasicRealAnalysis
	{
		/// <summary>
		/// Runs once, before the class is first used, so the native name TSLMean maps to this .NET
		/// type.
		/// </summary>
		static Mean()
		{
			global::Vcl.TGlobalMap.RegisterVclName( "TSLMean", "Ixvotix.SignalLab.Mean" );
		}
		
		/// <summary>
		/// Empty on purpose: calling any static member makes the runtime run the static constructor
		/// first, so this call is enough to register the name.
		/// </summary>
		public static void ____ForceInit____()
		{
		}
		
		/// <summary>
		/// Does nothing while m_InUpdate is nonzero, for example inside the root or container
		/// constructors. Otherwise it opens the native instance and, unless called from an
		/// add-range path, discards any internal storage.
		/// </summary>
		public override void MakeVCLInstance( bool FromAddRange )
		{
			if(m_InUpdate != 0)
				return;
			
			_VCL_InitializeDefaults( false, false);
			
			if( ! FromAddRange )
				VCL_DestroyIntStorage();

		}
		
		/// <summary>
		/// Passes true as from_default to the base, then opens the native instance with
		/// FormInitSection false.
		/// </summary>
		public Mean() : base( null, null, true )
		{
			_VCL_InitializeDefaults( false, false);
		}
		
		/// <summary>
		/// Raising m_InUpdate from 0 to 1 around initialisation makes OpenVcl's third argument
		/// false unless m_FromDesignMode is set. Any MakeVCLInstance call made in that window
		/// returns early. The counter drops back to 0 afterwards.
		/// </summary>
		public Mean( global::System.ComponentModel.IComponent root ) : base( null, root, false )
		{
			++m_InUpdate;
			_VCL_InitializeDefaults( root != null, false);
			--m_InUpdate;
		}
		
		public Mean( global::System.ComponentModel.IContainer container ) : base( container, null, false )
		{
			++m_InUpdate;
			_VCL_InitializeDefaults( container != null, false);
			--m_InUpdate;
		}

		/// <summary>
		/// FormInitSection goes straight through, and the counter is not touched, so OpenVcl's
		/// third flag is true when m_InUpdate is 0.
		/// </summary>
		public Mean( bool FormInitSection ) : base( null, null, false )
		{
			_VCL_InitializeDefaults( FormInitSection, false);
		}
		
		/// <summary>
		/// Raises m_InLayerUpdate rather than m_InUpdate, so OpenVcl's third argument still depends
		/// only on m_FromDesignMode and m_InUpdate.
		/// </summary>
		public Mean( global::System.ComponentModel.IComponent root, bool FormInitSection ) : base( null, root, false )
		{
			++m_InLayerUpdate;
			_VCL_InitializeDefaults( root != null, false);
			--m_InLayerUpdate;
		}

		/// <summary>
		/// Does no initialisation of its own; the caller must open the native instance.
		/// </summary>
		protected Mean( global::System.ComponentModel.IContainer container, global::System.ComponentModel.IComponent root, bool from_default ) : base( container, root, from_default )
		{}
		/// <summary>
		/// The caller ignores the returned handle, so only the call to Package.Get_Package itself
		/// matters.
		/// </summary>
		private static global::System.IntPtr _LoadVCLLibrary_()
		{
			return Ixvotix.SignalLab.Package.Get_Package();
		}
		
		/// <summary>
		/// The package call comes before OpenVcl. Passing true for Opened to the base is the same
		/// flag that, at this level, skips the OpenVcl call.
		/// </summary>
		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{	
			_LoadVCLLibrary_();
			if( !Opened )
			{		
                // The third argument is true in design mode, or when no m_InUpdate section is
                // active.
                OpenVcl( @"TSLMean", FormInitSection, m_FromDesignMode || ( m_InUpdate == 0 ), false);
			}

			base._VCL_InitializeDefaults( FormInitSection, true ); 
		}
	} // Mean

	[global::System.ComponentModel.TypeConverterAttribute(typeof(global::Vcl.VCLCopmonentConverter))]
	[global::System.ComponentModel.ToolboxItem(true)]
	[global::System.Drawing.ToolboxBitmapAttribute(typeof(global::LPResFinder), "Ixvotix.SignalLab.Median.bmp")]
	[global::System.ComponentModel.Description(@"Performs a Median Filter.")]
	[global::System.ComponentModel.Designer(@"Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
	public class Median : 
		global::Ixvotix.BasicLab.CommonRealFilter
	{
		/// <summary>
		/// Holds property values assigned while there is no native handle, or values captured
		/// before the handle is rebuilt.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{
			/// <summary>
			/// IsAssigned tells a stored mask apart from an unset one, so the getter can fall
			/// through to the native value or to the default.
			/// </summary>
			public	global::Vcl.VclTmpStorage<	int	>	Mask;
			
		};
		
		/// <summary>
		/// Null means Mask reads and writes go to the native instance, provided a handle exists.
		/// </summary>
		__T_VCL_TMP_STORAGE__	__VCL_TMP_Storage__;

		static Median()
		{
			global::Vcl.TGlobalMap.RegisterVclName( "TSLMedian", "Ixvotix.SignalLab.Median" );
		}
		
		public static void ____ForceInit____()
		{
		}

		/// <summary>
		/// True exactly while a storage object is attached.
		/// </summary>
		public override bool Get_Has_Storage()
		{
			return __VCL_TMP_Storage__ != null;
		}

		/// <summary>
		/// Creates storage only if none exists, so pending values are never overwritten. The
		/// current Mask is copied in only when a native handle exists; without one the slot stays
		/// unassigned and later reads fall back to the default 3.
		/// </summary>
		public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ Storage = new __T_VCL_TMP_STORAGE__();
				
				if( Get_Own_Handle() != global::System.IntPtr.Zero )
				{
					Storage.Mask.Set( this.Mask );
				}


				__VCL_TMP_Storage__ = Storage;
			}

			base.VCL_PopulateStorage( InvalidateHandle );
		}
		
		/// <summary>
		/// Applies the stored Mask to the native instance only when a handle exists. Without a
		/// handle the storage is kept for a later call.
		/// </summary>
		public override void VCL_PopulateFromStorage()
		{
			global::System.IntPtr _instance = Get_Own_Handle();
			if (_instance != global::System.IntPtr.Zero)
			{
				if( __VCL_TMP_Storage__ != null )
				{
					__T_VCL_TMP_STORAGE__ Storage = this.__VCL_TMP_Storage__;
					// The field is cleared before Mask is assigned. Otherwise the setter would
					// write the value back into storage instead of sending it to the native
					// instance.
					this.__VCL_TMP_Storage__ = null;
					
					if( Storage.Mask.IsAssigned() )
						this.Mask = Storage.Mask.Get();

				}

			}
			
			base.VCL_PopulateFromStorage();
		}

		[global::System.ComponentModel.Browsable(true)]
		[global::System.ComponentModel.DefaultValue((int)3)]
		[global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[global::System.ComponentModel.Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof( global::System.Drawing.Design.UITypeEditor ) )]
		[global::System.ComponentModel.Description(@"The Median Mask Size.")]
		public virtual int Mask
		{
			get
			{
				// 3 matches the DefaultValue attribute and is returned when neither storage nor a
				// handle supplies a value.
				return __VCL_Getter_Mask( 3 );
			}

			set
			{
				// With no handle and no storage, a storage object is created so the value is not
				// lost. For example, setting 5 before the handle exists stores 5, and a read then
				// returns 5. Whenever storage exists, even with a handle, the value goes to
				// storage and reaches the native side only through VCL_PopulateFromStorage.
				if( ( Get_Own_Handle() == global::System.IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ))
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					
				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.Mask.Set( value );
					return;
				}
				global::Ixvotix.SignalLab.LocalImports.Median.SLMedian_o_TSLMedian_o_SetProperty_o_Mask( Get_Own_Handle(), value );
			}
		}
		/// <summary>
		/// Lookup order: an assigned stored value, then the native property, then the supplied
		/// default.
		/// </summary>
		protected int __VCL_Getter_Mask( int _default_value_ )
		{
			if( __VCL_TMP_Storage__ != null )
			{
				if( __VCL_TMP_Storage__.Mask.IsAssigned() )
					return __VCL_TMP_Storage__.Mask.Get();
			} 

			if (Get_Own_Handle() != global::System.IntPtr.Zero)
			{
				return global::Ixvotix.SignalLab.LocalImports.Median.SLMedian_o_TSLMedian_o_GetProperty_o_Mask( Get_Own_Handle() );
			}

			return _default_value_;
		}

		/// <summary>
		/// Drops pending values without applying them, then lets the base clear its own storage.
		/// </summary>
		public override void VCL_DestroyIntStorage()
		{
			__VCL_TMP_Storage__ = null;
			base.VCL_DestroyIntStorage();		
		}

		/// <summary>
		/// Same guard as Mean. Storage is discarded only when not called from an add-range path.
		/// </summary>
		public override void MakeVCLInstance( bool FromAddRange )
		{
			if(m_InUpdate != 0)
				return;
			
			_VCL_InitializeDefaults( false, false);
			
			if( ! FromAddRange )
				this.VCL_DestroyIntStorage();

		}
		
		/// <summary>
		/// Median's constructors mirror Mean's, including the m_InUpdate and m_InLayerUpdate
		/// brackets.
		/// </summary>
		public Median() : base( null, null, true )
		{
			_VCL_InitializeDefaults( false, false);
		}
		
		public Median( global::System.ComponentModel.IComponent root ) : base( null, root, false )
		{
			++m_InUpdate;
			_VCL_InitializeDefaults( root != null, false);
			--m_InUpdate;
		}
		
		public Median( global::System.ComponentModel.IContainer container ) : base( container, null, false )
		{
			++m_InUpdate;
			_VCL_InitializeDefaults( container != null, false);
			--m_InUpdate;
		}

		public Median( bool FormInitSection ) : base( null, null, false )
		{
			_VCL_InitializeDefaults( FormInitSection, false);
		}
		
		public Median( global::System.ComponentModel.IComponent root, bool FormInitSection ) : base( null, root, false )
		{
			++m_InLayerUpdate;
			_VCL_InitializeDefaults( root != null, false);
			--m_InLayerUpdate;
		}

		protected Median( global::System.ComponentModel.IContainer container, global::System.ComponentModel.IComponent root, bool from_default ) : base( container, root, from_default )
		{}
		private static global::System.IntPtr _LoadVCLLibrary_()
		{
			return Ixvotix.SignalLab.Package.Get_Package();
		}
		
		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{	
			_LoadVCLLibrary_();
			if( !Opened )
			{		
                // Opens the native TSLMedian instance; the third flag follows the same rule as in
                // Mean.
                OpenVcl( @"TSLMedian", FormInitSection, m_FromDesignMode || ( m_InUpdate == 0 ), false);
			}

			base._VCL_InitializeDefaults( FormInitSection, true ); 
		}
	} // Median
} // Ixvotix.SignalLab

namespace Ixvotix.SignalLab.LocalImports
{
	/// <summary>
	/// P/Invoke declarations for the Median mask property. SetLastError lets callers read the
	/// native error code through Marshal.GetLastWin32Error.
	/// </summary>
	internal class Median
	{
		const string sLibraryName = "VSSignalLabPkg260.bpl";
		
		/// <summary>
		/// Takes the native instance handle and returns the current mask size.
		/// </summary>
		[global::System.Runtime.InteropServices.DllImport(sLibraryName, EntryPoint = "SLMedian_o_TSLMedian_o_GetProperty_o_Mask",SetLastError = true)]
		extern public static int SLMedian_o_TSLMedian_o_GetProperty_o_Mask(global::System.IntPtr _Instance);

		/// <summary>
		/// Writes the mask size to the native instance. The Mask setter calls it only when no
		/// storage object exists.
		/// </summary>
		[global::System.Runtime.InteropServices.DllImport(sLibraryName, EntryPoint = "SLMedian_o_TSLMedian_o_SetProperty_o_Mask",SetLastError = true)]
		extern public static void SLMedian_o_TSLMedian_o_SetProperty_o_Mask(global::System.IntPtr _Instance, int _Value);
	} // Median
} // Ixvotix.SignalLab.LocalImports
