/*
 * Wraps a native pattern-detector filter as a .NET component with a pattern-detected event, a
 * rejected-data output pin and an editable pattern collection. Construction runs
 * _VCL_InitializeDefaults, which loads the package, opens the native instance unless told it is
 * already open, creates the event dispatcher, and rebuilds the pin and Patterns wrappers. Adding
 * or removing an event handler updates the stored delegate chain first and then passes it to the
 * dispatcher; VCL_PopulateFromStorage hands the chain over again once a handle exists. Disposal
 * releases the dispatcher's native callback before the pin and the pattern collection are
 * disposed.
 */
using System;
using Vcl;
using OpenWire;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using Ixvotix;
using OpenWire.Proxy;
using Ixvotix.BasicLab;

namespace Ixvotix.SignalLab.LocalImports
{
    /// <summary>
    /// Native accessors for the detector's rejected pin and pattern list, exchanged as raw object
    /// pointers, plus the nested handler bound to OnPatternDetected.
    /// </summary>
    internal class PatternDetector
    {
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", EntryPoint = "SLPatternDetector_o_TSLPatternDetector_o_GetProperty_o_RejectedOutputPin", SetLastError = true)]
		public static extern IntPtr SLPatternDetector_o_TSLPatternDetector_o_GetProperty_o_RejectedOutputPin( IntPtr _Instance );

		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", EntryPoint = "SLPatternDetector_o_TSLPatternDetector_o_SetProperty_o_RejectedOutputPin", SetLastError = true)]
		public static extern void SLPatternDetector_o_TSLPatternDetector_o_SetProperty_o_RejectedOutputPin( IntPtr _Instance, IntPtr _Value );

		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", EntryPoint = "SLPatternDetector_o_TSLPatternDetector_o_GetProperty_o_Patterns", SetLastError = true)]
		public static extern IntPtr SLPatternDetector_o_TSLPatternDetector_o_GetProperty_o_Patterns( IntPtr _Instance );

		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", EntryPoint = "SLPatternDetector_o_TSLPatternDetector_o_SetProperty_o_Patterns", SetLastError = true)]
		public static extern void SLPatternDetector_o_TSLPatternDetector_o_SetProperty_o_Patterns( IntPtr _Instance, IntPtr _Value );

		/// <summary>
		/// Binds _TSLPatternDetectedEvent_EventHandler_ to the detector's native OnPatternDetected
		/// slot. The base's AddReffInt calls RegisterDelegate with StaticDispatch and the handler's
		/// instance pointer.
		/// </summary>
		internal class __t_VCL_OnPatternDetected : _TSLPatternDetectedEvent_EventHandler_
		{
			[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", EntryPoint = "SLPatternDetector_o_TSLPatternDetector_o_SetProperty_o_OnPatternDetected", SetLastError = true)]
			extern static IntPtr SLPatternDetector_o_TSLPatternDetector_o_SetProperty_o_OnPatternDetected( 
				IntPtr _Instance,
				CallbackDelegateType CallbackFunc, 
				IntPtr CallbackInstance );

			[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", EntryPoint = "SLPatternDetector_o_TSLPatternDetector_o_ClearProperty_o_OnPatternDetected", SetLastError = true)]
			extern static void SLPatternDetector_o_TSLPatternDetector_o_ClearProperty_o_OnPatternDetected( IntPtr _Instance );

			public __t_VCL_OnPatternDetected( object aOwner ) : base( aOwner ) {}

			override unsafe protected void RegisterDelegate( IntPtr aVCLHandle, CallbackDelegateType aDelegate, IntPtr aInstance )
			{
				SLPatternDetector_o_TSLPatternDetector_o_SetProperty_o_OnPatternDetected( aVCLHandle, aDelegate, aInstance );
			}

			override protected void ClearDelegate( IntPtr aVCLHandle )
			{
				SLPatternDetector_o_TSLPatternDetector_o_ClearProperty_o_OnPatternDetected( aVCLHandle );
			}
		}
    }
}

namespace Ixvotix.SignalLab
{
	/// <summary>
	/// Detects patterns in the buffers.
	/// </summary>	
    [System.Drawing.ToolboxBitmap(typeof(LPResFinder), "Ixvotix.SignalLab.PatternDetector.bmp")]
	[Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
	[Description( "Detects patterns in the buffers." )][TypeConverter(typeof(VCLCopmonentConverter))][ToolboxItem(true)]public class PatternDetector : CommonRealFilter
	{
		#region Fields

		/// <summary>
		/// Holds the combined managed delegate and the dispatcher that mirrors it to native code.
		/// The dispatcher is created in _VCL_InitializeDefaults and set to null in
		/// VCL_Int_ReleaseDelegates.
		/// </summary>
		private VclEventStorage<PatternDetectedEvent, LocalImports.PatternDetector.__t_VCL_OnPatternDetected> __m_VCL_OnPatternDetected;
		private OpenWire.Proxy.SourcePin __m_VCL_RejectedOutputPin;
		private Patterns __m_VCL_Patterns;

		#endregion

		#region Properties

        [Description("Occurs on pattern detected.")]
        public event PatternDetectedEvent PatternDetected 
		{ 
			// The combine happens first, so AddReff receives the full chain including the new
			// handler. Delegate.Combine with a null existing value returns the new handler alone.
			add
			{
				unsafe
				{
					__m_VCL_OnPatternDetected.Value = ( PatternDetectedEvent )Delegate.Combine( __m_VCL_OnPatternDetected.Value, value );
					__m_VCL_OnPatternDetected.Dispatch.AddReff( Get_Own_Handle(), __m_VCL_OnPatternDetected.Value );
				}
			}
          // After Delegate.Remove the chain becomes null when the last handler is removed, and
          // RemoveReff receives that null together with the handle.
          remove
			{
				unsafe
				{
					__m_VCL_OnPatternDetected.Value = ( PatternDetectedEvent )Delegate.Remove( __m_VCL_OnPatternDetected.Value, value );
					__m_VCL_OnPatternDetected.Dispatch.RemoveReff( Get_Own_Handle(), __m_VCL_OnPatternDetected.Value );
				}
			}
		}
		
		/// <summary>
		/// The rejected data output pin of the filter.
		/// </summary>
		[Browsable(true)]
		[Category("OpenWire")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("The rejected data output pin of the filter.")]
        public virtual OpenWire.Proxy.SourcePin RejectedOutputPin 
		{ 
            get
            {
                return __m_VCL_RejectedOutputPin;
            }
            // The current pin is captured, the field is released through DisposeElement, and a new
            // SourcePin named RejectedOutputPin is built from the assigned value and registered
            // with OpenWire.
            set
            {
				OpenWire.Proxy.SourcePin OldValue = RejectedOutputPin;
                VclProperty.DisposeElement( ref __m_VCL_RejectedOutputPin );
                __m_VCL_RejectedOutputPin = new OpenWire.Proxy.SourcePin( this, "RejectedOutputPin", value );
                OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_RejectedOutputPin );
				OldValue.Dispose();
			}
		}

		/// <summary>
		/// Collection of patterns.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Collection of patterns.")]
        public virtual Patterns Patterns 
		{ 
            get
            {
                return __m_VCL_Patterns;
            }
            // The current collection is detached as a child before a new Patterns is built from
            // the assigned value. The previous collection is disposed only after its replacement
            // is in the field.
            set
            {
				IDisposable oldvalue = __m_VCL_Patterns;
                Remove_VCL_Child( __m_VCL_Patterns );
                __m_VCL_Patterns = new Patterns( this, "Patterns", value );
                VclProperty.DisposeElement( ref oldvalue );
				value.Dispose();
            } 
		}

		#endregion

		#region Methods

		/// <summary>
		/// Registers the rejected pin before the base registers its own pins; _VCL_UnRegisterPins
		/// undoes this in the same order with OWPinDeleted.
		/// </summary>
		public override void _VCL_RegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_RejectedOutputPin );

			base._VCL_RegisterPins();
		}

		public override void _VCL_UnRegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_RejectedOutputPin );

			base._VCL_UnRegisterPins();
		}

		/// <summary>
		/// AddReffInt skips registration while the handle is zero. Once a real handle exists, the
		/// stored delegate chain is handed to CheckReff here, before the base restores its own
		/// state.
		/// </summary>
		public override void VCL_PopulateFromStorage()
		{
			IntPtr aHandle = Get_Own_Handle();

			if( aHandle != IntPtr.Zero )
			{
				__m_VCL_OnPatternDetected.Dispatch.CheckReff( aHandle, __m_VCL_OnPatternDetected.Value );
			}

			base.VCL_PopulateFromStorage();
		}

        static PatternDetector()
		{
			Vcl.TGlobalMap.RegisterVclName( "TSLPatternDetector", "Ixvotix.SignalLab.PatternDetector" );
		}

        public static void ____ForceInit____(){}

		/// <summary>
		/// Discards the pattern collection's temporary storage before the base discards its own.
		/// </summary>
		public override void VCL_DestroyIntStorage()
		{
			__m_VCL_Patterns.VCL_DestroyIntStorage();
			base.VCL_DestroyIntStorage();
		}

		/// <summary>
		/// Returns at once while m_InUpdate is non-zero; the container and root constructors hold
		/// it at one during their own initialization. Otherwise defaults are re-run, and temporary
		/// storage is dropped unless the call comes from AddRange.
		/// </summary>
		public override void MakeVCLInstance( bool FromAddRange )
		{
			if( m_InUpdate != 0 )
				return;

			_VCL_InitializeDefaults( false, false );
			if( !FromAddRange )
				this.VCL_DestroyIntStorage();
		}

		#endregion

		#region Construction

		/// <summary>
		/// Passes true as from_default to the base and initializes straight away. m_InUpdate stays
		/// zero, so OpenVcl's third argument is true.
		/// </summary>
		public PatternDetector() : 
			base( null, null, true )
		{
			_VCL_InitializeDefaults( false, false );
		}

		/// <summary>
		/// Raises m_InUpdate around initialization. During this call OpenVcl's third argument
		/// equals m_FromDesignMode, and a nested MakeVCLInstance returns early. FormInitSection is
		/// true exactly when a root is given.
		/// </summary>
		public PatternDetector( IComponent root ) : 
			base( null, root, false )
		{
			++m_InUpdate;
			_VCL_InitializeDefaults( null != root, false );
			--m_InUpdate;
		}

		/// <summary>
		/// Same guarded initialization as the root constructor, with FormInitSection true when a
		/// container is given.
		/// </summary>
		public PatternDetector( IContainer container ) : 
			base( container, null, false )
		{
			++m_InUpdate;
			_VCL_InitializeDefaults( null != container, false );
			--m_InUpdate;
		}

		public PatternDetector( bool FormInitSection ) : 
			base( null, null, false )
		{
			_VCL_InitializeDefaults( FormInitSection, false );
		}

		/// <summary>
		/// Guards with m_InLayerUpdate rather than m_InUpdate, so MakeVCLInstance and OpenVcl's
		/// third argument still see m_InUpdate unchanged.
		/// </summary>
		public PatternDetector( IComponent root, bool FormInitSection ) : 
			base( null, root, false )
		{
			++m_InLayerUpdate;
			_VCL_InitializeDefaults( null != root, false );
			--m_InLayerUpdate;
		}

		/// <summary>
		/// Applies no defaults and opens no native instance; whoever calls it must run
		/// initialization itself.
		/// </summary>
		protected PatternDetector( IContainer container, IComponent root, bool from_default ) : 
			base( container, root, from_default )
		{
		}

		#endregion

		#region Destruction

		static unsafe private IntPtr _LoadVCLLibrary_()
		{
			return Package.Get_Package();
		}

		/// <summary>
		/// Order matters here. The native instance is opened first, and the base then runs with
		/// Opened set to true, matching this method's own check that skips OpenVcl. The dispatcher,
		/// pin and collection are created afterwards against the open instance. The old Patterns
		/// object is detached first and disposed only after its replacement exists.
		/// </summary>
		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{
			_LoadVCLLibrary_();
			unsafe
			{
				if( !Opened )
					OpenVcl( "TSLPatternDetector", FormInitSection, ( m_FromDesignMode || ( ( m_InUpdate == 0 ) ) ), false );
				base._VCL_InitializeDefaults(FormInitSection, true);
				__m_VCL_OnPatternDetected.Dispatch = new LocalImports.PatternDetector.__t_VCL_OnPatternDetected( this );
				VclProperty.DisposeElement( ref __m_VCL_RejectedOutputPin );
                __m_VCL_RejectedOutputPin = new OpenWire.Proxy.SourcePin( this, "RejectedOutputPin" );
                OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_RejectedOutputPin );
                IDisposable _TmpPatterns = __m_VCL_Patterns;
 				Remove_VCL_Child( __m_VCL_Patterns );
                __m_VCL_Patterns = new Patterns( this, "Patterns" );
 				VclProperty.DisposeElement( ref _TmpPatterns );
			}
		}

		/// <summary>
		/// Clears native registration for the current handle, disposes the dispatcher and nulls it.
		/// The null check makes a second call, from either VCL_ReleaseDelegates or __INT_Disposed,
		/// a no-op.
		/// </summary>
		unsafe void VCL_Int_ReleaseDelegates()
		{
			IntPtr aHandle = Get_Own_Handle();

			if(  __m_VCL_OnPatternDetected.Dispatch != null )
			{
				__m_VCL_OnPatternDetected.Dispatch.ClearReff( aHandle );
				__m_VCL_OnPatternDetected.Dispatch.Dispose();
				__m_VCL_OnPatternDetected.Dispatch = null;
			}
		}

		/// <summary>
		/// Releases this class's callback before the base releases its own delegates.
		/// </summary>
		protected override void VCL_ReleaseDelegates()
		{
			VCL_Int_ReleaseDelegates();
			base.VCL_ReleaseDelegates();
		}

		/// <summary>
		/// The finalizer passes false, so __INT_Disposed skips the dispatcher release but still
		/// disposes the pin and the patterns.
		/// </summary>
		~PatternDetector()
		{
			Dispose( false );
		}

		/// <summary>
		/// The dispatcher is torn down only when disposing. The pin is then passed to OWPinDispose
		/// before its wrapper and the collection are disposed, and the base finishes last.
		/// </summary>
		protected override void __INT_Disposed( bool disposing )
		{
			if( disposing )
			{
				VCL_Int_ReleaseDelegates();
			}

			OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_RejectedOutputPin );
			VclProperty.DisposeElement( ref __m_VCL_RejectedOutputPin );
			VclProperty.DisposeElement( ref __m_VCL_Patterns );
			base.__INT_Disposed( disposing );
		}

		#endregion
	}
}
