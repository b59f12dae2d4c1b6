/*
 * Wraps a native component that applies a real constant to each sample, and exposes its Value and
 * ApplyOperation settings as designer-visible properties. While no native handle exists, property
 * writes go into a private temporary storage object. Reads take from that storage first, then from
 * the native getter, then from a fixed default. VCL_PopulateStorage copies live native values into
 * that storage, and VCL_PopulateFromStorage replays them onto a handle. Construction opens the
 * native class by its registered name and then lets the base class finish initializing.
 * ApplyOperation also travels in the int array that GetEnumsData builds and SetEnumsData reads
 * back in the same order.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
#pragma warning disable 109

namespace Ixvotix.SignalLab
{
    [ToolboxItem(true)]
    [Description( "Applies a Real constant to each sample." )]
	[Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
	[ToolboxBitmap(typeof(LPResFinder), "Ixvotix.SignalLab.ApplyRealConst.bmp")]    [TypeConverter(typeof(Vcl.VCLCopmonentConverter))]public class ApplyRealConst : Ixvotix.BasicLab.CommonRealFilter
	{
		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

		/// <summary>
		/// Maps the native class name to this .NET type name once, before the type is first used.
		/// </summary>
		static ApplyRealConst()
		{
			Vcl.TGlobalMap.RegisterVclName("TSLApplyRealConst", "Ixvotix.SignalLab.ApplyRealConst");
		}

		/// <summary>
		/// The body is empty on purpose: calling it makes the runtime run the static constructor,
		/// which registers the name mapping.
		/// </summary>
		public static void ____ForceInit____()
		{
		}

		public override bool Get_Has_Storage()
		{
			// True while values are held in temporary storage instead of in the native object.
			return __VCL_TMP_Storage__ != null;
		}

		/// <summary>
		/// A new storage is filled from the live native values only when a handle exists. Without a
		/// handle it starts empty, and an existing storage is kept unchanged. The base class then
		/// does its own capture.
		/// </summary>
		public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ _local_storage;
				_local_storage = new __T_VCL_TMP_STORAGE__();
				if( this.Get_Own_Handle() != System.IntPtr.Zero )
				{
					_local_storage . Value . Set( this.Value );
					_local_storage . ApplyOperation . Set( this.ApplyOperation );
				}
				__VCL_TMP_Storage__ = _local_storage;
			}
			base.VCL_PopulateStorage( InvalidateHandle );
		}

		public override void VCL_PopulateFromStorage()
		{
			System.IntPtr Handle;
			Handle = this.Get_Own_Handle();
			// Replays stored values only when there is both a handle to write to and a storage to
			// read from; if either is missing, it just calls the base.
			if(( Handle != System.IntPtr.Zero )
				&& ( __VCL_TMP_Storage__ != null ))
			{
				__T_VCL_TMP_STORAGE__ _local_storage;
				_local_storage = __VCL_TMP_Storage__;
				// The field must be cleared before the setters run, because every setter writes
				// into storage while storage is non-null. If it stayed in place, the values would
				// go straight back into storage and never reach the native object.
				__VCL_TMP_Storage__ = null;
				// Only values that were explicitly set are written, so unset ones keep whatever
				// the native object already holds.
				if( _local_storage . Value . IsAssigned() )
				{
					this.Value = _local_storage . Value . Get();
				}

				if( _local_storage . ApplyOperation . IsAssigned() )
				{
					this.ApplyOperation = _local_storage . ApplyOperation . Get();
				}

			}
			base.VCL_PopulateFromStorage();
		}

		/// <summary>
		/// The DefaultValue of 0 equals the fallback the getter passes, so an unconnected component
		/// with nothing stored reads as its default.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor) )]
		[Description( "Real(double) constant to apply to each buffer." )]
		[DefaultValue( 0 )]
		[Browsable( true )]
		public virtual double Value
		{
			get
			{
				return __VCL_Getter_Value( 0 );
			}
			// With no handle and no storage, the setter creates storage first. A non-null storage
			// takes the write even after a handle exists, so the native setter is used only once
			// storage has been cleared.
			set
			{
				if(( this.Get_Own_Handle() == System.IntPtr.Zero )
					&& ( __VCL_TMP_Storage__ == null ))
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}
				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__ . Value . Set( value );
				}
				else
				{
					LocalImports.ApplyRealConst.SLApplyRealConst_o_TSLApplyRealConst_o_SetProperty_o_Value(this.Get_Own_Handle(), value);
				}
			}
		}

		/// <summary>
		/// Lookup order is an assigned stored value, then the native getter when a handle exists,
		/// then the caller's default. For example, with no handle and nothing stored, Value reads
		/// as 0.
		/// </summary>
		protected double __VCL_Getter_Value( double _default_value_ )
		{
			if(( __VCL_TMP_Storage__ != null )
				&& ( __VCL_TMP_Storage__ . Value . IsAssigned() ))
			{
				return __VCL_TMP_Storage__ . Value . Get();
			}

			if( this.Get_Own_Handle() != System.IntPtr.Zero )
			{
				return LocalImports.ApplyRealConst.SLApplyRealConst_o_TSLApplyRealConst_o_GetProperty_o_Value(this.Get_Own_Handle());
			}
			else
			{
				return _default_value_;
			}
		}

		/// <summary>
		/// Hidden from designer code serialization, unlike Value. This setting is also carried by
		/// GetEnumsData and SetEnumsData, and Add is both the designer default and the getter
		/// fallback.
		/// </summary>
		[Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor) )]
		[DefaultValue( RealApplyOperation.Add )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( true )]
		[Description( "Type of Apply operation to be performed." )]
		public virtual RealApplyOperation ApplyOperation
		{
			get
			{
				return __VCL_Getter_ApplyOperation( RealApplyOperation.Add );
			}
			set
			{
				if(( this.Get_Own_Handle() == System.IntPtr.Zero )
					&& ( __VCL_TMP_Storage__ == null ))
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}
				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__ . ApplyOperation . Set( value );
				}
				else
				{
					LocalImports.ApplyRealConst.SLApplyRealConst_o_TSLApplyRealConst_o_SetProperty_o_ApplyOperation(this.Get_Own_Handle(), value);
				}
			}
		}

		/// <summary>
		/// Uses the same lookup order as the Value getter.
		/// </summary>
		protected RealApplyOperation __VCL_Getter_ApplyOperation( RealApplyOperation _default_value_ )
		{
			if(( __VCL_TMP_Storage__ != null )
				&& ( __VCL_TMP_Storage__ . ApplyOperation . IsAssigned() ))
			{
				return __VCL_TMP_Storage__ . ApplyOperation . Get();
			}

			if( this.Get_Own_Handle() != System.IntPtr.Zero )
			{
				return LocalImports.ApplyRealConst.SLApplyRealConst_o_TSLApplyRealConst_o_GetProperty_o_ApplyOperation(this.Get_Own_Handle());
			}
			else
			{
				return _default_value_;
			}
		}

		/// <summary>
		/// Reads come from the base class, but writes go through __VCL_SetBinaryDataProperty
		/// instead of the base setter.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(null)]
		[Browsable( false )]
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
		/// Puts this class's enum value first and the base class's values after it. Example: if the
		/// base returns [2, 3] and ApplyOperation casts to 1, the result is [1, 2, 3]. If the base
		/// returns null, a value of 0 gives null and any other value gives a one-element array.
		/// </summary>
		public override int[] GetEnumsData()
		{
			int[] base_enums = base.GetEnumsData();
			int total_size = 1;
			if( base_enums != null )
			{
				total_size += base_enums.Length;
			}
			int[] res = new int[total_size];
			bool def = true;
			res[0] = (int)(ApplyOperation);
			if( (int)ApplyOperation != 0 )
			{
				def = false;
			}
			if( base_enums == null )
			{
				if( def )
				{
					return null;
				}
			}
			else
			{
				for( int i = 0; i < base_enums.Length; i ++ )
				{
					res[i + 1] = base_enums[i];
				}
			}
			return res;
		}
		/// <summary>
		/// Reads the array in the order GetEnumsData wrote it: the entry at start_index goes to
		/// ApplyOperation, and the base continues from the next index. With [1, 2, 3] and start 0,
		/// the base starts at index 1. If start_index is past the end, nothing changes, including
		/// in the base.
		/// </summary>
		public override void SetEnumsData(int[] enums, int start_index)
		{
			if( start_index >= enums.Length )
			{
				return;
			}
			ApplyOperation = (RealApplyOperation)(enums[start_index]);
			base.SetEnumsData(enums, start_index + 1);
		}

		/// <summary>
		/// Each field keeps a value plus whether it was assigned, so the code can tell an explicit
		/// setting from one that was never touched.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__ {
			public Vcl.VclTmpStorage<double> Value;
			public Vcl.VclTmpStorage<RealApplyOperation> ApplyOperation;
		}
		/// <summary>
		/// Drops the stored values without applying them, then lets the base clear its own storage.
		/// </summary>
		public override void VCL_DestroyIntStorage()
		{
			__VCL_TMP_Storage__ = null;
			base.VCL_DestroyIntStorage();
		}

		/// <summary>
		/// Does nothing while an update is in progress. Otherwise it opens the native instance and,
		/// unless FromAddRange is true, then discards the temporary storage.
		/// </summary>
		public override void MakeVCLInstance(bool FromAddRange)
		{
			if( m_InUpdate == 0 ) {
				_VCL_InitializeDefaults( false, false);
				if( ! FromAddRange ) {
					VCL_DestroyIntStorage();
				}
			}
		}

		/// <summary>
		/// This is the only public constructor that passes true for from_default to the base.
		/// </summary>
		public ApplyRealConst()
			: 
			base( null, null, true /* From Default */ )
		{
			_VCL_InitializeDefaults( false, false );
		}
		public ApplyRealConst( System.ComponentModel.IComponent root )
		: 
			base( null, root, /* From Default */ false)
		{
			// While m_InUpdate is raised, the open flag passed to OpenVcl depends on
			// m_FromDesignMode alone. The counter is restored afterwards.
			m_InUpdate ++;
			_VCL_InitializeDefaults( root != null, false );
			m_InUpdate --;
		}
		public ApplyRealConst( System.ComponentModel.IContainer container )
			: 
			base( container, null, /* From Default */ false)
		{
			m_InUpdate ++;
			_VCL_InitializeDefaults( container != null, false );
			m_InUpdate --;
		}

		public ApplyRealConst( bool FormInitSection )
			: 
			base( null, null, false )
		{
			_VCL_InitializeDefaults( FormInitSection, false );
		}
		public ApplyRealConst( System.ComponentModel.IComponent root, bool FormInitSection )
			: 
			base( null, root, false )
		{
			// Raises m_InLayerUpdate instead of m_InUpdate, and passes root != null to
			// initialization instead of the FormInitSection argument.
			m_InLayerUpdate ++;
			_VCL_InitializeDefaults( root != null, false );
			m_InLayerUpdate --;
		}
		/// <summary>
		/// Runs no initialization of its own, unlike the public constructors.
		/// </summary>
		protected ApplyRealConst( System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default )
			: 
			base( container, root, from_default )
		{
		}

		/// <summary>
		/// _VCL_InitializeDefaults ignores the pointer this returns.
		/// </summary>
		private static IntPtr _LoadVCLLibrary_()
		{
			return Package.Get_Package();

		}
 
		/// <summary>
		/// Opens the native class under its registered name unless Opened is already true. It then
		/// calls the base with Opened set to true, so the base skips its own open step the same
		/// way.
		/// </summary>
		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{
			// Loading Component Library
			_LoadVCLLibrary_();
			if( ! Opened )
				OpenVcl( "TSLApplyRealConst", FormInitSection, ( m_FromDesignMode || ( m_InUpdate == 0 ) ), false );
			base._VCL_InitializeDefaults( FormInitSection, true );
		}
	}
}
namespace Ixvotix.SignalLab.LocalImports {
	/// <summary>
	/// Native package entry points; each getter and setter takes the component's native handle as
	/// its first argument.
	/// </summary>
	class  ApplyRealConst
	{
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]			public static extern double SLApplyRealConst_o_TSLApplyRealConst_o_GetProperty_o_Value(System.IntPtr _Instance);
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]			public static extern void SLApplyRealConst_o_TSLApplyRealConst_o_SetProperty_o_Value(System.IntPtr _Instance, double _Value);

		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]			public static extern RealApplyOperation SLApplyRealConst_o_TSLApplyRealConst_o_GetProperty_o_ApplyOperation(System.IntPtr _Instance);
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]			public static extern void SLApplyRealConst_o_TSLApplyRealConst_o_SetProperty_o_ApplyOperation(System.IntPtr _Instance, RealApplyOperation _Value);

	}
}
