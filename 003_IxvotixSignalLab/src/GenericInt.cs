/*
 * Wraps a native filter for integer data as a designer component whose ProcessData event lets
 * managed code handle each buffer. Attaching a handler makes the dispatcher register a static
 * callback with the native instance, using its own GCHandle pointer as the instance. Each callback
 * wraps the input and output buffers and runs the handlers with a ProcessIntegerNotifyArgs. It
 * then returns the output buffer and send flag the handlers chose. The dispatcher is created
 * during _VCL_InitializeDefaults, and on explicit disposal it is unregistered and disposed.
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
	/// One filter callback's data. The input buffer is read-only; the output buffer and send flag
	/// are writable and returned to native code.
	/// </summary>
	public class ProcessIntegerNotifyArgs : EventArgs
	{
		IntegerBuffer	_m_AInBuffer = null;
		IntegerBuffer	_m_AOutBuffer;
		bool	_m_ASendOutputData;

		public IntegerBuffer	 InBuffer { get { return _m_AInBuffer; } }
		public IntegerBuffer	 OutBuffer 
		{ 
			get { return _m_AOutBuffer; } 
			set { _m_AOutBuffer = value; } 
		}
		public bool	 SendOutputData
		{ 
			get { return _m_ASendOutputData; }
			set { _m_ASendOutputData = value; }
		}

		public ProcessIntegerNotifyArgs( IntegerBuffer _a_AInBuffer,  IntegerBuffer _a_AOutBuffer,  bool _a_ASendOutputData )
		{
			_m_AInBuffer = _a_AInBuffer; 
			_m_AOutBuffer = _a_AOutBuffer;
			_m_ASendOutputData = _a_ASendOutputData;
		}
	}

	public abstract class _TSLProcessIntegerNotify_EventHandler_: _VCLBasicEventHandler_<ProcessIntegerNotify>
	{
		public _TSLProcessIntegerNotify_EventHandler_( Object aOwner ) :
			base( aOwner )
		{
		}

		/// <summary>
		/// Runs the handlers and copies OutBuffer and SendOutputData back through the ref
		/// parameters.
		/// </summary>
		void Dispatch( Object	P1,  IntegerBuffer	P2, ref  IntegerBuffer	P3, ref  bool	P4 )
		{
			ProcessIntegerNotifyArgs aArgs = new ProcessIntegerNotifyArgs( P2, P3, P4 );

			mCallBack( mOwner, aArgs );

			P3 = aArgs.OutBuffer;
			P4 = aArgs.SendOutputData;
		}

		/// <summary>
		/// PR3 returns the native instance of the output buffer; P4 carries the send decision back.
		/// </summary>
		protected delegate void CallbackDelegateType( IntPtr	__Handler__Instance__, IntPtr __Instance__,  IntPtr	P1, Ixvotix.Imports.ISLIntegerBuffer	P2, Ixvotix.Imports.ISLIntegerBuffer	P3, out IntPtr	PR3, out bool	P_IsUsed_3, ref  bool	P4 );

		/// <summary>
		/// Called from native code. The GCHandle pointer supplied at registration is resolved back
		/// to the dispatcher.
		/// </summary>
		static void StaticDispatch( IntPtr	__Handler__Instance__, IntPtr __Instance__,  IntPtr	P1, Ixvotix.Imports.ISLIntegerBuffer	P2, Ixvotix.Imports.ISLIntegerBuffer	P3, out IntPtr	PR3, out bool	P_IsUsed_3, ref  bool	P4 )
		{
			IntegerBuffer vP2 = new IntegerBuffer( P2 );
			IntegerBuffer vP3 = new IntegerBuffer( P3 );

			GCHandle handle = GCHandle.FromIntPtr( __Instance__ );
			_TSLProcessIntegerNotify_EventHandler_ This = (_TSLProcessIntegerNotify_EventHandler_)( handle.Target );
			This.Dispatch( P1, vP2, ref vP3, ref P4 );

			// Returns the buffer the handlers left, which may be a different one from P3.
			// P_IsUsed_3 is always false.
			PR3 = vP3.GetDelphiProxy().GetInstance();
			P_IsUsed_3 = false;
		}

		/// <summary>
		/// The delegate given to native code; holding it here keeps it reachable while registered.
		/// </summary>
		CallbackDelegateType m_Delegate;
		protected override void IntClearDelegate()
		{
			m_Delegate = null;
		}

		/// <summary>
		/// Creates and registers the delegate only once, and only for a nonzero native handle.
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
		/// Overridden to call the native setter for the component's own event.
		/// </summary>
		protected abstract void RegisterDelegate( IntPtr aVCLHandle, CallbackDelegateType aDelegate, IntPtr aInstance );

	}

	[ToolboxBitmap(typeof(LPResFinder), "Ixvotix.SignalLab.GenericInt.bmp")]
	[ToolboxItemAttribute(true)]
	[Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
	[TypeConverterAttribute(typeof(VCLCopmonentConverter))]
	[DescriptionAttribute("User defined filter for Integer data.")]
	public class GenericInt : BasicDelphiGenericInt
	{
		/// <summary>
		/// Maps TSLGenericInt to this type in the global name map.
		/// </summary>
		static GenericInt()
		{ 
			Vcl.TGlobalMap.RegisterVclName( "TSLGenericInt", "Ixvotix.SignalLab.GenericInt" );
		}

		/// <summary>
		/// Empty; calling it forces the static constructor to run.
		/// </summary>
		public static void ____ForceInit____()
		{
		}

		/// <summary>
		/// Combined ProcessData handlers and the dispatcher that binds them to native code.
		/// </summary>
		VclEventStorage<ProcessIntegerNotify, LocalImports.GenericInt.__t_VCL_OnProcessData> __m_VCL_OnProcessData;

		/// <summary>
		/// When a native handle exists, syncs the callback registration with the stored handlers
		/// before base restoration.
		/// </summary>
		public override void VCL_PopulateFromStorage()
		{
			IntPtr t_Handle = Get_Own_Handle();
			if( t_Handle != IntPtr.Zero )
				__m_VCL_OnProcessData.Dispatch.CheckReff( t_Handle, __m_VCL_OnProcessData.Value );

			base.VCL_PopulateFromStorage();
		}

		[DescriptionAttribute("Occurs when a data buffer is received.")]
		public event ProcessIntegerNotify ProcessData
		{ 
			// Updates the stored delegate first so the dispatcher sees the full list, including
			// the new handler.
			add
			{
				__m_VCL_OnProcessData.Value += value;
				__m_VCL_OnProcessData.Dispatch.AddReff( Get_Own_Handle(), __m_VCL_OnProcessData.Value );
			}

			remove
			{
				// The dispatcher receives the list with this handler already removed.
				__m_VCL_OnProcessData.Value -= value;
				__m_VCL_OnProcessData.Dispatch.RemoveReff( Get_Own_Handle(), __m_VCL_OnProcessData.Value );
			}
		}

		/// <summary>
		/// Skips all work while m_InUpdate is nonzero. Otherwise it reinitializes and calls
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
		/// Passes from_default true, unlike the other public constructors.
		/// </summary>
		public					GenericInt() :
			base( null, null, true )
		{
			_VCL_InitializeDefaults( false, false );
		}

		/// <summary>
		/// Raising m_InUpdate makes OpenVcl's third argument false unless m_FromDesignMode is set,
		/// and makes MakeVCLInstance return early meanwhile.
		/// </summary>
		public					GenericInt( System.ComponentModel.IComponent root ) :
			base( null, root, false )
		{
			++m_InUpdate;
			_VCL_InitializeDefaults( root != null, false );
			--m_InUpdate;
		}

		public					GenericInt( System.ComponentModel.IContainer container ) :
			base( container, null, false )
		{
			++m_InUpdate;
			_VCL_InitializeDefaults( container != null, false );
			--m_InUpdate;
		}

		public					GenericInt( bool FormInitSection ) :
			base( null, null, false )
		{
			_VCL_InitializeDefaults( FormInitSection, false );
		}

		/// <summary>
		/// Form flag comes from root != null; m_InLayerUpdate is raised while m_InUpdate stays as
		/// it was.
		/// </summary>
		public					GenericInt( System.ComponentModel.IComponent root, bool FormInitSection ) :
			base( null, root, false )
		{
			++m_InLayerUpdate;
			_VCL_InitializeDefaults( root != null, false );
			--m_InLayerUpdate;
		}

		/// <summary>
		/// Only the base constructor runs; nothing is opened.
		/// </summary>
		protected				GenericInt( System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default ) :
			base( container, root, from_default )
		{
		}

		static private IntPtr _LoadVCLLibrary_()
		{
			return Package.Get_Package();
		}

		/// <summary>
		/// Opens TSLGenericInt natively unless Opened is set. It then tells the base true so it
		/// does not open another, and finally creates a fresh dispatcher.
		/// </summary>
		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{
			_LoadVCLLibrary_();
			if( !Opened )
				this.OpenVcl( "TSLGenericInt", FormInitSection, ( m_FromDesignMode || ( m_InUpdate == 0 )), false );
            
			base._VCL_InitializeDefaults( FormInitSection, true );

			__m_VCL_OnProcessData.Dispatch = new LocalImports.GenericInt.__t_VCL_OnProcessData( this );

		}

		/// <summary>
		/// Does nothing unless internal disposal is enabled. It clears the native registration
		/// before disposing the dispatcher, then nulls the field so a second call skips it.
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
		/// Disposing is false here, so the dispatcher is not touched from the finalizer.
		/// </summary>
		~GenericInt()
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
