/*
 * Wraps a native component, reached through an instance handle, that applies an integer Value to
 * each sample with the chosen ApplyOperation. While the private temporary storage exists, property
 * setters write into it and getters read assigned slots from it; otherwise they call the native
 * functions in LocalImports. VCL_PopulateStorage fills that storage from the native instance, and
 * VCL_PopulateFromStorage detaches it and replays the assigned values once a handle exists.
 * ApplyOperation is hidden from designer serialization and is carried by GetEnumsData and
 * SetEnumsData instead.
 */
namespace Ixvotix.SignalLab
{
	[System.ComponentModel.Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
	[System.ComponentModel.Description("Applies a Integer constant to each sample.")]
	[System.Drawing.ToolboxBitmap(typeof(LPResFinder), "Ixvotix.SignalLab.ApplyIntConst.bmp")]
	[System.ComponentModel.ToolboxItem(true)]
	[System.ComponentModel.TypeConverter(typeof(Vcl.VCLCopmonentConverter))]
	
	public class ApplyIntConst : Ixvotix.BasicLab.CommonIntegerFilter
	{
		static ApplyIntConst()
		{
			// Registers "TSLApplyIntConst" for this type; _VCL_InitializeDefaults opens the native
			// instance under the same name, so the strings must match.
			Vcl.TGlobalMap.RegisterVclName( "TSLApplyIntConst", "Ixvotix.SignalLab.ApplyIntConst" );
		}
		
		/// <summary>
		/// Calling this empty static method makes the runtime run the static constructor,
		/// registering the name.
		/// </summary>
		public static void ____ForceInit____() {}

		#region temp storage

		private class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage<int> Value;
			public Vcl.VclTmpStorage<IntApplyOperation> ApplyOperation;

		}

		/// <summary>
		/// Non-null while values are pending: setters then write here instead of to the native
		/// instance, and getters read assigned slots from here first.
		/// </summary>
		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;

		public override bool Get_Has_Storage()
		{
			return( __VCL_TMP_Storage__ != null );
		}

		/// <summary>
		/// Keeps an existing storage untouched; a new one is filled with native values only when a
		/// handle exists, read through getters that still reach native code because the field is
		/// null.
		/// </summary>
		public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ TmpStorage = new __T_VCL_TMP_STORAGE__();
				if( Get_Own_Handle() != System.IntPtr.Zero )
				{
					TmpStorage.Value.Set( Value );
					TmpStorage.ApplyOperation.Set( ApplyOperation );
				}

				__VCL_TMP_Storage__ = TmpStorage;
			}

			base.VCL_PopulateStorage( InvalidateHandle );
		}

		public override void VCL_PopulateFromStorage()
		{
			System.IntPtr iOwnHandle = Get_Own_Handle();
			if( ( iOwnHandle != System.IntPtr.Zero )	&& ( __VCL_TMP_Storage__ != null ) )
			{
				__T_VCL_TMP_STORAGE__ TmpStorage = __VCL_TMP_Storage__;
				// Cleared first so the assignments below reach the native setters instead of
				// landing back in this storage; unassigned slots are skipped.
				__VCL_TMP_Storage__ = null;

				if( TmpStorage.Value.IsAssigned() )
					Value = TmpStorage.Value.Get();

				if( TmpStorage.ApplyOperation.IsAssigned() )
					ApplyOperation = TmpStorage.ApplyOperation.Get();
			}

			base.VCL_PopulateFromStorage();
		}
		#endregion

		#region  ==================================================================================

		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Description("Integer constant to apply to each buffer.")]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor) )]
		[System.ComponentModel.DefaultValue( 0 )]
		public virtual int Value
		{
			get { return __VCL_Getter_Value(0); }
			// With no handle, storage is created on demand; whenever storage exists the value is
			// parked there, so a handle alone does not make writes native until
			// VCL_PopulateFromStorage runs.
			set
			{
				if(( this.Get_Own_Handle() == System.IntPtr.Zero )	&& ( __VCL_TMP_Storage__ == null ))
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.Value.Set( value );
					return;
				}

				Ixvotix.SignalLab.LocalImports.ApplyIntConst.SLApplyIntConst_o_TSLApplyIntConst_o_SetProperty_o_Value( this.Get_Own_Handle(), value );
			}
		}
		/// <summary>
		/// Lookup order: assigned storage slot, then the native instance if there is a handle, then
		/// the default, which the Value getter passes as 0.
		/// </summary>
		protected int __VCL_Getter_Value(int _default_value_)
		{
			if( ( __VCL_TMP_Storage__ != null ) && ( __VCL_TMP_Storage__.Value.IsAssigned() ) )
				return __VCL_TMP_Storage__.Value.Get();

			System.IntPtr iOwnHandle = Get_Own_Handle();
			if( iOwnHandle != System.IntPtr.Zero )
				return Ixvotix.SignalLab.LocalImports.ApplyIntConst.SLApplyIntConst_o_TSLApplyIntConst_o_GetProperty_o_Value( iOwnHandle);

			return _default_value_;
		}

		#endregion

		#region  ==================================================================================

		/// <summary>
		/// Hidden from designer serialization; the value travels as index 0 of the GetEnumsData
		/// array.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		[System.ComponentModel.Description("Type of Apply operation to be performed.")]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor) )]
		[System.ComponentModel.DefaultValue( IntApplyOperation.Add )]
		public virtual IntApplyOperation ApplyOperation
		{
			get { return __VCL_Getter_ApplyOperation(IntApplyOperation.Add); }
			set
			{
				if(( this.Get_Own_Handle() == System.IntPtr.Zero )	&& ( __VCL_TMP_Storage__ == null ))
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.ApplyOperation.Set( value );
					return;
				}

				Ixvotix.SignalLab.LocalImports.ApplyIntConst.SLApplyIntConst_o_TSLApplyIntConst_o_SetProperty_o_ApplyOperation( this.Get_Own_Handle(), value );
			}
		}
		/// <summary>
		/// The default IntApplyOperation.Add matches the DefaultValue attribute and is returned
		/// when neither storage nor a handle supplies a value.
		/// </summary>
		protected IntApplyOperation __VCL_Getter_ApplyOperation(IntApplyOperation _default_value_)
		{
			if( ( __VCL_TMP_Storage__ != null ) && ( __VCL_TMP_Storage__.ApplyOperation.IsAssigned() ) )
				return __VCL_TMP_Storage__.ApplyOperation.Get();

			System.IntPtr iOwnHandle = Get_Own_Handle();
			if( iOwnHandle != System.IntPtr.Zero )
				return Ixvotix.SignalLab.LocalImports.ApplyIntConst.SLApplyIntConst_o_TSLApplyIntConst_o_GetProperty_o_ApplyOperation( iOwnHandle);

			return _default_value_;
		}

		#endregion

		[System.ComponentModel.Browsable( false )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.DefaultValue( (string)null )]
		public override Vcl.VclBinaryData InternalData
		{
			get
			{
				return base.InternalData;
			}
			set
			{
				__VCL_SetBinaryDataProperty( value );
			}
		}

		/// <summary>
		/// Puts ApplyOperation first, then the base entries shifted by one, so a three-entry base
		/// array gives four entries; if the base returns null and the operation is Add, null is
		/// returned.
		/// </summary>
		public override int[] GetEnumsData()
		{
			int[] oBaseData = base.GetEnumsData();
			int iSize = (oBaseData != null) ? ( oBaseData.Length + 1 ) : 1;
			
			int[] oData = new int[ iSize ];
			bool bAllZeros = true;
			oData[ 0 ] = (int)ApplyOperation;
			if( (int)ApplyOperation != (int)(IntApplyOperation.Add))
				bAllZeros = false;

			if( oBaseData == null )
			{
				if( bAllZeros )
					return null;
			}
			else
				for( int i = 0;  i < oBaseData.Length; ++i )
					oData[ i + 1 ] = oBaseData[ i ];
		return oData;	
		}
		
		/// <summary>
		/// Mirrors GetEnumsData: consumes enums[start_index] for ApplyOperation and hands
		/// start_index + 1 to the base; an index past the end stops here without calling the base.
		/// </summary>
		public override void SetEnumsData( int[] enums, int start_index )
		{
			if( start_index >= enums.Length )
				return;
			
			ApplyOperation = (IntApplyOperation)enums[ start_index ];
			
			base.SetEnumsData( enums, start_index + 1 );
		}

		/// <summary>
		/// Discards pending values without applying them, then lets the base clear its own.
		/// </summary>
		public override void VCL_DestroyIntStorage()
		{
			__VCL_TMP_Storage__ = null;
			base.VCL_DestroyIntStorage();
		}

		/// <summary>
		/// Skipped while m_InUpdate is nonzero; otherwise the native instance is opened, and a true
		/// FromAddRange keeps the storage instead of discarding it.
		/// </summary>
		public override void MakeVCLInstance( bool FromAddRange )
		{
			if ( m_InUpdate == 0 )
			{
				_VCL_InitializeDefaults( false, false );
				if( !FromAddRange )
					VCL_DestroyIntStorage();
			}
		}

		public ApplyIntConst() :
			base( null, null, true )
		{
			_VCL_InitializeDefaults( false, false );
		}

		public ApplyIntConst( System.ComponentModel.IComponent root ) :
			base( null, root, false )
		{
			// m_InUpdate is raised around initialization so the third OpenVcl argument is false
			// unless m_FromDesignMode is set.
			++m_InUpdate;
			_VCL_InitializeDefaults( ( root != null ), false );
			--m_InUpdate;
		}

		public ApplyIntConst( System.ComponentModel.IContainer container ) :
			base( container, null, false )
		{
			++m_InUpdate;
			_VCL_InitializeDefaults( ( container != null ), false );
			--m_InUpdate;
		}

		public ApplyIntConst( bool FormInitSection ) :
			base( null, null, false )
		{
			_VCL_InitializeDefaults( FormInitSection, false );
		}

		public ApplyIntConst( System.ComponentModel.IComponent root, bool FormInitSection ) :
			base( null, root, false )
		{
			// Raises m_InLayerUpdate, leaving m_InUpdate, and so the third OpenVcl argument,
			// unchanged.
			++m_InLayerUpdate;
			_VCL_InitializeDefaults( ( root != null ), false );
			--m_InLayerUpdate;
		}

		/// <summary>
		/// Does not call _VCL_InitializeDefaults, so no native instance is opened here.
		/// </summary>
		protected ApplyIntConst( System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default ) :
			base( container, root, from_default )
		{
		}

		#region VCL implementation

		static private System.IntPtr _LoadVCLLibrary_()
		{
			return Ixvotix.SignalLab.Package.Get_Package();
		}

		/// <summary>
		/// Loads the package first, opens the native instance unless Opened is true, then calls the
		/// base with Opened true so it is told the instance is open.
		/// </summary>
		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{
			_LoadVCLLibrary_();

			if ( !Opened )
			{
				this.OpenVcl( "TSLApplyIntConst", FormInitSection, ((m_FromDesignMode) || ( m_InUpdate == 0 )), false );
			}

			base._VCL_InitializeDefaults( FormInitSection, true );
		}

		#endregion

	}
}
namespace Ixvotix.SignalLab.LocalImports
{
	/// <summary>
	/// P/Invoke getters and setters for Value and ApplyOperation, each taking the native instance
	/// handle; SetLastError keeps the native error code available to Marshal.GetLastWin32Error.
	/// </summary>
	internal class ApplyIntConst
	{
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError = true )]
		static public extern int SLApplyIntConst_o_TSLApplyIntConst_o_GetProperty_o_Value( System.IntPtr _Instance );
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError = true )]
		static public extern void SLApplyIntConst_o_TSLApplyIntConst_o_SetProperty_o_Value( System.IntPtr _Instance, int _Value );
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError = true )]
		static public extern IntApplyOperation SLApplyIntConst_o_TSLApplyIntConst_o_GetProperty_o_ApplyOperation( System.IntPtr _Instance );
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError = true )]
		static public extern void SLApplyIntConst_o_TSLApplyIntConst_o_SetProperty_o_ApplyOperation( System.IntPtr _Instance, IntApplyOperation _Value );
	}
}
