/*
 * Wraps a native snapshot filter as a designer component whose state lives in an object reached
 * through Get_Own_Handle(). The constructors call _VCL_InitializeDefaults. It loads the native
 * package, opens the native instance, attaches the SnapshotTaken dispatcher and creates and
 * registers the three OpenWire pins. SnapShotSize goes straight to the native instance while a
 * handle exists and no temporary storage is active; otherwise the value is parked in that storage
 * and written back later by VCL_PopulateFromStorage. TakeSnapshot and the property accessors call
 * functions imported in the LocalImports class at the end. On explicit disposal the event callback
 * is cleared; in both disposal paths the pins are disposed before the base class runs.
 */
#pragma warning disable 1591

using System;

namespace Ixvotix
{
namespace SignalLab
{
	[System.Reflection.ObfuscationAttribute(Exclude=true)]
	[System.ComponentModel.ToolboxItem(true)]
	[System.Drawing.ToolboxBitmapAttribute( typeof(LPResFinder), "Ixvotix.SignalLab.Snapshot.bmp" )]
	[System.ComponentModel.Description("Takes a snapshot of the data.")]	
	[System.ComponentModel.Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
	[System.ComponentModel.TypeConverter(typeof( Vcl.VCLCopmonentConverter ))]
	public class Snapshot : 
		Ixvotix.BasicLab.CommonFilter
	{
		#region Properties

		/// <summary>
		/// Backing pin for SnapshotPin; it is replaced both by _VCL_InitializeDefaults and by the
		/// setter, and each replacement is registered with OpenWire.
		/// </summary>
		private OpenWire.Proxy.MultiSinkPin __m_VCL_SnapshotPin;
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.Category("OpenWire")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Take Snapshot Clock Input Pin.")]
		public virtual OpenWire.Proxy.MultiSinkPin SnapshotPin
		{ 
			get { return __m_VCL_SnapshotPin; }
			// The current pin is captured first so it is disposed only after the replacement,
			// built around value, has been created and registered; OutputPin and InputPin follow
			// the same order.
			set
			{
				OpenWire.Proxy.MultiSinkPin OldValue = SnapshotPin; 
				Vcl.VclProperty.DisposeElement(ref __m_VCL_SnapshotPin);
				__m_VCL_SnapshotPin = new OpenWire.Proxy.MultiSinkPin( this, "SnapshotPin", value );
				OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_SnapshotPin);
				OldValue.Dispose(); 
			}
		}

		private OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.Category("OpenWire")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("The output pin of the filter.")]
		public virtual OpenWire.Proxy.SourcePin OutputPin
		{ 
			get { return __m_VCL_OutputPin; }
			set
			{
				OpenWire.Proxy.SourcePin OldValue = OutputPin; 
				Vcl.VclProperty.DisposeElement(ref __m_VCL_OutputPin);
				__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin", value );
				OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_OutputPin);
				OldValue.Dispose(); 
			}
		}

		private OpenWire.Proxy.SinkPin __m_VCL_InputPin;
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.Category("OpenWire")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("The Input Pin of the filter.")]
		public virtual OpenWire.Proxy.SinkPin InputPin
		{ 
			get { return __m_VCL_InputPin; }
			set
			{
				OpenWire.Proxy.SinkPin OldValue = InputPin; 
				Vcl.VclProperty.DisposeElement(ref __m_VCL_InputPin);
				__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin", value );
				OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_InputPin);
				OldValue.Dispose(); 
			}
		}

		/// <summary>
		/// Buffers property values while they cannot or should not go to the native instance;
		/// VclTmpStorage records whether a value was actually assigned, so only assigned values are
		/// applied later.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage<int> SnapShotSize;
		}

		/// <summary>
		/// Null means SnapShotSize reads and writes go to the native instance; non-null means they
		/// are buffered here.
		/// </summary>
		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__ = null;

		public override bool Get_Has_Storage() { return !( __VCL_TMP_Storage__ == null ); }
		/// <summary>
		/// Storage is created only once; an existing storage keeps whatever values were already
		/// parked in it.
		/// </summary>
		public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ LocalStorage = new __T_VCL_TMP_STORAGE__();
				// The field is still null during this read, so the SnapShotSize getter returns the
				// native value rather than consulting the empty storage, and that value is
				// preserved for VCL_PopulateFromStorage.
				if( Get_Own_Handle() != IntPtr.Zero )
					LocalStorage.SnapShotSize.Set( SnapShotSize );

				__VCL_TMP_Storage__ = LocalStorage;
			}

			base.VCL_PopulateStorage( InvalidateHandle );

		}

		/// <summary>
		/// Acts only when a native handle exists; otherwise the storage stays in place for a later
		/// call.
		/// </summary>
		public override void VCL_PopulateFromStorage()
		{
			IntPtr handle = Get_Own_Handle();
			if( handle != IntPtr.Zero )
			{
				if( __VCL_TMP_Storage__ != null )
				{
					__T_VCL_TMP_STORAGE__ LocalStorage = __VCL_TMP_Storage__;
					// The storage is detached before the value is applied, so the SnapShotSize
					// setter writes to the native instance instead of back into storage.
					__VCL_TMP_Storage__ = null;
					if( LocalStorage.SnapShotSize.IsAssigned() )
					{
   						SnapShotSize = LocalStorage.SnapShotSize.Get();
					}

				}

				// Hands the dispatcher the now valid handle together with the current handler
				// list, since handlers may have been added while Get_Own_Handle() returned
				// something else.
				__m_VCL_SnapshotTaken.Dispatch.CheckReff( handle, __m_VCL_SnapshotTaken.Value );
			}
			base.VCL_PopulateFromStorage();
		}

		/// <summary>
		/// Pairs the managed handler list (Value) with the dispatcher that links it to the native
		/// OnSnapshot callback.
		/// </summary>
		private Vcl.VclEventStorage<SnapshotEvent, Ixvotix.SignalLab.LocalImports.Snapshot.__t_VCL_SnapshotTaken> __m_VCL_SnapshotTaken;
		[System.ComponentModel.Description("Occurs on snapshot.")]
		public event SnapshotEvent SnapshotTaken
		{
			add
			{ 
				// The managed list is updated before the dispatcher sees it, so AddReff and
				// RemoveReff always receive the list after the change.
				__m_VCL_SnapshotTaken.Value += value;
				__m_VCL_SnapshotTaken.Dispatch.AddReff( Get_Own_Handle(), __m_VCL_SnapshotTaken.Value );
			}
			remove
			{
				__m_VCL_SnapshotTaken.Value -= value;
				__m_VCL_SnapshotTaken.Dispatch.RemoveReff( Get_Own_Handle(), __m_VCL_SnapshotTaken.Value );
			}
		}

		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue( 1024 )]
		[System.ComponentModel.Description("Specifies the size of the snapshot buffer.")]
		[System.ComponentModel.Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof( System.Drawing.Design.UITypeEditor ))]
		public virtual int SnapShotSize
		{
			// The fallback 1024 matches the DefaultValue attribute and is returned only when
			// neither storage nor a native instance supplies a value.
			get	{ return __VCL_Getter_SnapShotSize( 1024 );	}
			set
			{
				// With no handle, storage is created on demand. For example, setting 2048 before
				// the handle exists stores 2048, and the getter then returns 2048 from storage
				// until VCL_PopulateFromStorage applies it natively.
				if( ( Get_Own_Handle() == IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ) )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__.SnapShotSize.Set( value );
					return;
				}

				Ixvotix.SignalLab.LocalImports.Snapshot.SLSnapshot_o_TSLSnapshot_o_SetProperty_o_SnapShotSize( Get_Own_Handle(), value );
			}
		}

		/// <summary>
		/// Lookup order is assigned storage value, then native instance, then the supplied default;
		/// with no storage and no handle the result is _default_value_.
		/// </summary>
		protected int __VCL_Getter_SnapShotSize( int _default_value_ )
		{
			if( ( __VCL_TMP_Storage__ != null ) && __VCL_TMP_Storage__.SnapShotSize.IsAssigned() )
				return __VCL_TMP_Storage__.SnapShotSize.Get();

			if( Get_Own_Handle() != IntPtr.Zero )
				return Ixvotix.SignalLab.LocalImports.Snapshot.SLSnapshot_o_TSLSnapshot_o_GetProperty_o_SnapShotSize( Get_Own_Handle() );
			
			return _default_value_;
		}

		#endregion Properties

		#region Methods
	
		/// <summary>
		/// Unlike SnapShotSize there is no buffering: the call always goes directly to the native
		/// method with the current handle.
		/// </summary>
		public void TakeSnapshot()
		{
			Ixvotix.SignalLab.LocalImports.Snapshot.SLSnapshot_o_TSLSnapshot_o_Method_o_TakeSnapshot(Get_Own_Handle());
		}
		#endregion Methods

		/// <summary>
		/// Re-registers the existing pin objects with OpenWire before the base class registers its
		/// own.
		/// </summary>
		public override void _VCL_RegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_SnapshotPin);
			OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_OutputPin);
			OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_InputPin);

			base._VCL_RegisterPins();
			
		}

		public override void _VCL_UnRegisterPins()
		{
			OpenWire.Proxy.Pin.OWPinDeleted(__m_VCL_SnapshotPin);
			OpenWire.Proxy.Pin.OWPinDeleted(__m_VCL_OutputPin);
			OpenWire.Proxy.Pin.OWPinDeleted(__m_VCL_InputPin);

			base._VCL_UnRegisterPins();
			
		}

		/// <summary>
		/// Discards buffered values without applying them to the native instance.
		/// </summary>
		public override void VCL_DestroyIntStorage()
		{
			__VCL_TMP_Storage__ = null;

			base.VCL_DestroyIntStorage();
			
		}

		/// <summary>
		/// Reinitializes only when m_InUpdate is zero, so it does nothing while a constructor that
		/// raises m_InUpdate is running; unless called from AddRange, buffered values are then
		/// dropped.
		/// </summary>
		public override void MakeVCLInstance(bool FromAddRange)
		{
			if(m_InUpdate == 0)

			{
				_VCL_InitializeDefaults(false, false);

				if( ! FromAddRange )
					VCL_DestroyIntStorage();
			}
		}

		#region Constructor
		/// <summary>
		/// Maps the native class name to this managed type in TGlobalMap.
		/// </summary>
		static Snapshot()
		{
			Vcl.TGlobalMap.RegisterVclName( "TSLSnapshot", "Ixvotix.SignalLab.Snapshot" );
		}

		/// <summary>
		/// Calling this empty method is enough to make the runtime run the static constructor and
		/// its registration.
		/// </summary>
		public static void ____ForceInit____()
		{
		}

		private static IntPtr _LoadVCLLibrary_() // Use an actual method to ensure that the library is loaded before initializing the arrays 
		{
			return Package.Get_Package();
		}

		public Snapshot() : base( null, null, true )
		{

			 _VCL_InitializeDefaults( false, false );
		}

		/// <summary>
		/// m_InUpdate is raised around initialization, so OpenVcl's third argument is true only if
		/// m_FromDesignMode is set, and MakeVCLInstance stays idle meanwhile.
		/// </summary>
		public Snapshot( System.ComponentModel.IComponent root ) : base( null, root, false )
		{
			m_InUpdate++;

			 _VCL_InitializeDefaults( root != null, false );

			m_InUpdate--;
		}

		public Snapshot( System.ComponentModel.IContainer container ) : base( container, null, false )
		{
			m_InUpdate++;
			 _VCL_InitializeDefaults( container != null, false );
			m_InUpdate--;
		}

		public Snapshot( bool FormInitSection ) : base( null, null, false )
		{
			 _VCL_InitializeDefaults( FormInitSection, false );
		}
		
		public Snapshot( System.ComponentModel.IComponent root, bool FormInitSection ) : base( null, root, false )
		{
			m_InLayerUpdate ++;

			 _VCL_InitializeDefaults( root != null, false );

			m_InLayerUpdate --;
		}
		
		/// <summary>
		/// Runs no initialization of its own; code using this overload has to call
		/// _VCL_InitializeDefaults itself.
		/// </summary>
		protected Snapshot(
			 System.ComponentModel.IContainer container
			, System.ComponentModel.IComponent root
			, bool from_default ) : base( container, root, from_default )
		{
		}
		
		/// <summary>
		/// Order matters: the package is loaded before OpenVcl, and the dispatcher and pins are
		/// created only after the base class has initialized.
		/// </summary>
		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{
			_LoadVCLLibrary_();
			if( !Opened )
				OpenVcl( "TSLSnapshot", FormInitSection, m_FromDesignMode || m_InUpdate == 0, false );
			// Opened is passed as true because the native instance was just opened above.
			base._VCL_InitializeDefaults( FormInitSection, true );
			
			
			
			
			// A fresh dispatcher bound to this component is created on every initialization.
			__m_VCL_SnapshotTaken.Dispatch = new Ixvotix.SignalLab.LocalImports.Snapshot.__t_VCL_SnapshotTaken( this );
			
			Vcl.VclProperty.DisposeElement(ref __m_VCL_SnapshotPin);
			__m_VCL_SnapshotPin = new OpenWire.Proxy.MultiSinkPin( this, "SnapshotPin" );

			OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_SnapshotPin);

			Vcl.VclProperty.DisposeElement(ref __m_VCL_OutputPin);
			__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin" );

			OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_OutputPin);
			
			Vcl.VclProperty.DisposeElement(ref __m_VCL_InputPin);
			__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin" );

			OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_InputPin);

			
		}
		
		/// <summary>
		/// Clears the native callback for the handle and disposes the dispatcher; setting it to
		/// null makes repeated calls do nothing.
		/// </summary>
		private void VCL_Int_ReleaseDelegates()
		{
			IntPtr handle = Get_Own_Handle();
			
			if( __m_VCL_SnapshotTaken.Dispatch != null )
			{
				__m_VCL_SnapshotTaken.Dispatch.ClearReff( handle ); 
				__m_VCL_SnapshotTaken.Dispatch.Dispose();
				__m_VCL_SnapshotTaken.Dispatch = null;
			}
			
		}

		protected override void VCL_ReleaseDelegates()
		{
			VCL_Int_ReleaseDelegates();
			base.VCL_ReleaseDelegates();
		}


        #endregion Constructor

		#region Destructor
		~Snapshot()
		{
			Dispose(false);
		}

		/// <summary>
		/// The dispatcher is released only on explicit disposal, while the pins are disposed in
		/// both paths, first through OpenWire and then through DisposeElement.
		/// </summary>
		protected override void __INT_Disposed( bool disposing )
		{
			if( disposing )
				VCL_Int_ReleaseDelegates();

			OpenWire.Proxy.Pin.OWPinDispose(__m_VCL_SnapshotPin);
			OpenWire.Proxy.Pin.OWPinDispose(__m_VCL_OutputPin);
			OpenWire.Proxy.Pin.OWPinDispose(__m_VCL_InputPin);

			Vcl.VclProperty.DisposeElement(ref __m_VCL_SnapshotPin);
			Vcl.VclProperty.DisposeElement(ref __m_VCL_OutputPin);
			Vcl.VclProperty.DisposeElement(ref __m_VCL_InputPin);
			
			base.__INT_Disposed( disposing );
		}
		#endregion Destructor
	}
}
}
namespace Ixvotix.SignalLab.LocalImports
{
	/// <summary>
	/// Entry points imported from the native package; each one takes the native instance handle as
	/// its first argument.
	/// </summary>
	internal class Snapshot
	{
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		static extern public IntPtr SLSnapshot_o_TSLSnapshot_o_GetProperty_o_SnapshotPin(IntPtr _Instance);

		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		static extern public void SLSnapshot_o_TSLSnapshot_o_SetProperty_o_SnapshotPin(IntPtr _Instance, IntPtr _Value);

		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		static extern public IntPtr SLSnapshot_o_TSLSnapshot_o_GetProperty_o_OutputPin(IntPtr _Instance);

		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		static extern public void SLSnapshot_o_TSLSnapshot_o_SetProperty_o_OutputPin(IntPtr _Instance, IntPtr _Value);

		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		static extern public IntPtr SLSnapshot_o_TSLSnapshot_o_GetProperty_o_InputPin(IntPtr _Instance);

		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		static extern public void SLSnapshot_o_TSLSnapshot_o_SetProperty_o_InputPin(IntPtr _Instance, IntPtr _Value);

		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		static extern public int SLSnapshot_o_TSLSnapshot_o_GetProperty_o_SnapShotSize(IntPtr _Instance);

		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		static extern public void SLSnapshot_o_TSLSnapshot_o_SetProperty_o_SnapShotSize(IntPtr _Instance, int _Value);
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		static extern public void SLSnapshot_o_TSLSnapshot_o_Method_o_TakeSnapshot(IntPtr _Instance);

		/// <summary>
		/// Connects the SnapshotTaken dispatcher to the native OnSnapshot set and clear functions
		/// through RegisterDelegate and ClearDelegate.
		/// </summary>
		internal class __t_VCL_SnapshotTaken : _TSLSnapshotEvent_EventHandler_
		{
			public __t_VCL_SnapshotTaken( object aOwner ) : base( aOwner ) {}

			[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
			static extern private IntPtr SLSnapshot_o_TSLSnapshot_o_SetProperty_o_OnSnapshot(IntPtr _Instance, CallbackDelegateType CallbackFunc, IntPtr CallbackInstance);

			[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
			static extern private void SLSnapshot_o_TSLSnapshot_o_ClearProperty_o_OnSnapshot(IntPtr _Instance);
			
			protected override void RegisterDelegate( IntPtr aVCLHandle, CallbackDelegateType aDelegate, IntPtr aInstance )
			{
				SLSnapshot_o_TSLSnapshot_o_SetProperty_o_OnSnapshot( aVCLHandle, aDelegate, aInstance ); 
			}
			
			protected override void ClearDelegate( IntPtr aVCLHandle )
			{
				SLSnapshot_o_TSLSnapshot_o_ClearProperty_o_OnSnapshot( aVCLHandle );
			}
		}
	}
}
#pragma warning restore 1591
