/*
 * Holds the SynchronizeType setting of an analysis component in one of two places: a managed
 * pending store, or the native instance reached through Get_Own_Handle. While there is no handle,
 * writes go to __VCL_TMP_Storage__. VCL_PopulateFromStorage later moves a stored value to the
 * native side and drops the store, and VCL_PopulateStorage copies the native value back into a
 * store. Every read checks the pending value first, then the native one, then the given default.
 * GetEnumsData and SetEnumsData flatten enum properties into an int array, with this class's entry
 * first and its ancestors' entries after it.
 */
using System;
using System.Windows.Forms;
using Vcl;
using System.ComponentModel;
using System.Drawing.Design;
using OpenWire;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;

namespace Ixvotix.SignalLab
{
	[ToolboxItem( false )]
	[Description( "Base abstract class for analysis components." )]
	public class BasicAnalysis : Vcl.VclComponent
	{
		/// <summary>
		/// When this is non-null, property writes are kept here and do not reach the native
		/// instance; both the getter and the setter check it before they look at the handle.
		/// </summary>
		private Ixvotix.SignalLab.BasicAnalysis.__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

		/// <summary>
		/// Maps the native class name to this .NET type name, once per process.
		/// </summary>
		static BasicAnalysis()
		{
			TGlobalMap.RegisterVclName( "TSLBasicAnalysis", "Ixvotix.SignalLab.BasicAnalysis" );
		}

		/// <summary>
		/// The type declares a static constructor, so calling this empty method runs that
		/// constructor first and performs the name registration without creating an instance.
		/// </summary>
		public static void ____ForceInit____()
		{
		}

		public override bool Get_Has_Storage()
		{
			return( __VCL_TMP_Storage__ != null );
		}

		public override void VCL_PopulateStorage(bool InvalidateHandle)
		{
			if( __VCL_TMP_Storage__ == null )
			{
				__VCL_TMP_Storage__ = new Ixvotix.SignalLab.BasicAnalysis.__T_VCL_TMP_STORAGE__();
				// With a live handle, the getter finds the new store unassigned and reads the
				// native value, so the store starts out holding the current native setting.
				if( Get_Own_Handle() != IntPtr.Zero )
				{
					__VCL_TMP_Storage__.SynchronizeType.Set( SynchronizeType );
				}
			}
			base.VCL_PopulateStorage( InvalidateHandle );
		}

		public override void VCL_PopulateFromStorage()
		{
			IntPtr VCLHandle = Get_Own_Handle();
			// Without a handle the store is kept, so its values wait for a later call;
			// base.VCL_PopulateFromStorage still runs.
			if( VCLHandle != IntPtr.Zero )
			if( __VCL_TMP_Storage__ != null )
			{
				Ixvotix.SignalLab.BasicAnalysis.__T_VCL_TMP_STORAGE__ VCLStorage = __VCL_TMP_Storage__;
				// The store is cleared before the assignment so the setter finds no store and
				// forwards the value to the native instance; if the store were still set, the
				// value would only be written back into it.
				__VCL_TMP_Storage__ = null;
				if( VCLStorage.SynchronizeType.IsAssigned() )
					SynchronizeType = VCLStorage.SynchronizeType.Get();
			}
			base.VCL_PopulateFromStorage();
		}
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor) )]
		[DefaultValue( Ixvotix.BasicLab.SynchronizeType.Threads )]
		[Browsable(true)]
		[Description( "Type of thread buffer synchronization." )]
		public virtual Ixvotix.BasicLab.SynchronizeType SynchronizeType
		{
			get
			{
				// The cast value is the fallback when neither the store nor a handle supplies one,
				// and it is the same value GetEnumsData treats as default.
				return __VCL_Getter_SynchronizeType( (Ixvotix.BasicLab.SynchronizeType) 1 );
			}
			set
			{
				IntPtr Handle = Get_Own_Handle();
				// With no native instance, a store is created on demand so that writes made before
				// the handle exists are kept.
				if( Handle == IntPtr.Zero )
				{
					if( __VCL_TMP_Storage__ == null )
						__VCL_TMP_Storage__ = new Ixvotix.SignalLab.BasicAnalysis.__T_VCL_TMP_STORAGE__();
				}

				// Once a store exists it takes the write even when a handle is present; the native
				// setter is reached only when no store exists, for example after
				// VCL_PopulateFromStorage has cleared it.
				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.SynchronizeType.Set( value );
					return;
				}
				LocalImports.BasicAnalysis.SLBasicAnalysis_o_TSLBasicAnalysis_o_SetProperty_o_SynchronizeType( Handle, value );
			}
		}

		protected Ixvotix.BasicLab.SynchronizeType __VCL_Getter_SynchronizeType( Ixvotix.BasicLab.SynchronizeType _default_value_ )
		{
			// IsAssigned separates a slot that was never written from one that holds a value, so
			// an unwritten store falls through to the native read.
			if( ( __VCL_TMP_Storage__ != null ) && ( __VCL_TMP_Storage__.SynchronizeType.IsAssigned() ) )
				return __VCL_TMP_Storage__.SynchronizeType.Get();

			if( Get_Own_Handle() != IntPtr.Zero )
				return LocalImports.BasicAnalysis.SLBasicAnalysis_o_TSLBasicAnalysis_o_GetProperty_o_SynchronizeType( Get_Own_Handle() );

			return _default_value_;
		}
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[DefaultValue( null )]
		[Browsable( false )]
		public override Vcl.VclBinaryData InternalData
		{
			get { return base.InternalData; }
			// Writes go through __VCL_SetBinaryDataProperty rather than being stored directly on
			// the base property.
			set { __VCL_SetBinaryDataProperty( value ); }
		} 

		public override int[] GetEnumsData()
		{
			int[] EnumsData = base.GetEnumsData();

			// Slot 0 holds this class's value and the ancestors' entries follow. For example, base
			// entries [4, 7] give Offset 3 and the result [SynchronizeType, 4, 7].
			int Offset = 1;
			if( EnumsData != null )
				Offset += EnumsData.Length;

			int[] RetValue = new int[ Offset ];

			bool AllDefault = true;

			RetValue[ 0 ] = (int) SynchronizeType;
			if( SynchronizeType != (Ixvotix.BasicLab.SynchronizeType) 1 )
				AllDefault = false;

			// null is returned only when the base has nothing and this value equals the default;
			// if the base returned entries, the array is returned even when every value is
			// default.
			if( EnumsData == null )
			{
				if( AllDefault )
					return null;
			}
			else
				for( int i = 0; i < EnumsData.Length; ++ i )
					RetValue[ i + 1 ] = EnumsData[ i ];

			return RetValue;
		}

		public override void SetEnumsData(int[] enums, int start_index)
		{
			// enums.Length is read before anything else, so enums must be non-null; a start_index
			// past the end leaves this value and every ancestor's value unchanged.
			if( start_index >= enums.Length )
				return;

			SynchronizeType = (Ixvotix.BasicLab.SynchronizeType) enums[ start_index ];

			// Hands the next slot to the base, in the same order GetEnumsData writes them.
			base.SetEnumsData( enums, start_index + 1 );
		}

		public override void VCL_DestroyIntStorage()
		{
			// Discards pending values without applying them to the native instance.
			__VCL_TMP_Storage__ = null;
			base.VCL_DestroyIntStorage();
		}

		public BasicAnalysis() : base( null, null, true )
		{
			base._VCL_InitializeDefaults(false, false);
		}

		public BasicAnalysis(IComponent root) : base( null, root, false )
		{
			// m_InUpdate stays raised while defaults are initialised here, and derived classes
			// read it to decide how the native instance is opened.
			m_InUpdate++;
			base._VCL_InitializeDefaults((root != null), false);
			m_InUpdate--;
		}

		public BasicAnalysis(IContainer container) : base( container, null, false )
		{
			m_InUpdate++;
			base._VCL_InitializeDefaults((container != null), false);
			m_InUpdate--;
		}

		public BasicAnalysis(bool FormInitSection) : base( null, null, false )
		{
			base._VCL_InitializeDefaults(FormInitSection, false);
		}

		public BasicAnalysis(IComponent root, bool FormInitSection) : base( null, root, false )
		{
			// This overload raises m_InLayerUpdate rather than m_InUpdate, and it passes root !=
			// null, not FormInitSection, as the form-init flag.
			m_InLayerUpdate++;
			base._VCL_InitializeDefaults((root != null), false);
			m_InLayerUpdate--;
		}

		protected BasicAnalysis( IContainer container, IComponent root, bool from_default ) : base( container, root, from_default )
		{
		}

		private class __T_VCL_TMP_STORAGE__
		{
			/// <summary>
			/// One slot per buffered property.
			/// </summary>
			public Vcl.VclTmpStorage<Ixvotix.BasicLab.SynchronizeType> SynchronizeType;
		}
	}

	namespace LocalImports 
	{
		internal class BasicAnalysis
		{
			[DllImport( "VSSignalLabPkg260.bpl", EntryPoint = "SLBasicAnalysis_o_TSLBasicAnalysis_o_GetProperty_o_SynchronizeType", SetLastError = true )]

			public static extern Ixvotix.BasicLab.SynchronizeType SLBasicAnalysis_o_TSLBasicAnalysis_o_GetProperty_o_SynchronizeType( IntPtr _Instance );


			[DllImport( "VSSignalLabPkg260.bpl", EntryPoint = "SLBasicAnalysis_o_TSLBasicAnalysis_o_SetProperty_o_SynchronizeType", SetLastError = true )]

			public static extern void SLBasicAnalysis_o_TSLBasicAnalysis_o_SetProperty_o_SynchronizeType( IntPtr _Instance, Ixvotix.BasicLab.SynchronizeType _Value );

		}
	}
}
