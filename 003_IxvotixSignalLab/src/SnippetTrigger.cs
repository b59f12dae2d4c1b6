/*
 * Wraps a native component that, by its description, watches for a signal crossing a level and
 * takes a data snippet around it. The managed class holds proxy objects for its two pins, its
 * snippet and trigger settings, and its triggered event. The nested import class declares the
 * native entry points that read and write those properties and hook the event callback.
 * Construction runs _VCL_InitializeDefaults, which opens the native instance under its registered
 * class name, initializes the base class, and then recreates each pin, settings object and the
 * event dispatcher. Disposal releases delegates, pins and settings objects before handing off to
 * the base class.
 */
namespace Ixvotix.SignalLab
{
	[System.ComponentModel.TypeConverter(typeof(Vcl.VCLCopmonentConverter))]
	[System.ComponentModel.Description("Detects passing trough a level and takes a data snippet around it.")]
	[System.ComponentModel.Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
	[System.ComponentModel.ToolboxItem(true)]
	[System.Drawing.ToolboxBitmap(typeof(global::LPResFinder), "Ixvotix.SignalLab.SnippetTrigger.bmp")]
	public class SnippetTrigger : Ixvotix.BasicLab.CommonRealFilter
	{
		/// <summary>
		/// Pin proxies are replaced rather than changed in place, by the property setters and by
		/// _VCL_InitializeDefaults, and each new proxy is registered when it is created.
		/// </summary>
		OpenWire.Proxy.SinkPin __m_VCL_TriggerInputPin;
		OpenWire.Proxy.SourcePin __m_VCL_TriggerOutputPin;
		/// <summary>
		/// Value holds the combined managed delegate, and Dispatch holds the object that forwards
		/// native callbacks. Dispatch is created in _VCL_InitializeDefaults and set back to null by
		/// VCL_Int_ReleaseDelegates.
		/// </summary>
		Vcl.VclEventStorage<TriggerEvent, LocalImports.SnippetTrigger.__t_VCL_OnTriggered /**/> __m_VCL_OnTriggered;
		/// <summary>
		/// Settings objects are created with this component as parent. Before one is replaced, the
		/// old one is removed from the child list and then disposed.
		/// </summary>
		DataSnippet __m_VCL_Snippet;
		Trigger __m_VCL_Trigger;
		
		/// <summary>
		/// Runs once for the type and records the pairing of the native class name with this
		/// managed type name in the global map.
		/// </summary>
		static SnippetTrigger()
		{
			Vcl.TGlobalMap.RegisterVclName( "TSLSnippetTrigger", "Ixvotix.SignalLab.SnippetTrigger" );
		}
		
		/// <summary>
		/// Empty on purpose: calling it is enough to make the static constructor above run.
		/// </summary>
		static public void ____ForceInit____() {}
		
		/// <summary>
		/// Before the base class reloads from storage, this re-checks the dispatcher's native
		/// registration against the current delegate. It does so only when the component already
		/// has a non-zero native handle.
		/// </summary>
		public override void VCL_PopulateFromStorage()
		{
			nint Self = Get_Own_Handle();
			if( Self != System.IntPtr.Zero )
			{
				__m_VCL_OnTriggered.Dispatch.CheckReff( Self, __m_VCL_OnTriggered.Value );
			}
			
			base.VCL_PopulateFromStorage();
		}
		
		
		[System.ComponentModel.Description("Occurs on trigger.")]
		public event TriggerEvent Triggered
		{
			// Each add or remove first rebuilds the combined delegate and then passes the result
			// to the dispatcher, so the native side sees the delegate after the change. Removing
			// the last handler leaves Value null.
			add { __m_VCL_OnTriggered.Value = (TriggerEvent)System.Delegate.Combine( __m_VCL_OnTriggered.Value, value ); __m_VCL_OnTriggered.Dispatch.AddReff( Get_Own_Handle(), __m_VCL_OnTriggered.Value ); }
			remove { __m_VCL_OnTriggered.Value = (TriggerEvent)System.Delegate.Remove( __m_VCL_OnTriggered.Value, value ); __m_VCL_OnTriggered.Dispatch.RemoveReff( Get_Own_Handle(), __m_VCL_OnTriggered.Value ); }
		}
		
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Category("OpenWire")]
		[System.ComponentModel.Description("The external triggering input pin of the component.")]
		public virtual OpenWire.Proxy.SinkPin TriggerInputPin
		{
			get { return __m_VCL_TriggerInputPin; }
			// Builds a new proxy from the given pin instead of storing that pin, registers the new
			// proxy, and then disposes the proxy that was current when the call began.
			set
			{
				OpenWire.Proxy.SinkPin OldValue = TriggerInputPin;
				
				Vcl.VclProperty.DisposeElement( ref __m_VCL_TriggerInputPin );
				__m_VCL_TriggerInputPin = new OpenWire.Proxy.SinkPin(this, "TriggerInputPin", value);
				OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_TriggerInputPin );
				
				OldValue.Dispose();

			}
		}
		
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Category("OpenWire")]
		[System.ComponentModel.Description("The external triggering output pin of the component.")]
		public virtual OpenWire.Proxy.SourcePin TriggerOutputPin
		{
			get { return __m_VCL_TriggerOutputPin; }
			// Follows the same replace, register and dispose sequence as the input pin setter, but
			// with a source pin.
			set
			{
				OpenWire.Proxy.SourcePin OldValue = TriggerOutputPin;
				
				Vcl.VclProperty.DisposeElement( ref __m_VCL_TriggerOutputPin );
				__m_VCL_TriggerOutputPin = new OpenWire.Proxy.SourcePin(this, "TriggerOutputPin", value);
				OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_TriggerOutputPin );
				
				OldValue.Dispose();

			}
		}
		
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Description("Specifies the snippet settings.")]
		public virtual DataSnippet Snippet
		{
			get { return __m_VCL_Snippet; }
			// Copies the given settings into a new child object owned by this component. The
			// object passed in is disposed afterwards, so a caller must not keep using it after
			// the assignment.
			set 
			{
				System.IDisposable OldValue = __m_VCL_Snippet;
				Remove_VCL_Child(__m_VCL_Snippet);
				__m_VCL_Snippet = new DataSnippet(this, "Snippet", value);
				
				Vcl.VclProperty.DisposeElement( ref OldValue );
				value.Dispose();
				
			}
		}
		
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[System.ComponentModel.Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Description("Specifies the trigger settings.")]
		public virtual Trigger Trigger
		{
			get { return __m_VCL_Trigger; }
			// Uses the same copy-then-dispose handling as the Snippet setter. The caller's Trigger
			// object is disposed once its settings have been copied.
			set 
			{
				System.IDisposable OldValue = __m_VCL_Trigger;
				Remove_VCL_Child(__m_VCL_Trigger);
				__m_VCL_Trigger = new Trigger(this, "Trigger", value);
				
				Vcl.VclProperty.DisposeElement( ref OldValue );
				value.Dispose();
				
			}
		}
		
		
		/// <summary>
		/// Registers this class's two pins before the base class registers its own.
		/// _VCL_UnRegisterPins deletes the same pair in the same order.
		/// </summary>
		public override void _VCL_RegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_TriggerInputPin );
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_TriggerOutputPin );
			base._VCL_RegisterPins();
		}
		
		public override void _VCL_UnRegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_TriggerInputPin );
			OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_TriggerOutputPin );
			base._VCL_UnRegisterPins();
		}
		
		/// <summary>
		/// Releases the internal storage of both settings objects before the base class releases
		/// its own.
		/// </summary>
		public override void VCL_DestroyIntStorage()
		{
			// SnippetTrigger
			
			__m_VCL_Snippet.VCL_DestroyIntStorage();
			__m_VCL_Trigger.VCL_DestroyIntStorage();
			base.VCL_DestroyIntStorage();
		}
		
		/// <summary>
		/// Does its work only outside an update, that is, when m_InUpdate is zero. It
		/// re-initializes the native instance and, unless the call comes from a range add, then
		/// destroys the internal storage.
		/// </summary>
		public override void MakeVCLInstance( bool FromAddRange )
		{
			if( m_InUpdate == 0 )
			{
				_VCL_InitializeDefaults( false, false );
				if( !FromAddRange )
					VCL_DestroyIntStorage();
			}
		}
		
		/// <summary>
		/// Tells the base class this is a default construction (from_default true) and initializes
		/// without raising m_InUpdate.
		/// </summary>
		public SnippetTrigger() : base( null, null, true )
		{
			_VCL_InitializeDefaults( false, false );
		}
		
		/// <summary>
		/// Raises m_InUpdate during initialization, so OpenVcl gets false as its third argument
		/// unless m_FromDesignMode is set. The form-init flag is true whenever root is non-null.
		/// </summary>
		public SnippetTrigger( System.ComponentModel.IComponent root) : base( null, root, false )
		{
			m_InUpdate++;
			_VCL_InitializeDefaults( root != null, false );
			m_InUpdate--;
		}
		
		/// <summary>
		/// Same as the root constructor, except the container goes to the base class and decides
		/// the form-init flag.
		/// </summary>
		public SnippetTrigger( System.ComponentModel.IContainer container) : base( container, null, false )
		{
			m_InUpdate++;
			_VCL_InitializeDefaults( container != null, false );
			m_InUpdate--;
		}
		
		public SnippetTrigger(bool FormInitSection) : base( null, null, false )
		{
			_VCL_InitializeDefaults( FormInitSection, false );
		}
		
		/// <summary>
		/// Raises m_InLayerUpdate instead of m_InUpdate during initialization and passes root !=
		/// null as the form-init flag.
		/// </summary>
		public SnippetTrigger(  System.ComponentModel.IComponent root, bool FormInitSection) : base( null, root, false )
		{
			m_InLayerUpdate++;
			_VCL_InitializeDefaults( root != null, false );
			m_InLayerUpdate--;
		}

		/// <summary>
		/// Runs no initialization here, so the pins, settings objects and dispatcher stay unset
		/// until _VCL_InitializeDefaults is called.
		/// </summary>
		protected SnippetTrigger( System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default ) :
			base( container, root, from_default )
		{
		}
		
		/// <summary>
		/// Returns the package handle. _VCL_InitializeDefaults calls it but ignores the result.
		/// </summary>
		static nint _LoadVCLLibrary_()
		{
			return Package.Get_Package();
		}
		
		/// <summary>
		/// The order matters. The native instance is opened, and the base class is initialized with
		/// Opened true, before this class builds its own objects, which take this component as
		/// owner. Every pin and settings object is disposed or removed before its replacement is
		/// made, so each call leaves one of each.
		/// </summary>
		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{
			_LoadVCLLibrary_();
			if( !Opened )
			{
				OpenVcl( "TSLSnippetTrigger", FormInitSection, m_FromDesignMode || m_InUpdate == 0, false );
			}
			base._VCL_InitializeDefaults( FormInitSection, true );
			
			
			// SnippetTrigger
			__m_VCL_OnTriggered.Dispatch = new LocalImports.SnippetTrigger.__t_VCL_OnTriggered( this );
			Vcl.VclProperty.DisposeElement( ref __m_VCL_TriggerInputPin );
			__m_VCL_TriggerInputPin = new OpenWire.Proxy.SinkPin( this, "TriggerInputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_TriggerInputPin );
			Vcl.VclProperty.DisposeElement( ref __m_VCL_TriggerOutputPin );
			__m_VCL_TriggerOutputPin = new OpenWire.Proxy.SourcePin( this, "TriggerOutputPin" );
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_TriggerOutputPin );
			
			// The old settings object is kept in RefObj because it is taken out of the child list
			// before being disposed, and the new one is built in between.
			System.IDisposable RefObj;
			RefObj = __m_VCL_Snippet;
			Remove_VCL_Child(__m_VCL_Snippet);
			__m_VCL_Snippet = new DataSnippet(this, "Snippet");
			Vcl.VclProperty.DisposeElement( ref RefObj );
			
			RefObj = __m_VCL_Trigger;
			Remove_VCL_Child(__m_VCL_Trigger);
			__m_VCL_Trigger = new Trigger(this, "Trigger");
			Vcl.VclProperty.DisposeElement( ref RefObj );
		}
		

		/// <summary>
		/// Clears the native callback registration for this handle and disposes the dispatcher.
		/// Because Dispatch is then null, a second call does nothing.
		/// </summary>
		void VCL_Int_ReleaseDelegates()
		{
			nint Self = Get_Own_Handle();
			if( __m_VCL_OnTriggered.Dispatch != null )
			{
				__m_VCL_OnTriggered.Dispatch.ClearReff( Self );
				__m_VCL_OnTriggered.Dispatch.Dispose();
				__m_VCL_OnTriggered.Dispatch = null;
			}
		}
		
		/// <summary>
		/// Releases this class's event hookup before the base class releases its own delegates.
		/// </summary>
		protected override void VCL_ReleaseDelegates()
		{
			VCL_Int_ReleaseDelegates();
			base.VCL_ReleaseDelegates();
		}

		/// <summary>
		/// Passes false, so __INT_Disposed skips releasing delegates but still tears down the pins
		/// and settings objects.
		/// </summary>
		~SnippetTrigger()
		{
			Dispose( false );
		}
		
		protected override void __INT_Disposed( bool disposing )
		{
			if( disposing )
				VCL_Int_ReleaseDelegates();
			// OWPinDispose runs on each pin before the proxy itself is disposed and its field
			// cleared.
			OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_TriggerInputPin );
			OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_TriggerOutputPin );
			Vcl.VclProperty.DisposeElement( ref __m_VCL_TriggerInputPin );
			Vcl.VclProperty.DisposeElement( ref __m_VCL_TriggerOutputPin );
			Vcl.VclProperty.DisposeElement( ref __m_VCL_Snippet );
			Vcl.VclProperty.DisposeElement( ref __m_VCL_Trigger );
			base.__INT_Disposed( disposing );
		}
	}
}

namespace Ixvotix.SignalLab.LocalImports
{
	/// <summary>
	/// Native entry points for this component. Each takes the native instance handle, and property
	/// values cross the boundary as nint handles.
	/// </summary>
	class SnippetTrigger // (Component)
	{
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern nint SLSnippetTrigger_o_TSLSnippetTrigger_o_GetProperty_o_TriggerInputPin( nint _Instance );
		
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern void SLSnippetTrigger_o_TSLSnippetTrigger_o_SetProperty_o_TriggerInputPin( nint _Instance, nint _Value );
		
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern nint SLSnippetTrigger_o_TSLSnippetTrigger_o_GetProperty_o_TriggerOutputPin( nint _Instance );
		
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern void SLSnippetTrigger_o_TSLSnippetTrigger_o_SetProperty_o_TriggerOutputPin( nint _Instance, nint _Value );
		
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern nint SLSnippetTrigger_o_TSLSnippetTrigger_o_GetProperty_o_Snippet( nint _Instance );
		
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern void SLSnippetTrigger_o_TSLSnippetTrigger_o_SetProperty_o_Snippet( nint _Instance, nint _Value );
		
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern nint SLSnippetTrigger_o_TSLSnippetTrigger_o_GetProperty_o_Trigger( nint _Instance );
		
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern void SLSnippetTrigger_o_TSLSnippetTrigger_o_SetProperty_o_Trigger( nint _Instance, nint _Value );

		
		// Events
		// **************************************************************
		// TSLSnippetTrigger.OnTriggered
		// **************************************************************
	
		internal class __t_VCL_OnTriggered : Ixvotix.SignalLab._TSLTriggerEvent_EventHandler_
		{
			/// <summary>
			/// Dispatcher for the triggered event. The base handler decides when to register or
			/// clear, and these overrides send those calls to this component's native set and clear
			/// entry points.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
			static extern nint SLSnippetTrigger_o_TSLSnippetTrigger_o_SetProperty_o_OnTriggered( nint _Instance, CallbackDelegateType CallbackFunc, nint CallbackInstance );
	
			[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
			static extern void SLSnippetTrigger_o_TSLSnippetTrigger_o_ClearProperty_o_OnTriggered( nint _Instance );
	
			public __t_VCL_OnTriggered( object aOwner ) : base( aOwner )
			{
			}
				
			/// <summary>
			/// Passes the callback and the instance handle to the native setter, which makes them
			/// the component's OnTriggered handler.
			/// </summary>
			protected override void RegisterDelegate( nint aVCLHandle, Ixvotix.SignalLab._TSLTriggerEvent_EventHandler_.CallbackDelegateType aDelegate, nint aInstance )
			{
				SLSnippetTrigger_o_TSLSnippetTrigger_o_SetProperty_o_OnTriggered( aVCLHandle, aDelegate, aInstance );
			}
			
			/// <summary>
			/// Removes the native OnTriggered handler for the given handle.
			/// </summary>
			protected override void ClearDelegate( nint aVCLHandle )
			{
				SLSnippetTrigger_o_TSLSnippetTrigger_o_ClearProperty_o_OnTriggered( aVCLHandle );
			}
		}
	}
}
