/*
 * Exposes a native min/max analysis component as a .NET component with two OpenWire source pins
 * and a ValueChange event. A MinMaxValue struct copies min/max pairs out of a native list.
 * MakeArray walks the list proxy and reads each element's two fields through imported functions.
 * MinMax builds its event dispatcher and both pins in _VCL_InitializeDefaults, after the base
 * initialisation. The event accessors keep the managed delegate chain and the native callback
 * registration in step. On disposal the dispatcher is cleared and released only when disposing is
 * true, while both pins are disposed in either case.
 */
namespace Ixvotix.SignalLab
{
	/// <summary>
	/// Plain managed copy of a minimum and maximum; it keeps no reference to the native element it
	/// was read from.
	/// </summary>
	public struct MinMaxValue
	{
		public double Min;
		public double Max;
		/// <summary>
		/// The array length is the proxy's count, so a count of 0 gives an empty array. Each
		/// element costs two native calls: a count of 2 means two iterations and four field reads.
		/// </summary>
		public static MinMaxValue[] MakeArray( global::Ixvotix.IArrayListProxy AListProxy ) 
		{ 
			uint _count = AListProxy.GetCount();
			MinMaxValue[] _result = new MinMaxValue[ _count ];
			for( uint i = 0; i < _count; ++i )
			{
				// The item is a native element handle, passed unchanged to the field getters
				// below.
				global::System.IntPtr _element = AListProxy.GetItem( i );
				_result[ i ].Min = global::Ixvotix.SignalLab.LocalImports.MinMaxValue.SLMinMax_o_TSLMinMaxValue_o_GetField_o_Min( _element );
				_result[ i ].Max = global::Ixvotix.SignalLab.LocalImports.MinMaxValue.SLMinMax_o_TSLMinMaxValue_o_GetField_o_Max( _element );
			}
			return _result;
		}
	}
} // Ixvotix.SignalLab

namespace Ixvotix.SignalLab.LocalImports
{
	/// <summary>
	/// P/Invoke readers for the Min and Max fields of a native element handle.
	/// </summary>
	internal class MinMaxValue
	{
		const string sLibraryName = "VSSignalLabPkg260.bpl";
		
		[global::System.Runtime.InteropServices.DllImport(sLibraryName, EntryPoint = "SLMinMax_o_TSLMinMaxValue_o_GetField_o_Min",SetLastError = true)]
		extern public static double SLMinMax_o_TSLMinMaxValue_o_GetField_o_Min(global::System.IntPtr _Instance);

		[global::System.Runtime.InteropServices.DllImport(sLibraryName, EntryPoint = "SLMinMax_o_TSLMinMaxValue_o_GetField_o_Max",SetLastError = true)]
		extern public static double SLMinMax_o_TSLMinMaxValue_o_GetField_o_Max(global::System.IntPtr _Instance);
	} // MinMaxValue
} // Ixvotix.SignalLab.LocalImports

namespace Ixvotix.SignalLab
{
	[global::System.ComponentModel.TypeConverterAttribute(typeof(global::Vcl.VCLCopmonentConverter))]
	[global::System.Drawing.ToolboxBitmapAttribute(typeof(global::LPResFinder), "Ixvotix.SignalLab.MinMax.bmp")]
	[global::System.ComponentModel.Designer(@"Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
	[global::System.ComponentModel.ToolboxItem(true)]
	[global::System.ComponentModel.Description(@"Finds the minimal and maximal values in the buffer.")]
	public class MinMax : 
		global::Ixvotix.SignalLab.TypedBasicAnalysis<global::Ixvotix.SignalLab.MinMaxValue>
	{
		/// <summary>
		/// Created and registered in _VCL_InitializeDefaults, replaced by the setter, released in
		/// __INT_Disposed.
		/// </summary>
		private global::OpenWire.Proxy.SourcePin __m_VCL_MinOutputPin;
		private global::OpenWire.Proxy.SourcePin __m_VCL_MaxOutputPin;
		/// <summary>
		/// Pairs the managed delegate chain in Value with a Dispatch object that registers or
		/// clears the native callback.
		/// </summary>
		private global::Vcl.VclEventStorage<global::Ixvotix.BasicLab.RealRangeNotifyEvent, global::Ixvotix.SignalLab.LocalImports.MinMax.__t_VCL_OnValueChange> __m_VCL_OnValueChange;
		static MinMax()
		{
			global::Vcl.TGlobalMap.RegisterVclName( "TSLMinMax", "Ixvotix.SignalLab.MinMax" );
		}
		
		public static void ____ForceInit____()
		{
		}
		
		/// <summary>
		/// When a native handle exists, gives the dispatcher the current handle and delegate chain
		/// through CheckReff before the base restores its own state.
		/// </summary>
		public override void VCL_PopulateFromStorage()
		{
			global::System.IntPtr _instance = Get_Own_Handle();
			if (_instance != global::System.IntPtr.Zero)
			{
				this.__m_VCL_OnValueChange.Dispatch.CheckReff( _instance, this.__m_VCL_OnValueChange.Value );
			}
			base.VCL_PopulateFromStorage();
		}
		[global::System.ComponentModel.Description(@"Occurs when a new value has been calculated and is available.")]
		public event	global::Ixvotix.BasicLab.RealRangeNotifyEvent	ValueChange{
			add
			{
				// Delegate.Combine returns the new handler alone when Value is null. The whole
				// resulting chain, not just the new handler, is passed with the current handle to
				// AddReff.
				this.__m_VCL_OnValueChange.Value = (global::Ixvotix.BasicLab.RealRangeNotifyEvent)global::System.Delegate.Combine(this.__m_VCL_OnValueChange.Value, value);
				this.__m_VCL_OnValueChange.Dispatch.AddReff( Get_Own_Handle(), this.__m_VCL_OnValueChange.Value );
			}
			remove
			{
				// Delegate.Remove returns null once the last handler is removed, so RemoveReff
				// then receives a null chain.
				this.__m_VCL_OnValueChange.Value = (global::Ixvotix.BasicLab.RealRangeNotifyEvent)global::System.Delegate.Remove(this.__m_VCL_OnValueChange.Value, value);
				this.__m_VCL_OnValueChange.Dispatch.RemoveReff( Get_Own_Handle(), this.__m_VCL_OnValueChange.Value );
			}		
		}
		[global::System.ComponentModel.Description( @"Min Value sample Real(double) data Output Pin." )]
		[global::System.ComponentModel.Category( "OpenWire" )]
		[global::System.ComponentModel.Browsable(true)]
		[global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public virtual global::OpenWire.Proxy.SourcePin MinOutputPin
		{
			get
			{
				return __m_VCL_MinOutputPin;
			}
			set
			{
				// The previous pin is kept in OldInstance because DisposeElement works on the
				// field by reference. The new value is wrapped in a fresh SourcePin named
				// "MinOutputPin" and registered before the old instance is disposed.
				var OldInstance = MinOutputPin;
				global::Vcl.VclProperty.DisposeElement<global::OpenWire.Proxy.SourcePin>(ref __m_VCL_MinOutputPin);
				__m_VCL_MinOutputPin = new global::OpenWire.Proxy.SourcePin( this, "MinOutputPin", value );
				global::OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_MinOutputPin );
				OldInstance.Dispose();
			}
		}
		[global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[global::System.ComponentModel.Category( "OpenWire" )]
		[global::System.ComponentModel.Description( @"Max Value sample Real(double) data Output Pin." )]
		[global::System.ComponentModel.Browsable(true)]
		public virtual global::OpenWire.Proxy.SourcePin MaxOutputPin
		{
			get
			{
				return __m_VCL_MaxOutputPin;
			}
			set
			{
				// Same replacement sequence as MinOutputPin, using the "MaxOutputPin" name.
				var OldInstance = MaxOutputPin;
				global::Vcl.VclProperty.DisposeElement<global::OpenWire.Proxy.SourcePin>(ref __m_VCL_MaxOutputPin);
				__m_VCL_MaxOutputPin = new global::OpenWire.Proxy.SourcePin( this, "MaxOutputPin", value );
				global::OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_MaxOutputPin );
				OldInstance.Dispose();
			}
		}
		/// <summary>
		/// Registers both output pins before the base registers its own.
		/// </summary>
		public override void _VCL_RegisterPins()
		{
			global::OpenWire.Proxy.Pin.OWPinRegister( this.__m_VCL_MinOutputPin );
			global::OpenWire.Proxy.Pin.OWPinRegister( this.__m_VCL_MaxOutputPin );
			base._VCL_RegisterPins();
		}
		/// <summary>
		/// Reports both pins as deleted before the base unregisters its pins.
		/// </summary>
		public override void _VCL_UnRegisterPins()
		{
			global::OpenWire.Proxy.Pin.OWPinDeleted( this.__m_VCL_MinOutputPin );
			global::OpenWire.Proxy.Pin.OWPinDeleted( this.__m_VCL_MaxOutputPin );
			base._VCL_UnRegisterPins();
		}

		/// <summary>
		/// Skipped while m_InUpdate is nonzero. Otherwise it reopens the native instance and, when
		/// not called from an add-range path, drops internal storage.
		/// </summary>
		public override void MakeVCLInstance( bool FromAddRange )
		{
			if(m_InUpdate != 0)
				return;
			
			_VCL_InitializeDefaults( false, false);
			
			if( ! FromAddRange )
				VCL_DestroyIntStorage();

		}
		
		/// <summary>
		/// The constructors follow the same m_InUpdate and m_InLayerUpdate pattern as the other
		/// components, and all but the protected one end in _VCL_InitializeDefaults.
		/// </summary>
		public MinMax() : base( null, null, true )
		{
			_VCL_InitializeDefaults( false, false);
		}
		
		public MinMax( global::System.ComponentModel.IComponent root ) : base( null, root, false )
		{
			++m_InUpdate;
			_VCL_InitializeDefaults( root != null, false);
			--m_InUpdate;
		}
		
		public MinMax( global::System.ComponentModel.IContainer container ) : base( container, null, false )
		{
			++m_InUpdate;
			_VCL_InitializeDefaults( container != null, false);
			--m_InUpdate;
		}

		public MinMax( bool FormInitSection ) : base( null, null, false )
		{
			_VCL_InitializeDefaults( FormInitSection, false);
		}
		
		public MinMax( global::System.ComponentModel.IComponent root, bool FormInitSection ) : base( null, root, false )
		{
			++m_InLayerUpdate;
			_VCL_InitializeDefaults( root != null, false);
			--m_InLayerUpdate;
		}

		protected MinMax( global::System.ComponentModel.IContainer container, global::System.ComponentModel.IComponent root, bool from_default ) : base( container, root, from_default )
		{}
		private static global::System.IntPtr _LoadVCLLibrary_()
		{
			return Ixvotix.SignalLab.Package.Get_Package();
		}
		
		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{	
			_LoadVCLLibrary_();
			if( !Opened )
			{		
                // The third argument is true in design mode or when m_InUpdate is 0.
                OpenVcl( @"TSLMinMax", FormInitSection, m_FromDesignMode || ( m_InUpdate == 0 ), false);
			}

			base._VCL_InitializeDefaults( FormInitSection, true ); 
			// A new dispatcher is built on every call, after the base has initialised, so it is
			// bound to this component as owner.
			this.__m_VCL_OnValueChange.Dispatch = new global::Ixvotix.SignalLab.LocalImports.MinMax.__t_VCL_OnValueChange( this ); 
			
			// Any existing pin is disposed before a new one is made, so repeated initialisation
			// through MakeVCLInstance does not leave older pins registered.
			global::Vcl.VclProperty.DisposeElement<global::OpenWire.Proxy.SourcePin>( ref __m_VCL_MinOutputPin );
			__m_VCL_MinOutputPin = new global::OpenWire.Proxy.SourcePin( this, "MinOutputPin" );
			global::OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_MinOutputPin );
			
			global::Vcl.VclProperty.DisposeElement<global::OpenWire.Proxy.SourcePin>( ref __m_VCL_MaxOutputPin );
			__m_VCL_MaxOutputPin = new global::OpenWire.Proxy.SourcePin( this, "MaxOutputPin" );
			global::OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_MaxOutputPin );

		}
		/// <summary>
		/// The null check plus resetting Dispatch to null means a second call does nothing. The
		/// native callback is cleared with the current handle before the dispatcher is disposed.
		/// </summary>
		private	void	VCL_Int_ReleaseDelegates()
		{
			global::System.IntPtr _instance = Get_Own_Handle();
			if( __m_VCL_OnValueChange.Dispatch != null )
			{
				this.__m_VCL_OnValueChange.Dispatch.ClearReff( _instance );
				this.__m_VCL_OnValueChange.Dispatch.Dispose();
				this.__m_VCL_OnValueChange.Dispatch = null;
			}
		}
 
		/// <summary>
		/// Releases this class's event dispatcher before the base releases its own delegates.
		/// </summary>
		protected override void VCL_ReleaseDelegates()
		{
            VCL_Int_ReleaseDelegates();
			base.VCL_ReleaseDelegates(); 
		}
		
		/// <summary>
		/// Passes false as the disposing flag, the value under which __INT_Disposed leaves the
		/// dispatcher alone.
		/// </summary>
		~MinMax()
        {
           this.Dispose(false);
        }
		
		/// <summary>
		/// The dispatcher is released only when disposing is true. Both pins go through
		/// OWPinDispose and DisposeElement whatever the flag, and the base runs last.
		/// </summary>
		protected override void __INT_Disposed( bool disposing )
		{
			if( disposing )
				this.VCL_Int_ReleaseDelegates();
            global::OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_MinOutputPin );
            global::OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_MaxOutputPin );
			global::Vcl.VclProperty.DisposeElement<global::OpenWire.Proxy.SourcePin>( ref __m_VCL_MinOutputPin );
			global::Vcl.VclProperty.DisposeElement<global::OpenWire.Proxy.SourcePin>( ref __m_VCL_MaxOutputPin );
			base.__INT_Disposed( disposing );
		}
	} // MinMax
} // Ixvotix.SignalLab

namespace Ixvotix.SignalLab.LocalImports
{
	/// <summary>
	/// P/Invoke declarations for the pin properties and, in the nested class, for the ValueChange
	/// callback.
	/// </summary>
	internal class MinMax
	{
		const string sLibraryName = "VSSignalLabPkg260.bpl";
		
		[global::System.Runtime.InteropServices.DllImport(sLibraryName, EntryPoint = "SLMinMax_o_TSLMinMax_o_GetProperty_o_MinOutputPin",SetLastError = true)]
		extern public static global::System.IntPtr SLMinMax_o_TSLMinMax_o_GetProperty_o_MinOutputPin(global::System.IntPtr _Instance);

		[global::System.Runtime.InteropServices.DllImport(sLibraryName, EntryPoint = "SLMinMax_o_TSLMinMax_o_SetProperty_o_MinOutputPin",SetLastError = true)]
		extern public static void SLMinMax_o_TSLMinMax_o_SetProperty_o_MinOutputPin(global::System.IntPtr _Instance, global::System.IntPtr _Value);


		[global::System.Runtime.InteropServices.DllImport(sLibraryName, EntryPoint = "SLMinMax_o_TSLMinMax_o_GetProperty_o_MaxOutputPin",SetLastError = true)]
		extern public static global::System.IntPtr SLMinMax_o_TSLMinMax_o_GetProperty_o_MaxOutputPin(global::System.IntPtr _Instance);

		[global::System.Runtime.InteropServices.DllImport(sLibraryName, EntryPoint = "SLMinMax_o_TSLMinMax_o_SetProperty_o_MaxOutputPin",SetLastError = true)]
		extern public static void SLMinMax_o_TSLMinMax_o_SetProperty_o_MaxOutputPin(global::System.IntPtr _Instance, global::System.IntPtr _Value);

		/// <summary>
		/// Binds the shared real-range event handler base to this component's native set and clear
		/// entry points.
		/// </summary>
		internal class __t_VCL_OnValueChange : global::Ixvotix.BasicLab._TSLRealRangeNotifyEvent_EventHandler_
		{
			
			[global::System.Runtime.InteropServices.DllImport(sLibraryName, EntryPoint="SLMinMax_o_TSLMinMax_o_SetProperty_o_OnValueChange", SetLastError=true)]
			extern private static global::System.IntPtr SLMinMax_o_TSLMinMax_o_SetProperty_o_OnValueChange(global::System.IntPtr _Instance, CallbackDelegateType CallbackFunc, global::System.IntPtr CallbackInstance);			
			[global::System.Runtime.InteropServices.DllImport(sLibraryName, EntryPoint="SLMinMax_o_TSLMinMax_o_ClearProperty_o_OnValueChange", SetLastError=true)]
			extern private static void SLMinMax_o_TSLMinMax_o_ClearProperty_o_OnValueChange(global::System.IntPtr _Instance);
			public __t_VCL_OnValueChange( object aOwner ) : base( aOwner)
			{
			}
			/// <summary>
			/// Hands the native side the callback and an instance pointer; the returned pointer is
			/// not used.
			/// </summary>
			protected override void RegisterDelegate( global::System.IntPtr aVCLHandle, CallbackDelegateType aDelegate, global::System.IntPtr aInstance )
			{
				SLMinMax_o_TSLMinMax_o_SetProperty_o_OnValueChange(aVCLHandle, aDelegate, aInstance);
			}
			/// <summary>
			/// Removes any callback registered on the given native handle.
			/// </summary>
			protected override void ClearDelegate( global::System.IntPtr aVCLHandle )
			{
				SLMinMax_o_TSLMinMax_o_ClearProperty_o_OnValueChange(aVCLHandle);
			}
		}
	} // MinMax
} // Ixvotix.SignalLab.LocalImports
