/*
 * Wraps a native generator of complex data as a designer component whose Generate event lets
 * managed handlers fill each buffer. The nested LocalImports class binds the native OnGenerate
 * property through two imported functions. When a handler is attached, the dispatcher registers a
 * static callback with the native instance. Each call wraps the native buffer and runs the
 * handlers with a ComplexBufferGenEventArgs. It then returns the buffer and the Populated and
 * Finished flags the handlers leave. The component creates its dispatcher in
 * _VCL_InitializeDefaults and unregisters and disposes it on explicit disposal.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using Vcl;
using Ixvotix.BasicLab;

namespace Ixvotix.SignalLab
{
	namespace LocalImports
	{
		/// <summary>
		/// Groups the event binding for the native generator class.
		/// </summary>
		internal class GenericComplexGen
		{
			/// <summary>
			/// Concrete dispatcher for OnGenerate; it only supplies the native set and clear calls.
			/// </summary>
			internal class __t_VCL_OnGenerate : _TSLComplexBufferGenEvent_EventHandler_
			{
				public __t_VCL_OnGenerate( Object aOwner ) :
					base( aOwner )
				{
				}

				/// <summary>
				/// Sets the native OnGenerate property to the callback, with the dispatcher's
				/// GCHandle pointer as the instance passed back on each call. RegisterDelegate
				/// ignores the returned pointer.
				/// </summary>
				[DllImport( "VSSignalLabPkg260.bpl", SetLastError=true, EntryPoint="SLGenericComplexGen_o_TSLGenericComplexGen_o_SetProperty_o_OnGenerate" )]
				static extern IntPtr SLGenericComplexGen_o_TSLGenericComplexGen_o_SetProperty_o_OnGenerate( IntPtr _Instance, CallbackDelegateType CallbackFunc, IntPtr CallbackInstance );

				/// <summary>
				/// Clears the native OnGenerate property so no further callbacks reach this
				/// dispatcher.
				/// </summary>
				[DllImport( "VSSignalLabPkg260.bpl", SetLastError=true, EntryPoint="SLGenericComplexGen_o_TSLGenericComplexGen_o_ClearProperty_o_OnGenerate" )]
				static extern void SLGenericComplexGen_o_TSLGenericComplexGen_o_ClearProperty_o_OnGenerate( IntPtr _Instance );

				protected override void RegisterDelegate( IntPtr aVCLHandle, CallbackDelegateType aDelegate, IntPtr aInstance )
				{
					SLGenericComplexGen_o_TSLGenericComplexGen_o_SetProperty_o_OnGenerate( aVCLHandle, aDelegate, aInstance );
				}

				protected override void ClearDelegate( IntPtr aVCLHandle )
				{
					SLGenericComplexGen_o_TSLGenericComplexGen_o_ClearProperty_o_OnGenerate( aVCLHandle );
				}

			}
		}

	}

	/// <summary>
	/// Carries one generator callback's state. All three properties are writable, and Dispatch
	/// copies each of them back to the native caller.
	/// </summary>
	public class ComplexBufferGenEventArgs : EventArgs
	{
		ComplexBuffer	_m_AOutBuffer = null;
		bool	_m_APopulated;
		bool	_m_AFinished = false;

		public ComplexBuffer	 OutBuffer { get { return _m_AOutBuffer; } set { _m_AOutBuffer = value; } }
		public bool	 Populated { get { return _m_APopulated; } set { _m_APopulated = value; } }
		public bool	 Finished { get { return _m_AFinished; } set { _m_AFinished = value; } }

		public ComplexBufferGenEventArgs( ComplexBuffer _a_AOutBuffer,  bool _a_APopulated,  bool _a_AFinished )
		{
			_m_AOutBuffer = _a_AOutBuffer; 
			_m_APopulated = _a_APopulated;
			_m_AFinished = _a_AFinished;
		}
	}

	public abstract class _TSLComplexBufferGenEvent_EventHandler_: _VCLBasicEventHandler_<ComplexBufferGenEvent>
	{
		public _TSLComplexBufferGenEvent_EventHandler_( Object aOwner ) :
			base( aOwner )
		{
		}

		/// <summary>
		/// Builds the args from the incoming values and runs the handlers. It then writes the
		/// possibly replaced buffer and both flags back through the ref parameters.
		/// </summary>
		void Dispatch( Object	P1, ref  ComplexBuffer	P2, ref  bool	P3, ref  bool	P4 )
		{
			ComplexBufferGenEventArgs aArgs = new ComplexBufferGenEventArgs( P2, P3, P4 );

			mCallBack( mOwner, aArgs );

			P2 = aArgs.OutBuffer;
			P3 = aArgs.Populated;
			P4 = aArgs.Finished;
		}

		/// <summary>
		/// Unlike the filter callbacks, there is no separate input buffer. P2 is both received and,
		/// through PR2, returned.
		/// </summary>
		protected delegate void CallbackDelegateType( IntPtr	__Handler__Instance__, IntPtr __Instance__,  IntPtr	P1, Ixvotix.Imports.ISLComplexBuffer	P2, out IntPtr	PR2, out bool	P_IsUsed_2, ref  bool	P3, ref  bool	P4 );

		/// <summary>
		/// Entry point from native code. __Instance__ is the pointer given at registration and is
		/// turned back into that dispatcher.
		/// </summary>
		static void StaticDispatch( IntPtr	__Handler__Instance__, IntPtr __Instance__,  IntPtr	P1, Ixvotix.Imports.ISLComplexBuffer	P2, out IntPtr	PR2, out bool	P_IsUsed_2, ref  bool	P3, ref  bool	P4 )
		{
			ComplexBuffer vP2 = new ComplexBuffer( P2 );

			GCHandle handle = GCHandle.FromIntPtr( __Instance__ );
			_TSLComplexBufferGenEvent_EventHandler_ This = (_TSLComplexBufferGenEvent_EventHandler_)( handle.Target );
			This.Dispatch( P1, ref vP2, ref P3, ref P4 );

			// Hands back the native instance of whichever buffer the handlers left, with
			// P_IsUsed_2 always false.
			PR2 = vP2.GetDelphiProxy().GetInstance();
			P_IsUsed_2 = false;
		}

		/// <summary>
		/// Keeps the registered delegate reachable by native code; IntClearDelegate drops it.
		/// </summary>
		CallbackDelegateType m_Delegate;
		protected override void IntClearDelegate()
		{
			m_Delegate = null;
		}

		/// <summary>
		/// Registers at most once per delegate, and only after a nonzero native handle exists.
		/// </summary>
		protected override void AddReffInt( IntPtr aHandle )
		{
			if( ( m_Delegate == null ) && ( aHandle != IntPtr.Zero ))
			{
				m_Delegate = new CallbackDelegateType( StaticDispatch );
				IntPtr handle = (IntPtr)( this.GCHandle );
				RegisterDelegate( aHandle, m_Delegate, handle );
			}

		}

		protected abstract void RegisterDelegate( IntPtr aVCLHandle, CallbackDelegateType aDelegate, IntPtr aInstance );

	}

	[ToolboxItemAttribute(true)]
	[Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
	[ToolboxBitmap(typeof(LPResFinder), "Ixvotix.SignalLab.GenericComplexGen.bmp")]
	[TypeConverterAttribute(typeof(VCLCopmonentConverter))]
	[DescriptionAttribute("User defined generator for Complex data.")]
	public class GenericComplexGen : CommonComplexGen
	{

		/// <summary>
		/// Maps TSLGenericComplexGen to this type in the global name map.
		/// </summary>
		static GenericComplexGen()
		{ 
			Vcl.TGlobalMap.RegisterVclName( "TSLGenericComplexGen", "Ixvotix.SignalLab.GenericComplexGen" );
		}

		/// <summary>
		/// Empty; calling it makes the runtime run the static constructor.
		/// </summary>
		public static void ____ForceInit____()
		{
		}

		/// <summary>
		/// Combined Generate handlers plus the dispatcher bound to the native OnGenerate property.
		/// </summary>
		VclEventStorage<ComplexBufferGenEvent, LocalImports.GenericComplexGen.__t_VCL_OnGenerate> __m_VCL_OnGenerate;

		/// <summary>
		/// With a native handle present, re-checks the callback registration against the stored
		/// handlers, then lets the base restore its state.
		/// </summary>
		public override void VCL_PopulateFromStorage()
		{
			IntPtr t_Handle = Get_Own_Handle();
			if( t_Handle != IntPtr.Zero )
				__m_VCL_OnGenerate.Dispatch.CheckReff( t_Handle, __m_VCL_OnGenerate.Value );

			base.VCL_PopulateFromStorage();
		}

		[DescriptionAttribute("Occurs when a new buffer of data is generated.")]
		public event ComplexBufferGenEvent Generate
		{ 
			// The stored delegate is updated before the dispatcher is called, so the handle and
			// the full handler list are passed together.
			add
			{
				__m_VCL_OnGenerate.Value += value;
				__m_VCL_OnGenerate.Dispatch.AddReff( Get_Own_Handle(), __m_VCL_OnGenerate.Value );
			}

			remove
			{
				// After removal the dispatcher receives only the remaining handlers.
				__m_VCL_OnGenerate.Value -= value;
				__m_VCL_OnGenerate.Dispatch.RemoveReff( Get_Own_Handle(), __m_VCL_OnGenerate.Value );
			}
		}

		/// <summary>
		/// Returns at once while m_InUpdate is nonzero. Otherwise it reinitializes and calls
		/// VCL_DestroyIntStorage unless FromAddRange is true.
		/// </summary>
		public	override	void MakeVCLInstance( bool FromAddRange )
		{
			if( m_InUpdate != 0 )
				return;

			_VCL_InitializeDefaults( false, false );
			if( !FromAddRange )
				this.VCL_DestroyIntStorage();
		}
		
		/// <summary>
		/// Only this constructor passes from_default true to the base.
		/// </summary>
		public					GenericComplexGen() :
			base( null, null, true )
		{
			_VCL_InitializeDefaults( false, false );
		}

		/// <summary>
		/// m_InUpdate is raised around initialization, so OpenVcl's third argument is false unless
		/// m_FromDesignMode is set. For example, with design mode off and m_InUpdate at 1, it
		/// evaluates false || false.
		/// </summary>
		public					GenericComplexGen( System.ComponentModel.IComponent root ) :
			base( null, root, false )
		{
			++m_InUpdate;
			_VCL_InitializeDefaults( root != null, false );
			--m_InUpdate;
		}

		public					GenericComplexGen( System.ComponentModel.IContainer container ) :
			base( container, null, false )
		{
			++m_InUpdate;
			_VCL_InitializeDefaults( container != null, false );
			--m_InUpdate;
		}

		public					GenericComplexGen( bool FormInitSection ) :
			base( null, null, false )
		{
			_VCL_InitializeDefaults( FormInitSection, false );
		}

		/// <summary>
		/// Takes the form flag from root != null and raises m_InLayerUpdate, leaving m_InUpdate
		/// unchanged.
		/// </summary>
		public					GenericComplexGen( System.ComponentModel.IComponent root, bool FormInitSection ) :
			base( null, root, false )
		{
			++m_InLayerUpdate;
			_VCL_InitializeDefaults( root != null, false );
			--m_InLayerUpdate;
		}

		/// <summary>
		/// Runs only the base constructor and opens no native instance.
		/// </summary>
		protected				GenericComplexGen( System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default ) :
			base( container, root, from_default )
		{
		}

		static private IntPtr _LoadVCLLibrary_()
		{
			return Package.Get_Package();
		}

		/// <summary>
		/// OpenVcl runs only when Opened is false. The base is always told true so it does not open
		/// a second instance. The dispatcher is recreated each call.
		/// </summary>
		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{
			_LoadVCLLibrary_();
			if( !Opened )
				this.OpenVcl( "TSLGenericComplexGen", FormInitSection, ( m_FromDesignMode || ( m_InUpdate == 0 )), false );
            
			base._VCL_InitializeDefaults( FormInitSection, true );

			__m_VCL_OnGenerate.Dispatch = new LocalImports.GenericComplexGen.__t_VCL_OnGenerate( this );

		}

		/// <summary>
		/// Skipped unless TGlobalMap.EnableInternalDispose is set. Otherwise it unregisters,
		/// disposes and nulls the dispatcher, in that order.
		/// </summary>
		void VCL_Int_ReleaseDelegates()
		{
			if( Vcl.TGlobalMap.EnableInternalDispose )
			{
				IntPtr t_Handle = Get_Own_Handle();
				if( __m_VCL_OnGenerate.Dispatch != null ) 
				{
					__m_VCL_OnGenerate.Dispatch.ClearReff( t_Handle );
					__m_VCL_OnGenerate.Dispatch.Dispose();
					__m_VCL_OnGenerate.Dispatch = null;
				}
			}
		}

		/// <summary>
		/// Releases this component's dispatcher before the base releases its own.
		/// </summary>
		protected override void VCL_ReleaseDelegates()
		{
			VCL_Int_ReleaseDelegates();
			base.VCL_ReleaseDelegates();
		}

		~GenericComplexGen()
		{
			Dispose( false );
		}

		/// <summary>
		/// Delegates are released only when disposing is true; the base runs in both cases.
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
