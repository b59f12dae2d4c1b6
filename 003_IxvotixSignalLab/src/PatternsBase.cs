/*
 * Provides the designer-editable pattern collection and its items. Each PatternItem keeps Sample,
 * Min and Max either in a temporary storage object or in the native item. Setters write to storage
 * whenever it exists or whenever there is no native handle, and otherwise call the native setter.
 * Getters prefer an assigned stored value, then the native value, then zero. VCL_PopulateStorage
 * snapshots native values into fresh storage, and VCL_PopulateFromStorage writes assigned values
 * back once a handle exists. Patterns builds items through its CreateInstance overloads and
 * forwards list operations to its base.
 */
using System;
using System.ComponentModel;

using Vcl;

namespace Ixvotix.SignalLab
{
	[Description("Pattern item class.")]
	[ToolboxItem(false)]
	public class PatternItem : VclCollectionItem
	{
		/// <summary>
		/// Non-null means values are buffered locally. Only VCL_PopulateFromStorage and
		/// VCL_DestroyIntStorage set it back to null.
		/// </summary>
		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

		static PatternItem()
		{
			TGlobalMap.RegisterVclName( "TSLPatternItem", "Ixvotix.SignalLab.PatternItem");
		}
		public static void ____ForceInit____() {}

		public override bool Get_Has_Storage() { return ( __VCL_TMP_Storage__ != null ); }
		/// <summary>
		/// Existing storage is kept as it is. New storage copies the current native values only
		/// when a handle exists, and otherwise leaves its slots unset.
		/// </summary>
		public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ AStorage = new __T_VCL_TMP_STORAGE__();
				if( Get_Own_Handle() != IntPtr.Zero )
				{
			        AStorage.Sample.Set( Sample );
			        AStorage.Min.Set( Min );
			        AStorage.Max.Set( Max );
				}
				__VCL_TMP_Storage__ = AStorage;
			}
			base.VCL_PopulateStorage( InvalidateHandle );
		}
		/// <summary>
		/// The field is cleared before the values are applied, so the setters find no storage and
		/// write straight to the native item; in the reverse order each assignment would land back
		/// in storage. While the handle is zero, storage is left untouched.
		/// </summary>
		public override void VCL_PopulateFromStorage()
		{
			IntPtr AHandle = Get_Own_Handle(); 
			if(( AHandle != IntPtr.Zero ) && ( __VCL_TMP_Storage__ != null ))
			{
				__T_VCL_TMP_STORAGE__ AStorage = __VCL_TMP_Storage__;
				__VCL_TMP_Storage__ = null;
				if( AStorage.Sample.IsAssigned() )
			        Sample = AStorage.Sample.Get();

				if( AStorage.Min.IsAssigned() )
			        Min = AStorage.Min.Get();

				if( AStorage.Max.IsAssigned() )
			        Max = AStorage.Max.Get();

			}
			base.VCL_PopulateFromStorage();
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[DefaultValue(0)]
		[Description("Specifies the sample position of the pattern item.")]
		[Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor))]
		public virtual double Sample
		{ 
			get { return __VCL_Getter_Sample( 0.0 ); }
			// For example, before a handle exists, Sample = 2.5 creates storage and records 2.5,
			// and reading it returns 2.5 from storage. After VCL_PopulateFromStorage sends the
			// value to native code, later writes go directly to the native setter.
			set
			{
		        if( ( Get_Own_Handle() == IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ))
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
				{
			        __VCL_TMP_Storage__.Sample.Set( value );
					return;
				}

				LocalImports.PatternItem.SLPatternDetector_o_TSLPatternItem_o_SetProperty_o_Sample( Get_Own_Handle(), value );
			}
		}

		/// <summary>
		/// The default argument is returned only when nothing is stored and there is no handle. The
		/// public getters pass 0.0, matching DefaultValue(0).
		/// </summary>
		protected double __VCL_Getter_Sample( double _default_value_)
		{
			if( ( __VCL_TMP_Storage__ != null ) && __VCL_TMP_Storage__.Sample.IsAssigned() )
				return __VCL_TMP_Storage__.Sample.Get();

			if( Get_Own_Handle() != IntPtr.Zero )
			 	return LocalImports.PatternItem.SLPatternDetector_o_TSLPatternItem_o_GetProperty_o_Sample( Get_Own_Handle());
			
			return _default_value_;
		}
		[Browsable(true)]
		[DefaultValue(0)]
		[Description("Specifies the minimal value of the pattern item.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor))]
		public virtual double Min
		{ 
			get { return __VCL_Getter_Min( 0.0 ); }
			// The same buffering rule as Sample applies. Once storage exists, it takes every write
			// even after a handle appears, until VCL_PopulateFromStorage clears it.
			set
			{
		        if( ( Get_Own_Handle() == IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ))
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
				{
			        __VCL_TMP_Storage__.Min.Set( value );
					return;
				}

				LocalImports.PatternItem.SLPatternDetector_o_TSLPatternItem_o_SetProperty_o_Min( Get_Own_Handle(), value );
			}
		}

		/// <summary>
		/// A stored Min shadows the native value until it is flushed, even when a handle exists.
		/// </summary>
		protected double __VCL_Getter_Min( double _default_value_)
		{
			if( ( __VCL_TMP_Storage__ != null ) && __VCL_TMP_Storage__.Min.IsAssigned() )
				return __VCL_TMP_Storage__.Min.Get();

			if( Get_Own_Handle() != IntPtr.Zero )
			 	return LocalImports.PatternItem.SLPatternDetector_o_TSLPatternItem_o_GetProperty_o_Min( Get_Own_Handle());
			
			return _default_value_;
		}
		[Browsable(true)]
		[DefaultValue(0)]
		[Description("Specifies the maximal value of the pattern item.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor))]
		public virtual double Max
		{ 
			get { return __VCL_Getter_Max( 0.0 ); }
			set
			{
		        if( ( Get_Own_Handle() == IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ))
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
				{
			        __VCL_TMP_Storage__.Max.Set( value );
					return;
				}

				LocalImports.PatternItem.SLPatternDetector_o_TSLPatternItem_o_SetProperty_o_Max( Get_Own_Handle(), value );
			}
		}

		/// <summary>
		/// The stored value wins over the native one, so a pending Max hides the native Max until
		/// it is flushed.
		/// </summary>
		protected double __VCL_Getter_Max( double _default_value_)
		{
			if( ( __VCL_TMP_Storage__ != null ) && __VCL_TMP_Storage__.Max.IsAssigned() )
				return __VCL_TMP_Storage__.Max.Get();

			if( Get_Own_Handle() != IntPtr.Zero )
			 	return LocalImports.PatternItem.SLPatternDetector_o_TSLPatternItem_o_GetProperty_o_Max( Get_Own_Handle());
			
			return _default_value_;
		}
		/// <summary>
		/// Drops buffered values without writing them to native code, so any setting not yet
		/// flushed is discarded.
		/// </summary>
		public override void VCL_DestroyIntStorage()
		{
			__VCL_TMP_Storage__ = null;
			base.VCL_DestroyIntStorage();
		}
		/// <summary>
		/// Buffering starts when the container reports storage. When copying, assigned stored
		/// values of the other item are used if it has storage; otherwise its live properties are
		/// read when it has a handle. The copies go through the setters and therefore follow the
		/// same buffering rule.
		/// </summary>
		void _VCL_InitMembers( IVclContainer container, PatternItem other)
		{
			if(( container != null ) && container.Get_Has_Storage() )
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
		
			if( other != null )
			{
				if( other.__VCL_TMP_Storage__ != null )
				{
			        if( other.__VCL_TMP_Storage__.Sample.IsAssigned() )
			            Sample = other.__VCL_TMP_Storage__.Sample.Get();
			
			        if( other.__VCL_TMP_Storage__.Min.IsAssigned() )
			            Min = other.__VCL_TMP_Storage__.Min.Get();
			
			        if( other.__VCL_TMP_Storage__.Max.IsAssigned() )
			            Max = other.__VCL_TMP_Storage__.Max.Get();
			
				}
				else if( other.Get_Has_Storage() || ( other.Get_Own_Handle() != IntPtr.Zero ))
				{
			        Sample = other.Sample;
			        Min = other.Min;
			        Max = other.Max;
				}
			}
		}
		/// <summary>
		/// Each slot records whether it was assigned, so unset fields are skipped on flush and copy
		/// instead of overwriting native values with zero.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{
			public VclTmpStorage<double> Sample = new VclTmpStorage<double>();
			public VclTmpStorage<double> Min = new VclTmpStorage<double>();
			public VclTmpStorage<double> Max = new VclTmpStorage<double>();
		}


		/// <summary>
		/// The parameterless item always buffers, because it has no handle or container to write
		/// through.
		/// </summary>
		public PatternItem()
		{
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			_VCL_InitMembers( null, null );
		}
		
		public PatternItem( IVclContainer container ) : base( container )
		{
			_VCL_InitMembers( container, null );
		}
		
		public PatternItem( IVclContainer container, String property_name ) : base( container, property_name )
		{
			_VCL_InitMembers( container, null );
		}
		
		public PatternItem( IVclContainer container, String property_name, PatternItem other ) : base( container, property_name, other)
		{
			_VCL_InitMembers( container, other );
		}
		
		public PatternItem( IVclContainer container, IntPtr handle ) : base( container, handle )
		{
			_VCL_InitMembers( container, null );
		}
		
		public PatternItem( IVclContainer container, IntPtr handle, PatternItem other ) : base( container, handle, other)
		{
			_VCL_InitMembers( container, other );
		}
		
		/// <summary>
		/// Wrapping a non-zero native handle with no container creates no storage, so reads and
		/// writes go straight to native code.
		/// </summary>
		public PatternItem( IntPtr handle ) : base( handle )
		{
			_VCL_InitMembers( null, null );
		}
	}

	/// <summary>
	/// Typed wrapper over the collection base. The CreateInstance overloads decide which
	/// PatternItem constructor, and therefore which storage behaviour, each new item gets.
	/// </summary>
	[Editor("Ixvotix.SignalLab.PatternsCollectionEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor))]
	public class Patterns : VclCollectionProperty< PatternItem >
	{
		static Patterns()
		{
			TGlobalMap.RegisterVclName( "TSLPatterns", "Ixvotix.SignalLab.Patterns");
		}
		public static void ____ForceInit____() {}

		/// <summary>
		/// Items made without a handle start fully buffered through the parameterless PatternItem
		/// constructor.
		/// </summary>
		protected override PatternItem CreateInstance()
		{
			return new PatternItem();
		}
		
		/// <summary>
		/// Items created for an existing native collection entry read and write through that handle
		/// directly.
		/// </summary>
		protected override PatternItem CreateInstance( IntPtr CollectionItem ) 
		{ 
			return new PatternItem( CollectionItem ); 
		}
		protected override PatternItem CreateInstance( IVclContainer container, String property_name, PatternItem other )
		{
			return new PatternItem( container, property_name, other ); 
		}
		
		protected override PatternItem CreateInstance( IVclContainer container, IntPtr handle, PatternItem other )
		{
			return new PatternItem( container, handle, other ); 
		}
		
		/// <summary>
		/// The indexer and the Add, Insert and Remove overloads only forward to the base class with
		/// PatternItem typing.
		/// </summary>
		public PatternItem this[int index] { get { return GetItem(index); } set { SetItem( index, value); } }
		
		/// <summary>
		/// Internal, so only this assembly can use the base's IntAdd through this typed wrapper.
		/// </summary>
		internal PatternItem IntAdd()
		{
			return base.IntAdd();
		}
		public void Insert( int index, PatternItem value)
		{
			base.Insert( index, value);
		}
		
		public override void Add( int count )
		{
			base.Add( count );
		}
		
		public PatternItem Add()
		{
			return base.Add();
		}
		
		public void Add( PatternItem value)
		{
			base.Add( value);
		}
		
		public void AddRange( PatternItem[] value) 
		{ 
			base.AddRange( value); 
		}

		public void Remove(PatternItem value)
		{
			base.Remove( value);
		}
		
		public void Remove( int index )
		{
			base.Remove( index );
		}
		
		public int IndexOf( PatternItem value )
		{
			return List.IndexOf( value);
		}


		public Patterns() {}
		public Patterns( IVclContainer container ) : base( container ) {}
		public Patterns( IVclContainer container, String property_name ) : base( container, property_name ) {}
		public Patterns( IVclContainer container, String property_name, Patterns other ) : base( container, property_name, other) {}
		public Patterns( IVclContainer container, IntPtr handle ) : base( container, handle ) {}
		public Patterns( IVclContainer container, IntPtr handle, Patterns other ) : base( container, handle, other) {}
		public Patterns( IntPtr handle ) : base( handle ) {}
	}

}
