/*
 * Holds the window type, number of cosine-sum terms and FFT order for the Fourier components,
 * keeping them either on a native object or in a temporary store. Each setter writes to the store
 * when one exists, or creates the store when there is no native handle yet; otherwise it calls the
 * native setter. Each getter prefers an assigned stored value, then the native value, then the
 * declared default. VCL_PopulateStorage copies native values into the store, and
 * VCL_PopulateFromStorage writes them back once a handle exists and drops the store. GetEnumsData
 * and SetEnumsData place WindowType in front of the base class's enum values.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;

using Vcl;

namespace Ixvotix.SignalLab
{
	[Description( "Base abstract class for FFT components." 
	)]
    ///<summary>
    /// Base abstract class for FFT components.
    /// </summary>
	[ToolboxItem(false)]
	public partial class FourierBase : FourierBaseComponent
	{
		/// <summary>
		/// Hidden from designer code serialization; its value is also included by GetEnumsData.
		/// </summary>
		[Description( "Windowing function to be applied on the signal prior performing FFT." 
		)]
        ///<summary>
        /// Windowing function to be applied on the signal prior performing FFT.
        /// </summary>
        [Browsable(true)]
        [Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof( UITypeEditor ) )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [DefaultValue( Ixvotix.BasicLab.ExtendedWindowType.wtRectangular )]
		public virtual Ixvotix.BasicLab.ExtendedWindowType WindowType
		{ 
			// While the store exists, writes go to it even if a native handle is open. Only with
			// no store and a valid handle does the value reach the native object.
			set
			{
				if( ( Get_Own_Handle() == System.IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.WindowType.Set( value );
				}
				else
				{
					Ixvotix.SignalLab.LocalImports.FourierBase.SLFourier_o_TSLFourierBase_o_SetProperty_o_WindowType( Get_Own_Handle(), value );
				}
			}
			get
			{
				// Falls back to wtRectangular, matching the DefaultValue attribute.
				return __VCL_Getter_WindowType( Ixvotix.BasicLab.ExtendedWindowType.wtRectangular );
			}
		}

		/// <summary>
		/// Example: with no store and no handle this returns the passed default. Once a store
		/// exists but WindowType was never set in it, IsAssigned is false, so the native value is
		/// read if a handle exists.
		/// </summary>
		protected Ixvotix.BasicLab.ExtendedWindowType __VCL_Getter_WindowType( Ixvotix.BasicLab.ExtendedWindowType _default_value_ )
		{
			if( __VCL_TMP_Storage__ != null )
			{
				if( __VCL_TMP_Storage__.WindowType.IsAssigned() )
					return __VCL_TMP_Storage__.WindowType.Get();
			}

			if( Get_Own_Handle() != System.IntPtr.Zero )
				return Ixvotix.SignalLab.LocalImports.FourierBase.SLFourier_o_TSLFourierBase_o_GetProperty_o_WindowType( Get_Own_Handle() );

			return _default_value_;
		} // WindowType

		[Description( "Specifies the number of Cosine sum window function terms." 
		)]
        ///<summary>
        /// Specifies the number of Cosine sum window function terms.
        /// </summary>
        [Browsable(true)]
        [Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof( UITypeEditor ) )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        [DefaultValue( 4 )]
		public virtual UInt32 NumberTerms
		{ 
			set
			{
				// Same store-or-native rule as WindowType.
				if( ( Get_Own_Handle() == System.IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.NumberTerms.Set( value );
				}
				else
				{
					Ixvotix.SignalLab.LocalImports.FourierBase.SLFourier_o_TSLFourierBase_o_SetProperty_o_NumberTerms( Get_Own_Handle(), value );
				}
			}
			get
			{
				// 4 is both the declared DefaultValue and the result when neither the store nor a
				// handle supplies a value.
				return __VCL_Getter_NumberTerms( (uint)4 );
			}
		}

		protected uint __VCL_Getter_NumberTerms( uint _default_value_ )
		{
			if( __VCL_TMP_Storage__ != null )
			{
				if( __VCL_TMP_Storage__.NumberTerms.IsAssigned() )
					return __VCL_TMP_Storage__.NumberTerms.Get();
			}

			if( Get_Own_Handle() != System.IntPtr.Zero )
				return Ixvotix.SignalLab.LocalImports.FourierBase.SLFourier_o_TSLFourierBase_o_GetProperty_o_NumberTerms( Get_Own_Handle() );

			return _default_value_;
		} // NumberTerms

		[Description( "The order of the FFT." 
		)]
        ///<summary>
        /// The order of the FFT.
        /// </summary>
        [Browsable(true)]
        [Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof( UITypeEditor ) )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        [DefaultValue( 10 )]
		public virtual Int32 Order
		{ 
			set
			{
				if( ( Get_Own_Handle() == System.IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.Order.Set( value );
				}
				else
				{
					Ixvotix.SignalLab.LocalImports.FourierBase.SLFourier_o_TSLFourierBase_o_SetProperty_o_Order( Get_Own_Handle(), value );
				}
			}
			get
			{
				// 10 is returned when neither the store nor a native handle supplies a value,
				// matching DefaultValue.
				return __VCL_Getter_Order( 10 );
			}
		}

		protected int __VCL_Getter_Order( int _default_value_ )
		{
			if( __VCL_TMP_Storage__ != null )
			{
				if( __VCL_TMP_Storage__.Order.IsAssigned() )
					return __VCL_TMP_Storage__.Order.Get();
			}

			if( Get_Own_Handle() != System.IntPtr.Zero )
				return Ixvotix.SignalLab.LocalImports.FourierBase.SLFourier_o_TSLFourierBase_o_GetProperty_o_Order( Get_Own_Handle() );

			return _default_value_;
		} // Order

		/// <summary>
		/// Each slot records whether it was assigned, so an unset slot is told apart from one set
		/// to zero or wtRectangular.
		/// </summary>
		class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage<Ixvotix.BasicLab.ExtendedWindowType> WindowType = new Vcl.VclTmpStorage<Ixvotix.BasicLab.ExtendedWindowType>();
			public Vcl.VclTmpStorage<UInt32> NumberTerms = new Vcl.VclTmpStorage<UInt32>();
			public Vcl.VclTmpStorage<Int32> Order = new Vcl.VclTmpStorage<Int32>();
		}

		/// <summary>
		/// Null means property access goes to the native object; non-null means values are held
		/// here until VCL_PopulateFromStorage applies them.
		/// </summary>
		__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;

		/// <summary>
		/// Reports whether values are currently held in the temporary store rather than on the
		/// native object.
		/// </summary>
		public override bool Get_Has_Storage()
		{
			return ( __VCL_TMP_Storage__ != null );
		}

		public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			// An existing store is kept as it is, so values already pending are not overwritten by
			// native ones.
			if( __VCL_TMP_Storage__ == null )
			{
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				if( Get_Own_Handle() != System.IntPtr.Zero )
				{
					// The new store's slots are still unassigned here, so these getters read the
					// native values, capturing the native state into the store.
					__VCL_TMP_Storage__.WindowType.Set( WindowType );
					__VCL_TMP_Storage__.NumberTerms.Set( NumberTerms );
					__VCL_TMP_Storage__.Order.Set( Order );
				}
			}

			base.VCL_PopulateStorage( InvalidateHandle );
		}

		public override void VCL_PopulateFromStorage()
		{
			System.IntPtr	Hndl = Get_Own_Handle();
			if( ( Hndl != System.IntPtr.Zero ) && ( __VCL_TMP_Storage__ != null ) )
			{
				__T_VCL_TMP_STORAGE__ Temp = __VCL_TMP_Storage__;
				// The store is detached before the setters run. Otherwise each setter would find
				// it non-null and write the value straight back into it instead of to the native
				// object.
				__VCL_TMP_Storage__ = null;

				// Only assigned slots are applied; the rest keep their native values.
				if( Temp.WindowType.IsAssigned() )
					WindowType = Temp.WindowType.Get();

				if( Temp.NumberTerms.IsAssigned() )
					NumberTerms = Temp.NumberTerms.Get();

				if( Temp.Order.IsAssigned() )
					Order = Temp.Order.Get();
			} 

			base.VCL_PopulateFromStorage();
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Browsable( false )]
		[DefaultValue( null )]
		public override VclBinaryData InternalData
		{
			get 
			{ 
				return base.InternalData; 
			}
			set 
			{ 
				__VCL_SetBinaryDataProperty( value );
			}
		} // InternalData

		public override Int32[] GetEnumsData()
		{
			// The layout is this class's WindowType at index 0 followed by the base values. For
			// example, base [2, 5] gives [(int)WindowType, 2, 5].
			Int32[] LBaseData = base.GetEnumsData();
			Int32 LSize = 1;
			if( LBaseData != null )
				LSize += LBaseData.Length;

			Int32[] LResult = new Int32[ LSize ];

			Boolean DefaultValue = true;
			LResult[ 0 ] = (int)WindowType;
			if( WindowType != Ixvotix.BasicLab.ExtendedWindowType.wtRectangular )
				DefaultValue = false;

			// With no base data and WindowType at wtRectangular, null is returned. A non-default
			// WindowType with no base data gives a one-element array.
			if( LBaseData == null )
			{
				if( DefaultValue )
					return null;
			}
			else
				for( int i = 0; i < LBaseData.Length; ++i )
					LResult[ i + 1 ] = LBaseData[ i ];

			return LResult;
		}

		public override void SetEnumsData( Int32[] enums, int start_index )
		{
			// Reads this class's slot at start_index and hands the next index to the base,
			// mirroring GetEnumsData's layout. An index at or past the end leaves every value
			// unchanged, and a null array throws on the Length check.
			if( start_index >= enums.Length )
				return;

			WindowType = (Ixvotix.BasicLab.ExtendedWindowType)enums[ start_index ];
			base.SetEnumsData( enums, start_index + 1 ); 
		}

		public override void VCL_DestroyIntStorage()
		{
			// Drops any pending stored values without applying them, so later reads go to the
			// native handle or the defaults.
			__VCL_TMP_Storage__ = null;
			base.VCL_DestroyIntStorage();
		}

		static FourierBase()
		{
            // Registers the native class name TSLFourierBase against this type's full name in the
            // Vcl global map.
            Vcl.TGlobalMap.RegisterVclName("TSLFourierBase", "Ixvotix.SignalLab.FourierBase");
		}
		
		/// <summary>
		/// Empty; calling it forces the static constructor and its registration to run.
		/// </summary>
		public static void ____ForceInit____()
		{
		}

		/// <summary>
		/// Passes from_default true to the base, unlike the other public constructors.
		/// </summary>
		public FourierBase() : base( null, null, true )
		{
			_VCL_InitializeDefaults( false, false );
		}

		public FourierBase( System.ComponentModel.IComponent root ) : base( null, root, false )
		{
			// m_InUpdate stays raised only for the duration of the initialization call.
			m_InUpdate += 1;
			_VCL_InitializeDefaults( root != null, false );
			m_InUpdate -= 1;
		}

		public FourierBase( System.ComponentModel.IContainer container ) : base( container, null, false )
		{
			m_InUpdate += 1;
			_VCL_InitializeDefaults( container != null, false );
			m_InUpdate -= 1;
		}

		public FourierBase( bool FormInitSection ) : base( null, null, false )
		{
			_VCL_InitializeDefaults( FormInitSection, false );
		}

		public FourierBase( System.ComponentModel.IComponent root, bool FormInitSection ) : base( null, root, false )
		{
			// This overload raises m_InLayerUpdate rather than m_InUpdate, and derives the flag
			// passed on from root rather than from FormInitSection.
			m_InLayerUpdate += 1;
			_VCL_InitializeDefaults( root != null, false );
			m_InLayerUpdate -= 1;
		}

		/// <summary>
		/// Performs no initialization of its own.
		/// </summary>
		protected FourierBase( System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default ) : base( container, root, from_default )
		{
		}

	} // FourierBase

}
