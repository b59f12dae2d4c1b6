/*
 * Wraps a native component, reached through an instance handle, that applies a complex constant
 * (RealValue, ImagValue) to each sample with the chosen ApplyOperation. While the private
 * temporary storage exists, each property setter writes into it and each getter reads assigned
 * slots from it first; otherwise they call the native getters and setters declared in
 * LocalImports. VCL_PopulateStorage copies the native values into that storage, and
 * VCL_PopulateFromStorage detaches it and pushes the assigned values back once a handle exists.
 * ApplyOperation is hidden from designer serialization and travels instead through GetEnumsData
 * and SetEnumsData.
 */
namespace Ixvotix.SignalLab
{
	[System.ComponentModel.Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
	[System.ComponentModel.Description("Applies a Complex constant to each sample.")]
	[System.Drawing.ToolboxBitmap(typeof(LPResFinder), "Ixvotix.SignalLab.ApplyComplexConst.bmp")]
	[System.ComponentModel.ToolboxItem(true)]
	[System.ComponentModel.TypeConverter(typeof(Vcl.VCLCopmonentConverter))]
	
	public class ApplyComplexConst : Ixvotix.BasicLab.CommonComplexFilter
	{
		static ApplyComplexConst()
		{
			// Maps the native class name to this type's full name; _VCL_InitializeDefaults passes
			// the same name to OpenVcl, so the two strings must stay equal.
			Vcl.TGlobalMap.RegisterVclName( "TSLApplyComplexConst", "Ixvotix.SignalLab.ApplyComplexConst" );
		}
		
		/// <summary>
		/// Calling this empty static method makes the runtime run the static constructor first, and
		/// with it the name registration.
		/// </summary>
		public static void ____ForceInit____() {}

		#region temp storage

		/// <summary>
		/// Holds property values while they are not sent to the native instance; each slot records
		/// whether it was assigned, so only values that were set are later pushed back.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage<double> RealValue;
			public Vcl.VclTmpStorage<double> ImagValue;
			public Vcl.VclTmpStorage<ComplexApplyOperation> ApplyOperation;

		}

		/// <summary>
		/// Null means properties go straight to the native instance; non-null means setters write
		/// here and getters read assigned slots from here first.
		/// </summary>
		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;

		public override bool Get_Has_Storage()
		{
			return( __VCL_TMP_Storage__ != null );
		}

		/// <summary>
		/// Creates storage only if none exists, so values already pending are kept; the current
		/// native values are read through the getters, which still reach native code because the
		/// field is null at that point.
		/// </summary>
		public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ TmpStorage = new __T_VCL_TMP_STORAGE__();
				// Without a handle the slots stay unassigned, so getters fall back to their
				// defaults until something is set.
				if( Get_Own_Handle() != System.IntPtr.Zero )
				{
					TmpStorage.RealValue.Set( RealValue );
					TmpStorage.ImagValue.Set( ImagValue );
					TmpStorage.ApplyOperation.Set( ApplyOperation );
				}

				__VCL_TMP_Storage__ = TmpStorage;
			}

			base.VCL_PopulateStorage( InvalidateHandle );
		}

		/// <summary>
		/// Acts only when both a handle and storage exist; otherwise the storage is left as it is
		/// and only the base step runs.
		/// </summary>
		public override void VCL_PopulateFromStorage()
		{
			System.IntPtr iOwnHandle = Get_Own_Handle();
			if( ( iOwnHandle != System.IntPtr.Zero )	&& ( __VCL_TMP_Storage__ != null ) )
			{
				__T_VCL_TMP_STORAGE__ TmpStorage = __VCL_TMP_Storage__;
				// The field is cleared before the assignments below so that the setters reach the
				// native instance; left set, each setter would write straight back into this same
				// storage.
				__VCL_TMP_Storage__ = null;

				// Unassigned slots are skipped, leaving the matching native value as it was.
				if( TmpStorage.RealValue.IsAssigned() )
					RealValue = TmpStorage.RealValue.Get();

				if( TmpStorage.ImagValue.IsAssigned() )
					ImagValue = TmpStorage.ImagValue.Get();

				if( TmpStorage.ApplyOperation.IsAssigned() )
					ApplyOperation = TmpStorage.ApplyOperation.Get();
			}

			base.VCL_PopulateFromStorage();
		}
		#endregion

		#region  ==================================================================================

		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Description("Real part of a complex constant to apply to each buffer.")]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor) )]
		[System.ComponentModel.DefaultValue( 0 )]
		public virtual double RealValue
		{
			get { return __VCL_Getter_RealValue(0); }
			// With no handle and no storage, storage is created; whenever storage exists, even
			// with a handle as after VCL_PopulateStorage, the value is parked there; only
			// otherwise is the native setter called.
			set
			{
				if(( this.Get_Own_Handle() == System.IntPtr.Zero )	&& ( __VCL_TMP_Storage__ == null ))
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.RealValue.Set( value );
					return;
				}

				Ixvotix.SignalLab.LocalImports.ApplyComplexConst.SLApplyComplexConst_o_TSLApplyComplexConst_o_SetProperty_o_RealValue( this.Get_Own_Handle(), value );
			}
		}
		/// <summary>
		/// Looks in three places in order: an assigned storage slot, then the native instance if a
		/// handle exists, then the given default, which the RealValue getter passes as 0.
		/// </summary>
		protected double __VCL_Getter_RealValue(double _default_value_)
		{
			if( ( __VCL_TMP_Storage__ != null ) && ( __VCL_TMP_Storage__.RealValue.IsAssigned() ) )
				return __VCL_TMP_Storage__.RealValue.Get();

			System.IntPtr iOwnHandle = Get_Own_Handle();
			if( iOwnHandle != System.IntPtr.Zero )
				return Ixvotix.SignalLab.LocalImports.ApplyComplexConst.SLApplyComplexConst_o_TSLApplyComplexConst_o_GetProperty_o_RealValue( iOwnHandle);

			return _default_value_;
		}

		#endregion

		#region  ==================================================================================

		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Description("Imaginary part of a complex constant to apply to each buffer.")]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor) )]
		[System.ComponentModel.DefaultValue( 0 )]
		public virtual double ImagValue
		{
			get { return __VCL_Getter_ImagValue(0); }
			set
			{
				if(( this.Get_Own_Handle() == System.IntPtr.Zero )	&& ( __VCL_TMP_Storage__ == null ))
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.ImagValue.Set( value );
					return;
				}

				Ixvotix.SignalLab.LocalImports.ApplyComplexConst.SLApplyComplexConst_o_TSLApplyComplexConst_o_SetProperty_o_ImagValue( this.Get_Own_Handle(), value );
			}
		}
		/// <summary>
		/// Same lookup order as for RealValue: assigned storage slot, native instance, then the
		/// default 0 from the getter.
		/// </summary>
		protected double __VCL_Getter_ImagValue(double _default_value_)
		{
			if( ( __VCL_TMP_Storage__ != null ) && ( __VCL_TMP_Storage__.ImagValue.IsAssigned() ) )
				return __VCL_TMP_Storage__.ImagValue.Get();

			System.IntPtr iOwnHandle = Get_Own_Handle();
			if( iOwnHandle != System.IntPtr.Zero )
				return Ixvotix.SignalLab.LocalImports.ApplyComplexConst.SLApplyComplexConst_o_TSLApplyComplexConst_o_GetProperty_o_ImagValue( iOwnHandle);

			return _default_value_;
		}

		#endregion

		#region  ==================================================================================

		/// <summary>
		/// Hidden keeps the designer from writing this property directly; its value is carried as
		/// the first entry of the array built by GetEnumsData.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		[System.ComponentModel.Description("Type of Apply operation to be performed.")]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor) )]
		[System.ComponentModel.DefaultValue( ComplexApplyOperation.Add )]
		public virtual ComplexApplyOperation ApplyOperation
		{
			get { return __VCL_Getter_ApplyOperation(ComplexApplyOperation.Add); }
			set
			{
				if(( this.Get_Own_Handle() == System.IntPtr.Zero )	&& ( __VCL_TMP_Storage__ == null ))
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.ApplyOperation.Set( value );
					return;
				}

				Ixvotix.SignalLab.LocalImports.ApplyComplexConst.SLApplyComplexConst_o_TSLApplyComplexConst_o_SetProperty_o_ApplyOperation( this.Get_Own_Handle(), value );
			}
		}
		/// <summary>
		/// Falls back to ComplexApplyOperation.Add, matching the DefaultValue attribute, when
		/// neither storage nor a handle supplies a value.
		/// </summary>
		protected ComplexApplyOperation __VCL_Getter_ApplyOperation(ComplexApplyOperation _default_value_)
		{
			if( ( __VCL_TMP_Storage__ != null ) && ( __VCL_TMP_Storage__.ApplyOperation.IsAssigned() ) )
				return __VCL_TMP_Storage__.ApplyOperation.Get();

			System.IntPtr iOwnHandle = Get_Own_Handle();
			if( iOwnHandle != System.IntPtr.Zero )
				return Ixvotix.SignalLab.LocalImports.ApplyComplexConst.SLApplyComplexConst_o_TSLApplyComplexConst_o_GetProperty_o_ApplyOperation( iOwnHandle);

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
				// The setter goes through __VCL_SetBinaryDataProperty rather than the base setter,
				// while the getter is the base one unchanged.
				__VCL_SetBinaryDataProperty( value );
			}
		}

		/// <summary>
		/// Builds the enum array with this class's ApplyOperation at index 0 followed by the base
		/// entries; for example, a two-entry base array gives a three-entry result with those
		/// entries at indexes 1 and 2.
		/// </summary>
		public override int[] GetEnumsData()
		{
			int[] oBaseData = base.GetEnumsData();
			int iSize = (oBaseData != null) ? ( oBaseData.Length + 1 ) : 1;
			
			int[] oData = new int[ iSize ];
			bool bAllZeros = true;
			oData[ 0 ] = (int)ApplyOperation;
			if( (int)ApplyOperation != (int)(ComplexApplyOperation.Add))
				bAllZeros = false;

			// When the base has no data and ApplyOperation is still Add, null is returned instead
			// of a one-entry array.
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
		/// Reads in the order GetEnumsData writes: the entry at start_index is this class's
		/// ApplyOperation, and the base continues from start_index + 1; an index past the end
		/// returns without touching this property or the base.
		/// </summary>
		public override void SetEnumsData( int[] enums, int start_index )
		{
			if( start_index >= enums.Length )
				return;
			
			ApplyOperation = (ComplexApplyOperation)enums[ start_index ];
			
			base.SetEnumsData( enums, start_index + 1 );
		}

		/// <summary>
		/// Drops values pending in this class's storage without applying them, then lets the base
		/// do the same for its own.
		/// </summary>
		public override void VCL_DestroyIntStorage()
		{
			__VCL_TMP_Storage__ = null;
			base.VCL_DestroyIntStorage();
		}

		/// <summary>
		/// Does nothing while m_InUpdate is nonzero; otherwise opens the native instance with
		/// defaults and, unless FromAddRange is true, discards the temporary storage.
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

		/// <summary>
		/// Passes from_default as true to the base and opens the native instance at once.
		/// </summary>
		public ApplyComplexConst() :
			base( null, null, true )
		{
			_VCL_InitializeDefaults( false, false );
		}

		public ApplyComplexConst( System.ComponentModel.IComponent root ) :
			base( null, root, false )
		{
			// Raising m_InUpdate around initialization makes the third OpenVcl argument false
			// unless m_FromDesignMode is set.
			++m_InUpdate;
			_VCL_InitializeDefaults( ( root != null ), false );
			--m_InUpdate;
		}

		public ApplyComplexConst( System.ComponentModel.IContainer container ) :
			base( container, null, false )
		{
			++m_InUpdate;
			_VCL_InitializeDefaults( ( container != null ), false );
			--m_InUpdate;
		}

		public ApplyComplexConst( bool FormInitSection ) :
			base( null, null, false )
		{
			_VCL_InitializeDefaults( FormInitSection, false );
		}

		public ApplyComplexConst( System.ComponentModel.IComponent root, bool FormInitSection ) :
			base( null, root, false )
		{
			// Raises m_InLayerUpdate, not m_InUpdate, during initialization, so m_InUpdate is
			// unchanged when OpenVcl reads it.
			++m_InLayerUpdate;
			_VCL_InitializeDefaults( ( root != null ), false );
			--m_InLayerUpdate;
		}

		/// <summary>
		/// Does not call _VCL_InitializeDefaults, so no native instance is opened here.
		/// </summary>
		protected ApplyComplexConst( System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default ) :
			base( container, root, from_default )
		{
		}

		#region VCL implementation

		/// <summary>
		/// _VCL_InitializeDefaults ignores the returned package handle and calls this only for its
		/// effect before OpenVcl.
		/// </summary>
		static private System.IntPtr _LoadVCLLibrary_()
		{
			return Ixvotix.SignalLab.Package.Get_Package();
		}

		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{
			_LoadVCLLibrary_();

			if ( !Opened )
			{
				// The third argument is true in design mode or when m_InUpdate is zero; the root
				// and container constructors raise m_InUpdate so it is false for them outside
				// design mode.
				this.OpenVcl( "TSLApplyComplexConst", FormInitSection, ((m_FromDesignMode) || ( m_InUpdate == 0 )), false );
			}

			// Opened is passed as true so the base step is told this instance is already open.
			base._VCL_InitializeDefaults( FormInitSection, true );
		}

		#endregion

	}
}
namespace Ixvotix.SignalLab.LocalImports
{
	/// <summary>
	/// P/Invoke entry points into the native package, one getter and one setter per property, each
	/// taking the instance handle; SetLastError keeps the native error code available to
	/// Marshal.GetLastWin32Error.
	/// </summary>
	internal class ApplyComplexConst
	{
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError = true )]
		static public extern double SLApplyComplexConst_o_TSLApplyComplexConst_o_GetProperty_o_RealValue( System.IntPtr _Instance );
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError = true )]
		static public extern void SLApplyComplexConst_o_TSLApplyComplexConst_o_SetProperty_o_RealValue( System.IntPtr _Instance, double _Value );
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError = true )]
		static public extern double SLApplyComplexConst_o_TSLApplyComplexConst_o_GetProperty_o_ImagValue( System.IntPtr _Instance );
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError = true )]
		static public extern void SLApplyComplexConst_o_TSLApplyComplexConst_o_SetProperty_o_ImagValue( System.IntPtr _Instance, double _Value );
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError = true )]
		static public extern ComplexApplyOperation SLApplyComplexConst_o_TSLApplyComplexConst_o_GetProperty_o_ApplyOperation( System.IntPtr _Instance );
		[System.Runtime.InteropServices.DllImport( "VSSignalLabPkg260.bpl", SetLastError = true )]
		static public extern void SLApplyComplexConst_o_TSLApplyComplexConst_o_SetProperty_o_ApplyOperation( System.IntPtr _Instance, ComplexApplyOperation _Value );
	}
}
