/*
 * Wraps a native component that applies a window function to an input signal, and exposes
 * WindowType, NumberTerms and Alpha plus a WindowCalculated event. While no native handle exists,
 * property writes go into a private temporary storage. Reads fall back from that storage to the
 * native getter and then to a fixed default. VCL_PopulateStorage and VCL_PopulateFromStorage move
 * the settings between that storage and a live handle. Event handlers are kept in a
 * VclEventStorage whose dispatch object, created at the end of initialization, passes the combined
 * delegate and the handle to native callback setters. That dispatch object is released through
 * VCL_ReleaseDelegates or explicit disposal.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
#pragma warning disable 109

namespace Ixvotix.SignalLab
{
    [Description( "Applies a window function over the input signal." )]
    [ToolboxItem(true)]
	[Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
	[ToolboxBitmap(typeof(LPResFinder), "Ixvotix.SignalLab.ApplyWindow.bmp")]    [TypeConverter(typeof(Vcl.VCLCopmonentConverter))]public class ApplyWindow : Ixvotix.BasicLab.CommonRealFilter
	{
		/// <summary>
		/// Value holds the combined managed delegate, and Dispatch holds the object that registers
		/// it with the native side. Dispatch is null until initialization and again after it is
		/// released.
		/// </summary>
		private Vcl.VclEventStorage<Ixvotix.BasicLab.RealNotifyEvent, LocalImports.ApplyWindow.__t_VCL_OnWindowCalculated> __m_VCL_OnWindowCalculated;
		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

		/// <summary>
		/// Maps the native class name to this .NET type name once, before the type is first used.
		/// </summary>
		static ApplyWindow()
		{
			Vcl.TGlobalMap.RegisterVclName("TSLApplyWindow", "Ixvotix.SignalLab.ApplyWindow");
		}

		/// <summary>
		/// The body is empty on purpose: calling it is enough to make the runtime run the static
		/// constructor.
		/// </summary>
		public static void ____ForceInit____()
		{
		}

		/// <summary>
		/// True while settings are held in temporary storage instead of in the native object.
		/// </summary>
		public override bool Get_Has_Storage()
		{
			return __VCL_TMP_Storage__ != null;
		}

		/// <summary>
		/// A new storage is filled from the live WindowType, NumberTerms and Alpha only when a
		/// handle exists; otherwise it starts empty. An existing storage is left as it is before
		/// the base does its own capture.
		/// </summary>
		public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ _local_storage;
				_local_storage = new __T_VCL_TMP_STORAGE__();
				if( this.Get_Own_Handle() != System.IntPtr.Zero )
				{
					_local_storage . WindowType . Set( this.WindowType );
					_local_storage . NumberTerms . Set( this.NumberTerms );
					_local_storage . Alpha . Set( this.Alpha );
				}
				__VCL_TMP_Storage__ = _local_storage;
			}
			base.VCL_PopulateStorage( InvalidateHandle );
		}

		public override void VCL_PopulateFromStorage()
		{
			System.IntPtr Handle;
			Handle = this.Get_Own_Handle();
			// Unlike the single combined test in similar code, this outer check lets the event
			// step below run whenever a handle exists, even when nothing was stored.
			if( Handle != System.IntPtr.Zero )
			{
				if( __VCL_TMP_Storage__ != null )
				{
					__T_VCL_TMP_STORAGE__ _local_storage;
					_local_storage = __VCL_TMP_Storage__;
					// Cleared before the setters run, because each setter writes into storage
					// while it is non-null. If it were left in place, the restored values would
					// never reach the native object.
					__VCL_TMP_Storage__ = null;
					// Only values that were explicitly assigned are replayed; the others keep the
					// native object's current values.
					if( _local_storage . WindowType . IsAssigned() )
					{
						this.WindowType = _local_storage . WindowType . Get();
					}

					if( _local_storage . NumberTerms . IsAssigned() )
					{
						this.NumberTerms = _local_storage . NumberTerms . Get();
					}

					if( _local_storage . Alpha . IsAssigned() )
					{
						this.Alpha = _local_storage . Alpha . Get();
					}

				}
				// Hands the dispatch object the live handle and the current combined delegate each
				// time settings are restored onto a handle.
				__m_VCL_OnWindowCalculated . Dispatch . CheckReff( Handle, __m_VCL_OnWindowCalculated . Value );
			}
			base.VCL_PopulateFromStorage();
		}

		[ Description( "Occurs each time a window is calculated." ) ]
		public event Ixvotix.BasicLab.RealNotifyEvent WindowCalculated
		{
			add
			{
				// The managed list is updated first. The dispatch object then receives the whole
				// combined delegate, not just the new handler, along with the current handle,
				// which can still be zero.
				__m_VCL_OnWindowCalculated . Value = (Ixvotix.BasicLab.RealNotifyEvent)System.Delegate.Combine( __m_VCL_OnWindowCalculated . Value, value );
				__m_VCL_OnWindowCalculated . Dispatch . AddReff( this . Get_Own_Handle(), __m_VCL_OnWindowCalculated . Value );
			}
			remove
			{
				// Removing the last handler makes Value null, and that null is what RemoveReff
				// receives.
				__m_VCL_OnWindowCalculated . Value = (Ixvotix.BasicLab.RealNotifyEvent)System.Delegate.Remove( __m_VCL_OnWindowCalculated . Value, value );
				__m_VCL_OnWindowCalculated . Dispatch . RemoveReff( this . Get_Own_Handle(), __m_VCL_OnWindowCalculated . Value );
			}
		}

		/// <summary>
		/// NOVEL_B is both the designer default and the getter fallback. GetEnumsData treats a raw
		/// value of 5 as its default case.
		/// </summary>
		[Browsable( true )]
		[Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor) )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue( Ixvotix.BasicLab.ExtendedWindowType.NOVEL_B )]
		[Description( "Windowing function to be applied on the signal." )]
		public virtual Ixvotix.BasicLab.ExtendedWindowType WindowType
		{
			get
			{
				return __VCL_Getter_WindowType( Ixvotix.BasicLab.ExtendedWindowType.NOVEL_B );
			}
			set
			{
				// With no handle and no storage, the setter creates storage first. A non-null
				// storage takes the write even after a handle exists, so the native setter is used
				// only once storage has been cleared.
				if(( this.Get_Own_Handle() == System.IntPtr.Zero )
					&& ( __VCL_TMP_Storage__ == null ))
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}
				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__ . WindowType . Set( value );
				}
				else
				{
					LocalImports.ApplyWindow.SLApplyWindow_o_TSLApplyWindow_o_SetProperty_o_WindowType(this.Get_Own_Handle(), value);
				}
			}
		}

		/// <summary>
		/// Lookup order is an assigned stored value, then the native getter when a handle exists,
		/// then the caller's default. For example, before any handle exists and with WindowType
		/// never set, the result is NOVEL_B.
		/// </summary>
		protected Ixvotix.BasicLab.ExtendedWindowType __VCL_Getter_WindowType( Ixvotix.BasicLab.ExtendedWindowType _default_value_ )
		{
			if(( __VCL_TMP_Storage__ != null )
				&& ( __VCL_TMP_Storage__ . WindowType . IsAssigned() ))
			{
				return __VCL_TMP_Storage__ . WindowType . Get();
			}

			if( this.Get_Own_Handle() != System.IntPtr.Zero )
			{
				return LocalImports.ApplyWindow.SLApplyWindow_o_TSLApplyWindow_o_GetProperty_o_WindowType(this.Get_Own_Handle());
			}
			else
			{
				return _default_value_;
			}
		}

		/// <summary>
		/// Visible to designer serialization, unlike WindowType, and not part of the enum array.
		/// The default of 4 matches the fallback the getter receives.
		/// </summary>
		[Browsable( true )]
		[Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor) )]
		[DefaultValue( 4 )]
		[Description( "Specifies the number of Cosine sum window function terms." )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public virtual uint NumberTerms
		{
			get
			{
				return __VCL_Getter_NumberTerms( 4 );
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
					__VCL_TMP_Storage__ . NumberTerms . Set( value );
				}
				else
				{
					LocalImports.ApplyWindow.SLApplyWindow_o_TSLApplyWindow_o_SetProperty_o_NumberTerms(this.Get_Own_Handle(), value);
				}
			}
		}

		/// <summary>
		/// Same lookup as the WindowType getter. With neither a stored value nor a handle, the
		/// property reads as 4.
		/// </summary>
		protected uint __VCL_Getter_NumberTerms( uint _default_value_ )
		{
			if(( __VCL_TMP_Storage__ != null )
				&& ( __VCL_TMP_Storage__ . NumberTerms . IsAssigned() ))
			{
				return __VCL_TMP_Storage__ . NumberTerms . Get();
			}

			if( this.Get_Own_Handle() != System.IntPtr.Zero )
			{
				return LocalImports.ApplyWindow.SLApplyWindow_o_TSLApplyWindow_o_GetProperty_o_NumberTerms(this.Get_Own_Handle());
			}
			else
			{
				return _default_value_;
			}
		}

		/// <summary>
		/// The designer default of 1 equals the fallback the property passes to its getter.
		/// </summary>
		[Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor) )]
		[Description( "Adjustable parameter associated with some of the windowing equations." )]
		[DefaultValue( 1 )]
		[Browsable( true )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public virtual double Alpha
		{
			get
			{
				return __VCL_Getter_Alpha( 1 );
			}
			set
			{
				// Same storage-first rule as the other setters: a write made before the handle
				// exists waits in storage until VCL_PopulateFromStorage sends it to the native
				// object.
				if(( this.Get_Own_Handle() == System.IntPtr.Zero )
					&& ( __VCL_TMP_Storage__ == null ))
				{
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
				}
				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__ . Alpha . Set( value );
				}
				else
				{
					LocalImports.ApplyWindow.SLApplyWindow_o_TSLApplyWindow_o_SetProperty_o_Alpha(this.Get_Own_Handle(), value);
				}
			}
		}

		/// <summary>
		/// A stored Alpha takes precedence over the native value even when a handle exists.
		/// </summary>
		protected double __VCL_Getter_Alpha( double _default_value_ )
		{
			if(( __VCL_TMP_Storage__ != null )
				&& ( __VCL_TMP_Storage__ . Alpha . IsAssigned() ))
			{
				return __VCL_TMP_Storage__ . Alpha . Get();
			}

			if( this.Get_Own_Handle() != System.IntPtr.Zero )
			{
				return LocalImports.ApplyWindow.SLApplyWindow_o_TSLApplyWindow_o_GetProperty_o_Alpha(this.Get_Own_Handle());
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
		[Browsable( false )]
		[DefaultValue(null)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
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
		/// Puts WindowType first and the base class's values after it. Example: if the base returns
		/// [0] and WindowType casts to 2, the result is [2, 0]. If the base returns null, a raw
		/// value of 5 gives null and any other value gives a one-element array, such as [2].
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
			res[0] = (int)(WindowType);
			if( (int)WindowType != 5 )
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
		/// Reads the array in the order GetEnumsData wrote it: WindowType takes the entry at
		/// start_index, and the base continues from start_index + 1. If start_index is past the
		/// end, nothing is applied, including in the base.
		/// </summary>
		public override void SetEnumsData(int[] enums, int start_index)
		{
			if( start_index >= enums.Length )
			{
				return;
			}
			WindowType = (Ixvotix.BasicLab.ExtendedWindowType)(enums[start_index]);
			base.SetEnumsData(enums, start_index + 1);
		}

		/// <summary>
		/// Each field keeps a value plus whether it was assigned, so replay can skip settings that
		/// were never touched.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__ {
			public Vcl.VclTmpStorage<Ixvotix.BasicLab.ExtendedWindowType> WindowType;
			public Vcl.VclTmpStorage<uint> NumberTerms;
			public Vcl.VclTmpStorage<double> Alpha;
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
		/// Does nothing while an update is in progress. Otherwise it reinitializes, which also
		/// creates a new event dispatch object, and discards the storage unless FromAddRange is
		/// true.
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
		public ApplyWindow()
			: 
			base( null, null, true /* From Default */ )
		{
			_VCL_InitializeDefaults( false, false );
		}
		public ApplyWindow( System.ComponentModel.IComponent root )
		: 
			base( null, root, /* From Default */ false)
		{
			// While m_InUpdate is raised, the open flag passed to OpenVcl depends on
			// m_FromDesignMode alone. The counter is restored afterwards.
			m_InUpdate ++;
			_VCL_InitializeDefaults( root != null, false );
			m_InUpdate --;
		}
		public ApplyWindow( System.ComponentModel.IContainer container )
			: 
			base( container, null, /* From Default */ false)
		{
			m_InUpdate ++;
			_VCL_InitializeDefaults( container != null, false );
			m_InUpdate --;
		}

		public ApplyWindow( bool FormInitSection )
			: 
			base( null, null, false )
		{
			_VCL_InitializeDefaults( FormInitSection, false );
		}
		public ApplyWindow( System.ComponentModel.IComponent root, bool FormInitSection )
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
		/// Runs no initialization of its own, so Dispatch stays null after this constructor.
		/// </summary>
		protected ApplyWindow( System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default )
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
		/// Order matters here: the dispatch object is created only after the native instance is
		/// opened and the base has finished. Each call puts a new dispatch object, bound to this
		/// component, in place of any earlier one.
		/// </summary>
		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{
			// Loading Component Library
			_LoadVCLLibrary_();
			if( ! Opened )
				OpenVcl( "TSLApplyWindow", FormInitSection, ( m_FromDesignMode || ( m_InUpdate == 0 ) ), false );
			base._VCL_InitializeDefaults( FormInitSection, true );
			// Binding Members
			__m_VCL_OnWindowCalculated . Dispatch = new LocalImports.ApplyWindow.__t_VCL_OnWindowCalculated( this );
		}

		/// <summary>
		/// Clears the native callback for the current handle, disposes the dispatch object and sets
		/// it to null, so a second call does nothing. The managed delegate in Value is kept.
		/// </summary>
		private void VCL_Int_ReleaseDelegates()
		{
			System.IntPtr Handle;
			if( this . __m_VCL_OnWindowCalculated . Dispatch != null )
			{
				Handle = this.Get_Own_Handle();
				__m_VCL_OnWindowCalculated . Dispatch . ClearReff( Handle );
				__m_VCL_OnWindowCalculated . Dispatch . Dispose();
				__m_VCL_OnWindowCalculated . Dispatch = null;
			}
		}

		/// <summary>
		/// Releases this class's event binding before the base releases its own.
		/// </summary>
		protected override void VCL_ReleaseDelegates()
		{
			VCL_Int_ReleaseDelegates();
			base.VCL_ReleaseDelegates();
		}


		/// <summary>
		/// Runs the disposal path with disposing set to false.
		/// </summary>
		~ApplyWindow()
		{
			this.Dispose( false );
		}

		/// <summary>
		/// Delegates are released only when disposing is true; with false, only the base step runs.
		/// </summary>
		protected override void __INT_Disposed( bool disposing )
		{
			if( disposing ) 
			{
				VCL_Int_ReleaseDelegates();
			}
			base.__INT_Disposed( disposing );
		}


	}
}
namespace Ixvotix.SignalLab.LocalImports {
	/// <summary>
	/// Native package entry points for the window properties; each one takes the component's native
	/// handle first.
	/// </summary>
	class  ApplyWindow
	{
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]			public static extern Ixvotix.BasicLab.ExtendedWindowType SLApplyWindow_o_TSLApplyWindow_o_GetProperty_o_WindowType(System.IntPtr _Instance);
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]			public static extern void SLApplyWindow_o_TSLApplyWindow_o_SetProperty_o_WindowType(System.IntPtr _Instance, Ixvotix.BasicLab.ExtendedWindowType _Value);

		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]			public static extern uint SLApplyWindow_o_TSLApplyWindow_o_GetProperty_o_NumberTerms(System.IntPtr _Instance);
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]			public static extern void SLApplyWindow_o_TSLApplyWindow_o_SetProperty_o_NumberTerms(System.IntPtr _Instance, uint _Value);

		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]			public static extern double SLApplyWindow_o_TSLApplyWindow_o_GetProperty_o_Alpha(System.IntPtr _Instance);
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]			public static extern void SLApplyWindow_o_TSLApplyWindow_o_SetProperty_o_Alpha(System.IntPtr _Instance, double _Value);

		/// <summary>
		/// Connects WindowCalculated to the native package: RegisterDelegate passes the native
		/// setter a callback and an instance pointer, and ClearDelegate removes that binding for a
		/// handle.
		/// </summary>
		internal class __t_VCL_OnWindowCalculated : Ixvotix.BasicLab._TSLRealNotifyEvent_EventHandler_
		{
			/// <summary>
			/// The native setter returns a pointer, which RegisterDelegate discards.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]			private static extern System.IntPtr SLApplyWindow_o_TSLApplyWindow_o_SetProperty_o_OnWindowCalculated(System.IntPtr _Instance, Ixvotix.BasicLab._TSLRealNotifyEvent_EventHandler_.CallbackDelegateType CallbackFunc, System.IntPtr CallbackInstance);
			[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]			private static extern void SLApplyWindow_o_TSLApplyWindow_o_ClearProperty_o_OnWindowCalculated(System.IntPtr _Instance);
			public __t_VCL_OnWindowCalculated( object aOwner )
				: 
				base( aOwner )
			{
			}
			protected override void RegisterDelegate( System.IntPtr aVCLHandle, Ixvotix.BasicLab._TSLRealNotifyEvent_EventHandler_.CallbackDelegateType aDelegate, System.IntPtr aInstance )
			{
				SLApplyWindow_o_TSLApplyWindow_o_SetProperty_o_OnWindowCalculated(aVCLHandle, aDelegate, aInstance);
			}
			protected override void ClearDelegate( System.IntPtr aVCLHandle )
			{
				SLApplyWindow_o_TSLApplyWindow_o_ClearProperty_o_OnWindowCalculated( aVCLHandle );
			}
		}
	}
}
