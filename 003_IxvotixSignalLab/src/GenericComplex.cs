/*
 * Wraps a native filter for complex data as a designer component whose ProcessData event lets
 * managed code handle each buffer. When a handler is attached, the dispatcher creates a callback
 * delegate and registers it with the native instance. It passes a GCHandle of itself as the
 * instance pointer. On each callback, StaticDispatch wraps the native buffers, recovers the
 * dispatcher from that pointer, and Dispatch runs the handlers with a ProcessComplexNotifyArgs.
 * The output buffer and send flag the handlers leave are then returned to the native caller. Every
 * public constructor runs _VCL_InitializeDefaults, which creates the dispatcher that the event
 * accessors use.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using Vcl;
using Ixvotix.BasicLab;
using Ixvotix.Imports;

namespace Ixvotix.SignalLab
{
	/// <summary>
	/// Carries one callback's buffers to the ProcessData handlers. InBuffer is read-only, while
	/// OutBuffer and SendOutputData may be changed and are copied back by Dispatch.
	/// </summary>
	public class ProcessComplexNotifyArgs : EventArgs
	{
		ComplexBuffer	_m_AInBuffer = null;
		ComplexBuffer	_m_AOutBuffer;
		bool	_m_ASendOutputData;

		public ComplexBuffer	 InBuffer { get { return _m_AInBuffer; } }
		public ComplexBuffer	 OutBuffer 
		{ 
			get { return _m_AOutBuffer; } 
			set { _m_AOutBuffer = value; } 
		}
		public bool	 SendOutputData
		{ 
			get { return _m_ASendOutputData; }
			set { _m_ASendOutputData = value; }
		}

		public ProcessComplexNotifyArgs( ComplexBuffer _a_AInBuffer,  ComplexBuffer _a_AOutBuffer,  bool _a_ASendOutputData )
		{
			_m_AInBuffer = _a_AInBuffer; 
			_m_AOutBuffer = _a_AOutBuffer;
			_m_ASendOutputData = _a_ASendOutputData;
		}
	}

	public abstract class _TSLProcessComplexNotify_EventHandler_: _VCLBasicEventHandler_<ProcessComplexNotify>
	{
		public _TSLProcessComplexNotify_EventHandler_( Object aOwner ) :
			base( aOwner )
		{
		}

		/// <summary>
		/// Runs the managed handlers, then copies the output buffer and send flag they chose back
		/// into the ref parameters for StaticDispatch to return.
		/// </summary>
		void Dispatch( Object	P1,  ComplexBuffer	P2, ref  ComplexBuffer	P3, ref  bool	P4 )
		{
			ProcessComplexNotifyArgs aArgs = new ProcessComplexNotifyArgs( P2, P3, P4 );

			mCallBack( mOwner, aArgs );

			P3 = aArgs.OutBuffer;
			P4 = aArgs.SendOutputData;
		}

		/// <summary>
		/// Native callback signature: PR3 receives the native instance of the output buffer, and P4
		/// is by reference so the handler's send decision reaches the caller.
		/// </summary>
		protected delegate void CallbackDelegateType( IntPtr	__Handler__Instance__, IntPtr __Instance__,  IntPtr	P1, Ixvotix.Imports.ISLComplexBuffer	P2, Ixvotix.Imports.ISLComplexBuffer	P3, out IntPtr	PR3, out bool	P_IsUsed_3, ref  bool	P4 );

		/// <summary>
		/// Entry point called from native code. __Instance__ is the GCHandle pointer given to
		/// RegisterDelegate and is turned back into the owning dispatcher here.
		/// </summary>
		static void StaticDispatch( IntPtr	__Handler__Instance__, IntPtr __Instance__,  IntPtr	P1, Ixvotix.Imports.ISLComplexBuffer	P2, Ixvotix.Imports.ISLComplexBuffer	P3, out IntPtr	PR3, out bool	P_IsUsed_3, ref  bool	P4 )
		{
			ComplexBuffer vP2 = new ComplexBuffer( P2 );
			ComplexBuffer vP3 = new ComplexBuffer( P3 );

			GCHandle handle = GCHandle.FromIntPtr( __Instance__ );
			_TSLProcessComplexNotify_EventHandler_ This = (_TSLProcessComplexNotify_EventHandler_)( handle.Target );
			This.Dispatch( P1, vP2, ref vP3, ref P4 );

			// Returns whichever buffer the handlers left in OutBuffer, which may differ from the
			// one received as P3. P_IsUsed_3 is always reported false.
			PR3 = vP3.GetDelphiProxy().GetInstance();
			P_IsUsed_3 = false;
		}

		/// <summary>
		/// Keeps the delegate handed to native code reachable while it is registered; null means no
		/// callback is registered.
		/// </summary>
		CallbackDelegateType m_Delegate;
		protected override void IntClearDelegate()
		{
			m_Delegate = null;
		}

		/// <summary>
		/// Registers only once. Later calls do nothing while a delegate exists, and a zero handle
		/// means no native instance exists yet.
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

		/// <summary>
		/// Each subclass implements this by calling its own component's native setter for the
		/// event.
		/// </summary>
		protected abstract void RegisterDelegate( IntPtr aVCLHandle, CallbackDelegateType aDelegate, IntPtr aInstance );

	}

	[ToolboxBitmap(typeof(LPResFinder), "Ixvotix.SignalLab.GenericComplex.bmp")]
	[ToolboxItemAttribute(true)]
	[TypeConverterAttribute(typeof(VCLCopmonentConverter))]
	[Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
	[DescriptionAttribute("User defined filter for Complex data.")]
	public class GenericComplex : BasicDelphiGenericComplex
	{
		/// <summary>
		/// Maps the native class name TSLGenericComplex to this managed type in the global name
		/// map.
		/// </summary>
		static GenericComplex()
		{ 
			Vcl.TGlobalMap.RegisterVclName( "TSLGenericComplex", "Ixvotix.SignalLab.GenericComplex" );
		}

		/// <summary>
		/// Empty; calling it makes the runtime run the static constructor first.
		/// </summary>
		public static void ____ForceInit____()
		{
		}

		/// <summary>
		/// Holds the combined ProcessData handlers together with the dispatcher that connects them
		/// to the native instance.
		/// </summary>
		VclEventStorage<ProcessComplexNotify, LocalImports.GenericComplex.__t_VCL_OnProcessData> __m_VCL_OnProcessData;

		/// <summary>
		/// Once a native handle exists, the dispatcher re-checks its registration against the
		/// stored handlers before the base restores its own state.
		/// </summary>
		public override void VCL_PopulateFromStorage()
		{
			IntPtr t_Handle = Get_Own_Handle();
			if( t_Handle != IntPtr.Zero )
				__m_VCL_OnProcessData.Dispatch.CheckReff( t_Handle, __m_VCL_OnProcessData.Value );

			base.VCL_PopulateFromStorage();
		}

		[DescriptionAttribute("Occurs when a data buffer is received.")]
		public event ProcessComplexNotify ProcessData
		{ 
			// The combined delegate is updated first, so the dispatcher receives a list that
			// already includes the new handler.
			add
			{
				__m_VCL_OnProcessData.Value += value;
				__m_VCL_OnProcessData.Dispatch.AddReff( Get_Own_Handle(), __m_VCL_OnProcessData.Value );
			}

			remove
			{
				// Removes the handler before the dispatcher sees the list, so it gets the
				// remaining handlers.
				__m_VCL_OnProcessData.Value -= value;
				__m_VCL_OnProcessData.Dispatch.RemoveReff( Get_Own_Handle(), __m_VCL_OnProcessData.Value );
			}
		}

		/// <summary>
		/// Returns at once while a constructor has m_InUpdate raised. Otherwise it re-runs
		/// initialization, which also replaces the dispatcher, and calls VCL_DestroyIntStorage
		/// unless FromAddRange is true.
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
		/// The only constructor that passes from_default true to the base. It opens the native
		/// instance at once.
		/// </summary>
		public					GenericComplex() :
			base( null, null, true )
		{
			_VCL_InitializeDefaults( false, false );
		}

		/// <summary>
		/// m_InUpdate is raised around initialization, so OpenVcl's third argument is false unless
		/// m_FromDesignMode is set. It also makes MakeVCLInstance return early during that window.
		/// </summary>
		public					GenericComplex( System.ComponentModel.IComponent root ) :
			base( null, root, false )
		{
			++m_InUpdate;
			_VCL_InitializeDefaults( root != null, false );
			--m_InUpdate;
		}

		public					GenericComplex( System.ComponentModel.IContainer container ) :
			base( container, null, false )
		{
			++m_InUpdate;
			_VCL_InitializeDefaults( container != null, false );
			--m_InUpdate;
		}

		public					GenericComplex( bool FormInitSection ) :
			base( null, null, false )
		{
			_VCL_InitializeDefaults( FormInitSection, false );
		}

		/// <summary>
		/// Uses root != null as the form flag and raises m_InLayerUpdate instead of m_InUpdate, so
		/// OpenVcl's third argument is computed as for an unnested call.
		/// </summary>
		public					GenericComplex( System.ComponentModel.IComponent root, bool FormInitSection ) :
			base( null, root, false )
		{
			++m_InLayerUpdate;
			_VCL_InitializeDefaults( root != null, false );
			--m_InLayerUpdate;
		}

		/// <summary>
		/// Runs only the base constructor; no native instance is opened here.
		/// </summary>
		protected				GenericComplex( System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default ) :
			base( container, root, from_default )
		{
		}

		static private IntPtr _LoadVCLLibrary_()
		{
			return Package.Get_Package();
		}

		/// <summary>
		/// Opens the native TSLGenericComplex instance unless Opened is set. The base is then
		/// called with Opened true so it does not open a second one. The dispatcher is created
		/// last, replacing any earlier one.
		/// </summary>
		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{
			_LoadVCLLibrary_();
			if( !Opened )
				this.OpenVcl( "TSLGenericComplex", FormInitSection, ( m_FromDesignMode || ( m_InUpdate == 0 )), false );
            
			base._VCL_InitializeDefaults( FormInitSection, true );

			__m_VCL_OnProcessData.Dispatch = new LocalImports.GenericComplex.__t_VCL_OnProcessData( this );

		}

		/// <summary>
		/// Acts only when internal disposal is enabled. The native registration is cleared before
		/// the dispatcher is disposed, and the field is nulled so repeated calls skip it.
		/// </summary>
		void VCL_Int_ReleaseDelegates()
		{
			if( Vcl.TGlobalMap.EnableInternalDispose )
			{
				IntPtr t_Handle = Get_Own_Handle();
				if( __m_VCL_OnProcessData.Dispatch != null ) 
				{
					__m_VCL_OnProcessData.Dispatch.ClearReff( t_Handle );
					__m_VCL_OnProcessData.Dispatch.Dispose();
					__m_VCL_OnProcessData.Dispatch = null;
				}
			}
		}

		protected override void VCL_ReleaseDelegates()
		{
			VCL_Int_ReleaseDelegates();
			base.VCL_ReleaseDelegates();
		}

		/// <summary>
		/// Passes false, so __INT_Disposed skips releasing delegates. Only explicit disposal
		/// releases them.
		/// </summary>
		~GenericComplex()
		{
			Dispose( false );
		}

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
