/*
 * Wraps native signal-processing components as .NET components. Each wrapper class maps its native
 * class name in a static constructor, and loads the native packages through Package.Get_Package.
 * Its native instance is opened in _VCL_InitializeDefaults during construction.
 * ModuleInitializer.Run reaches every static constructor by calling each type's empty
 * ____ForceInit____ method through reflection. GenericIntGen also turns the native OnGenerate
 * callback into a managed Generate event, copying the handler's results back to native code. Add
 * and AddComplex own a pin list that is re-created on each initialization and disposed with the
 * component.
 */
using System;

namespace Ixvotix.SignalLab
{
/// <summary>
/// Links a native OnGenerate callback to a managed IntegerBufferGenEvent handler; subclasses supply
/// only RegisterDelegate and ClearDelegate to reach their particular native export.
/// </summary>
public abstract class _TSLIntegerBufferGenEvent_EventHandler_ : Vcl._VCLBasicEventHandler_<Ixvotix.SignalLab.IntegerBufferGenEvent>
{
	#region Default implementation

	public _TSLIntegerBufferGenEvent_EventHandler_( object aOwner ) : base( aOwner )
	{
	}

	/// <summary>
	/// Runs the handler with the owner as sender, then copies OutBuffer, Populated and Finished
	/// back into the ref parameters, so whatever the handler assigns to the args reaches the
	/// caller; P1 is not used.
	/// </summary>
	private void Dispatch(object P1, ref Ixvotix.SignalLab.IntegerBuffer P2, ref bool P3, ref bool P4)
	{
		var eventArg = new Ixvotix.SignalLab.IntegerBufferGenEventArgs(P2, P3, P4);
		mCallBack.Invoke( mOwner, eventArg );
		P2 = eventArg.OutBuffer;
		P3 = eventArg.Populated;
		P4 = eventArg.Finished;
	}

	/// <summary>
	/// Called from native code with __Instance__ holding the GCHandle pointer registered in
	/// AddReffInt, which FromIntPtr turns back into this handler. The native buffer P2 is wrapped
	/// before dispatch. The possibly replaced buffer is returned through PR2 as its proxy instance.
	/// </summary>
	private static void StaticDispatch( IntPtr __Handler__Instance__, IntPtr __Instance__, IntPtr P1, Ixvotix.Imports.ISLIntegerBuffer P2, out IntPtr PR2, out bool P_IsUsed_2, ref bool P3, ref bool P4 )
	{
		var buffer = new Ixvotix.SignalLab.IntegerBuffer( P2 );
		( ( _TSLIntegerBufferGenEvent_EventHandler_ )System.Runtime.InteropServices.GCHandle.FromIntPtr( __Instance__ ).Target).Dispatch( P1, ref buffer, ref P3, ref P4 );
		PR2 = buffer.GetDelphiProxy().GetInstance();
		// P_IsUsed_2 is reported false on every call.
		P_IsUsed_2 = false;
	}
	#endregion

	#region BasicDelegateHolder implementation
	/// <summary>
	/// Clearing the field lets the next AddReffInt register a fresh delegate.
	/// </summary>
	protected override void IntClearDelegate()
	{
		m_Delegate = null;
	}

	/// <summary>
	/// Registers at most once: while m_Delegate is set, further calls do nothing, and a zero handle
	/// skips registration until a later call brings a real one.
	/// </summary>
	protected override void AddReffInt(IntPtr aHandle)
	{
		if( ( m_Delegate == null ) && ( aHandle != IntPtr.Zero ) )
		{
			// Keeping the delegate in a field keeps it reachable by the garbage collector while
			// native code may still call the function pointer marshaled from it.
			m_Delegate = StaticDispatch;
			var vHandle = (IntPtr)GCHandle;
			RegisterDelegate( aHandle, m_Delegate, vHandle );
		}
	}
	#endregion

	/// <summary>
	/// Set only between a registering AddReffInt and the next IntClearDelegate.
	/// </summary>
	private CallbackDelegateType m_Delegate;

	/// <summary>
	/// The out and ref parameters carry the buffer proxy and the two flags back to the native
	/// caller after the managed handler has run.
	/// </summary>
	protected delegate void CallbackDelegateType ( IntPtr __Handler__Instance__, IntPtr __Instance__, IntPtr P1, Ixvotix.Imports.ISLIntegerBuffer P2, out IntPtr PR2, out bool P_IsUsed_2, ref bool P3, ref bool P4 );

	protected abstract void RegisterDelegate(IntPtr aVCLHandle, CallbackDelegateType aDelegate, IntPtr aInstance);
}

[System.ComponentModel.Description( "User defined generator for Integer data." )]
[System.ComponentModel.Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design" ) ]
[System.ComponentModel.ToolboxItem( true )]
[System.Drawing.ToolboxBitmap(typeof(LPResFinder), "Ixvotix.SignalLab.GenericIntGen.bmp")]
[System.ComponentModel.TypeConverter(typeof(Vcl.VCLCopmonentConverter))]
public class GenericIntGen : Ixvotix.BasicLab.CommonIntGen
{
	/// <summary>
	/// Pairs the combined managed Generate handlers (Value) with the native-side dispatcher
	/// (Dispatch), which _VCL_InitializeDefaults creates.
	/// </summary>
	Vcl.VclEventStorage<Ixvotix.SignalLab.IntegerBufferGenEvent, Ixvotix.SignalLab.LocalImports.GenericIntGen.__t_VCL_OnGenerate> __m_VCL_OnGenerate;
	/// <summary>
	/// Maps the native class name to this .NET type; runs once, at the latest when
	/// ModuleInitializer calls ____ForceInit____.
	/// </summary>
	static GenericIntGen()
	{
		Vcl.TGlobalMap.RegisterVclName("TSLGenericIntGen", "Ixvotix.SignalLab.GenericIntGen");
	}

	/// <summary>
	/// Has no body; calling it makes the runtime run the static constructor above first.
	/// </summary>
	public static void ____ForceInit____()
	{
	}

	#region Default implementation

	public override void VCL_PopulateFromStorage()
	{
		// When a native instance exists, the dispatcher checks its native registration against the
		// current handler list before the base restores the rest.
		var vHandle = Get_Own_Handle();
		if( vHandle != IntPtr.Zero )
			__m_VCL_OnGenerate.Dispatch.CheckReff( vHandle, __m_VCL_OnGenerate.Value );

		base.VCL_PopulateFromStorage();
	}

	[System.ComponentModel.Description( "Occurs when a new buffer of data is generated." )]
	public event Ixvotix.SignalLab.IntegerBufferGenEvent Generate
	{
		add
		{
			// AddReff and RemoveReff receive the whole combined handler list after the change, not
			// only the single handler being added or removed.
			__m_VCL_OnGenerate.Value += value;
			__m_VCL_OnGenerate.Dispatch.AddReff( Get_Own_Handle(), __m_VCL_OnGenerate.Value );
		}
		remove
		{
			__m_VCL_OnGenerate.Value -= value;
			__m_VCL_OnGenerate.Dispatch.RemoveReff( Get_Own_Handle(), __m_VCL_OnGenerate.Value );
		}
	}

	public override void MakeVCLInstance( bool FromAddRange )
	{
		// Does nothing while a constructor holds m_InUpdate above zero; otherwise it
		// re-initializes, and unless called from an add-range path also destroys the internal
		// storage.
		if (m_InUpdate == 0)
		{
			_VCL_InitializeDefaults(false, false);
			if (!FromAddRange)
				VCL_DestroyIntStorage();
		}
	}

	#region Default Create implementations
	/// <summary>
	/// Leaves m_InUpdate as it is, so OpenVcl's third argument is true whenever m_InUpdate is zero
	/// here.
	/// </summary>
	public GenericIntGen() : base( null, null, /* DefaultConstructor = */ true )
	{
		_VCL_InitializeDefaults( false, false );
	}

	public GenericIntGen( System.ComponentModel.IComponent root ) : base( null, root, false )
	{
		// Raising m_InUpdate around initialization makes OpenVcl's third argument depend on
		// m_FromDesignMode alone: starting from 0, m_InUpdate is 1 during the call, giving
		// (m_FromDesignMode || false).
		m_InUpdate ++;
		_VCL_InitializeDefaults( ( root != null ), false );
		m_InUpdate --;
	}

	public GenericIntGen( System.ComponentModel.IContainer container ) : base( container, null, false )
	{
		// Same m_InUpdate bracket as the root constructor, with the container's presence passed as
		// FormInitSection.
		m_InUpdate ++;
		_VCL_InitializeDefaults( ( container != null ), false );
		m_InUpdate --;
	}
	#endregion

	#region FromDesignMode implementations
	public GenericIntGen( bool FormInitSection ) : base( null, null, false )
	{
		_VCL_InitializeDefaults( FormInitSection, false );
	}

	public GenericIntGen( System.ComponentModel.IComponent root, bool FormInitSection ) : base( null, root, false )
	{
		// Brackets initialization with m_InLayerUpdate rather than m_InUpdate, so OpenVcl's third
		// argument still depends on m_InUpdate here.
		m_InLayerUpdate ++;
		_VCL_InitializeDefaults( ( root != null ), false );
		m_InLayerUpdate --;
	}
	#endregion

	#region Inheritable Create implementations
	/// <summary>
	/// Opens no native instance itself; initialization is left to the rest of the constructor
	/// chain.
	/// </summary>
	protected GenericIntGen( System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default ) : base( container, root, from_default )
	{
	}
	#endregion
	#endregion

	#region VCL Lifecycle methods
	/// <summary>
	/// Returns the cached package handle; the actual loading happens on the first call of
	/// Get_Package.
	/// </summary>
	private static IntPtr _LoadVCLLibrary_()
	{
		return Package.Get_Package();
	}

	protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
	{
		// The native packages must be loaded before OpenVcl creates the TSLGenericIntGen object;
		// the returned handle is not needed here.
		_LoadVCLLibrary_();

		if( ! Opened )
			OpenVcl("TSLGenericIntGen", FormInitSection, ( m_FromDesignMode || ( m_InUpdate == 0 ) ), false);
		// Passing Opened as true stops the base from opening a second native instance.
		base._VCL_InitializeDefaults( FormInitSection, true );
		// A new dispatcher bound to this component is created on every initialization, including
		// re-initialization from MakeVCLInstance.
		__m_VCL_OnGenerate.Dispatch = new Ixvotix.SignalLab.LocalImports.GenericIntGen.__t_VCL_OnGenerate( this );
	}

	/// <summary>
	/// A second call does nothing because Dispatch is nulled; native registration is cleared before
	/// the dispatcher itself is disposed.
	/// </summary>
	private void VCL_Int_ReleaseDelegates()
	{
		var vHandle = Get_Own_Handle();
		if( __m_VCL_OnGenerate.Dispatch != null )
		{
			__m_VCL_OnGenerate.Dispatch.ClearReff( vHandle );
			__m_VCL_OnGenerate.Dispatch.Dispose();
			__m_VCL_OnGenerate.Dispatch = null;
		}
	}

	protected override void VCL_ReleaseDelegates()
	{
		VCL_Int_ReleaseDelegates();
		base.VCL_ReleaseDelegates();
	}
	#endregion

	/// <summary>
	/// The finalizer passes disposing as false.
	/// </summary>
	~GenericIntGen()
	{
		Dispose(false);
	}

	protected override void __INT_Disposed(bool disposing)
	{
		// Native delegates are released only when disposing is true; with false this step is
		// skipped.
		if( disposing )
			VCL_Int_ReleaseDelegates();

		base.__INT_Disposed(disposing);
	}
}

namespace LocalImports
{
	internal class GenericIntGen
	{
		/// <summary>
		/// Concrete dispatcher for GenericIntGen's OnGenerate property; it only routes registering
		/// and clearing to the two native exports below.
		/// </summary>
		internal class __t_VCL_OnGenerate : _TSLIntegerBufferGenEvent_EventHandler_
		{
			#region Imports declaration
			/// <summary>
			/// CallbackInstance receives the GCHandle pointer that StaticDispatch later resolves
			/// from __Instance__.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
			static extern IntPtr SLGenericIntGen_o_TSLGenericIntGen_o_SetProperty_o_OnGenerate( IntPtr _Instance, CallbackDelegateType CallbackFunc, IntPtr CallbackInstance );

			[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
			static extern void SLGenericIntGen_o_TSLGenericIntGen_o_ClearProperty_o_OnGenerate( IntPtr _Instance );
			#endregion

			public __t_VCL_OnGenerate( object aOwner ) : base( aOwner )
			{
			}

			protected override void RegisterDelegate(IntPtr aVCLHandle, CallbackDelegateType aDelegate, IntPtr aInstance)
			{
				SLGenericIntGen_o_TSLGenericIntGen_o_SetProperty_o_OnGenerate( aVCLHandle, aDelegate, aInstance );
			}

			/// <summary>
			/// Removes the native callback for the given native instance handle.
			/// </summary>
			protected override void ClearDelegate(IntPtr aVCLHandle)
			{
				SLGenericIntGen_o_TSLGenericIntGen_o_ClearProperty_o_OnGenerate( aVCLHandle );
			}
		}
	}
}

	#region .NET Module initializer
	public static class ModuleInitializer
	{
		/// <summary>
		/// Calling each type's ____ForceInit____ runs that type's static constructor, which maps
		/// its native class name or, for Package, loads the native libraries.
		/// </summary>
		public static void Run()
		{
			var _assembly = System.Reflection.Assembly.GetExecutingAssembly();
			try
			{
				// GetTypes can throw when some types fail to load; the outer catch then ends the
				// whole pass silently.
				var _types = _assembly.GetTypes();
				foreach (var _type in _types)
				{
					try
					{
						// Generic type definitions are skipped because their methods cannot be
						// invoked without type arguments.
						if (!_type.IsGenericType)
						{
							var _method = _type.GetMethod("____ForceInit____");
							// Invoke with a null target suits the static ____ForceInit____
							// methods; any failure, including an ambiguous match from overloads of
							// that name, is swallowed so later types still run.
							if (_method != null)
								_method.Invoke(null, null);
						}
					}
					catch
					{
					}
				}
			}
			catch
			{
			}
		}
	}
	#endregion
}

namespace Ixvotix.SignalLab
{
/// <summary>
/// Holds the native library handle for this assembly and the package file names used to load it.
/// </summary>
public class Package
{
	/// <summary>
	/// Stays zero until Get_Package gets a non-zero handle from the last of its three loads.
	/// </summary>
	private static IntPtr _LibraryHandle;
	public const string DelphiPackageName = "SignalLabPkg260.bpl";
	public const string VSPackageName = "VSSignalLabPkg260.bpl";

	static Package()
	{
		_LibraryHandle = IntPtr.Zero;
		// Forcing the dependent Package classes first runs their static constructors before this
		// class loads its own libraries.
		Ixvotix.BasicLab.Package.____ForceInit____();
		Ixvotix.SignalLabBasic.Package.____ForceInit____();
		Get_Package();
	}

	public static void ____ForceInit____()
	{
	}

	public static IntPtr Get_Package()
	{
		// Loads three packages in a fixed order but caches only the last handle; the first two
		// results are discarded. If the last load returns zero, the next call repeats all three
		// loads.
		if( _LibraryHandle == IntPtr.Zero )
		{
			var _assembly = System.Reflection.Assembly.GetExecutingAssembly();
			Vcl.Imports.VCL_LoadLibrary( _assembly, Ixvotix.SignalLab.Package.DelphiPackageName );
			Vcl.Imports.VCL_LoadLibrary( _assembly, "SignalLabGenericPkg260.bpl" );
			_LibraryHandle = Vcl.Imports.VCL_LoadLibrary( _assembly, Ixvotix.SignalLab.Package.VSPackageName );
		}	

		return _LibraryHandle;
	}
}

/// <summary>
/// Wraps native TSLAbs with the same construction and lifecycle pattern as GenericIntGen, but with
/// no events or pins of its own.
/// </summary>
[System.ComponentModel.Description( "Converts the values of the buffers to absolute values." )]
[System.ComponentModel.Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design" ) ]
[System.ComponentModel.ToolboxItem( true )]
[System.Drawing.ToolboxBitmap(typeof(LPResFinder), "Ixvotix.SignalLab.Abs.bmp")]
[System.ComponentModel.TypeConverter(typeof(Vcl.VCLCopmonentConverter))]
public class Abs : Ixvotix.BasicLab.CommonRealFilter
{
	static Abs()
	{
		Vcl.TGlobalMap.RegisterVclName("TSLAbs", "Ixvotix.SignalLab.Abs");
	}

	public static void ____ForceInit____()
	{
	}

	#region Default implementation

	/// <summary>
	/// Re-initializes only when no constructor is inside its m_InUpdate bracket.
	/// </summary>
	public override void MakeVCLInstance( bool FromAddRange )
	{
		if (m_InUpdate == 0)
		{
			_VCL_InitializeDefaults(false, false);
			if (!FromAddRange)
				VCL_DestroyIntStorage();
		}
	}

	#region Default Create implementations
	public Abs() : base( null, null, /* DefaultConstructor = */ true )
	{
		_VCL_InitializeDefaults( false, false );
	}

	public Abs( System.ComponentModel.IComponent root ) : base( null, root, false )
	{
		m_InUpdate ++;
		_VCL_InitializeDefaults( ( root != null ), false );
		m_InUpdate --;
	}

	public Abs( System.ComponentModel.IContainer container ) : base( container, null, false )
	{
		m_InUpdate ++;
		_VCL_InitializeDefaults( ( container != null ), false );
		m_InUpdate --;
	}
	#endregion

	#region FromDesignMode implementations
	public Abs( bool FormInitSection ) : base( null, null, false )
	{
		_VCL_InitializeDefaults( FormInitSection, false );
	}

	public Abs( System.ComponentModel.IComponent root, bool FormInitSection ) : base( null, root, false )
	{
		m_InLayerUpdate ++;
		_VCL_InitializeDefaults( ( root != null ), false );
		m_InLayerUpdate --;
	}
	#endregion

	#region Inheritable Create implementations
	protected Abs( System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default ) : base( container, root, from_default )
	{
	}
	#endregion
	#endregion

	#region VCL Lifecycle methods
	private static IntPtr _LoadVCLLibrary_()
	{
		return Package.Get_Package();
	}

	/// <summary>
	/// Loads the packages before OpenVcl, then hands Opened as true to the base so no second native
	/// instance is opened.
	/// </summary>
	protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
	{
		_LoadVCLLibrary_();

		if( ! Opened )
			OpenVcl("TSLAbs", FormInitSection, ( m_FromDesignMode || ( m_InUpdate == 0 ) ), false);
		base._VCL_InitializeDefaults( FormInitSection, true );
	}
	#endregion

}
}

namespace Ixvotix.SignalLab.LocalImports
{
	/// <summary>
	/// Native accessors for the TSLAdd InputPins property, each taking the native instance handle.
	/// </summary>
	internal class Add
	{
		#region Imports declaration
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern IntPtr SLAdd_o_TSLAdd_o_GetProperty_o_InputPins( IntPtr _Instance );

		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern void SLAdd_o_TSLAdd_o_SetProperty_o_InputPins( IntPtr _Instance, IntPtr _Value );
		#endregion
	}
}

namespace Ixvotix.SignalLab
{
[System.ComponentModel.Description( "Combines multiple input signals by performing Add operation over real data." )]
[System.ComponentModel.Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design" ) ]
[System.ComponentModel.ToolboxItem( true )]
[System.Drawing.ToolboxBitmap(typeof(LPResFinder), "Ixvotix.SignalLab.Add.bmp")]
[System.ComponentModel.TypeConverter(typeof(Vcl.VCLCopmonentConverter))]
public class Add : Ixvotix.BasicLab.RealMultiInput
{
	/// <summary>
	/// Pin list for the inputs; replaced on every initialization and on every InputPins assignment.
	/// </summary>
	OpenWire.Proxy.PinListOwner __m_VCL_InputPins;
	static Add()
	{
		Vcl.TGlobalMap.RegisterVclName("TSLAdd", "Ixvotix.SignalLab.Add");
	}

	public static void ____ForceInit____()
	{
	}

	#region Default implementation

	[System.ComponentModel.Category("OpenWire")]
	[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.Description( "The Input Pins for the addition." )]
	public virtual OpenWire.Proxy.PinListOwner InputPins
	{
		get
		{
			return __m_VCL_InputPins;
		}
		set
		{
			// The previous list is kept in a local so that the replacement, built from value, is
			// created and registered before the old instance is disposed.
			var OldInstance = InputPins;
			Vcl.VclProperty.DisposeElement( ref __m_VCL_InputPins );
			__m_VCL_InputPins = new OpenWire.Proxy.PinListOwner( this, "InputPins", value );
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPins );
			OldInstance.Dispose();
		}
	}

	/// <summary>
	/// Registers this class's pin list before the base registers its pins; _VCL_UnRegisterPins
	/// follows the same order.
	/// </summary>
	public override void _VCL_RegisterPins()
	{
		OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPins );
		base._VCL_RegisterPins();
	}

	public override void _VCL_UnRegisterPins()
	{
		OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_InputPins );
		base._VCL_UnRegisterPins();
	}

	/// <summary>
	/// Same guard as in GenericIntGen: re-initialization, which also rebuilds InputPins, happens
	/// only when m_InUpdate is zero.
	/// </summary>
	public override void MakeVCLInstance( bool FromAddRange )
	{
		if (m_InUpdate == 0)
		{
			_VCL_InitializeDefaults(false, false);
			if (!FromAddRange)
				VCL_DestroyIntStorage();
		}
	}

	#region Default Create implementations
	public Add() : base( null, null, /* DefaultConstructor = */ true )
	{
		_VCL_InitializeDefaults( false, false );
	}

	public Add( System.ComponentModel.IComponent root ) : base( null, root, false )
	{
		m_InUpdate ++;
		_VCL_InitializeDefaults( ( root != null ), false );
		m_InUpdate --;
	}

	public Add( System.ComponentModel.IContainer container ) : base( container, null, false )
	{
		m_InUpdate ++;
		_VCL_InitializeDefaults( ( container != null ), false );
		m_InUpdate --;
	}
	#endregion

	#region FromDesignMode implementations
	public Add( bool FormInitSection ) : base( null, null, false )
	{
		_VCL_InitializeDefaults( FormInitSection, false );
	}

	public Add( System.ComponentModel.IComponent root, bool FormInitSection ) : base( null, root, false )
	{
		m_InLayerUpdate ++;
		_VCL_InitializeDefaults( ( root != null ), false );
		m_InLayerUpdate --;
	}
	#endregion

	#region Inheritable Create implementations
	protected Add( System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default ) : base( container, root, from_default )
	{
	}
	#endregion
	#endregion

	#region VCL Lifecycle methods
	private static IntPtr _LoadVCLLibrary_()
	{
		return Package.Get_Package();
	}

	protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
	{
		_LoadVCLLibrary_();

		if( ! Opened )
			OpenVcl("TSLAdd", FormInitSection, ( m_FromDesignMode || ( m_InUpdate == 0 ) ), false);
		base._VCL_InitializeDefaults( FormInitSection, true );
		// A pin list from an earlier initialization is disposed before a new empty one replaces
		// it, so repeated MakeVCLInstance calls do not pile up pin lists.
		Vcl.VclProperty.DisposeElement( ref __m_VCL_InputPins );
		__m_VCL_InputPins = new OpenWire.Proxy.PinListOwner( this, "InputPins" );
		OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPins );
	}
	#endregion

	~Add()
	{
		Dispose(false);
	}

	/// <summary>
	/// Unlike GenericIntGen, pin cleanup runs for either value of disposing.
	/// </summary>
	protected override void __INT_Disposed(bool disposing)
	{
#pragma warning disable 168
        // The pins are reported as disposed before the owner object is disposed and before the
        // base tears down the component.
        OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_InputPins );
		Vcl.VclProperty.DisposeElement( ref __m_VCL_InputPins );
		base.__INT_Disposed(disposing);
#pragma warning restore 168
	}
}
}

namespace Ixvotix.SignalLab.LocalImports
{
	/// <summary>
	/// Native accessors for the TSLAddComplex InputPins property, each taking the native instance
	/// handle.
	/// </summary>
	internal class AddComplex
	{
		#region Imports declaration
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern IntPtr SLAddComplex_o_TSLAddComplex_o_GetProperty_o_InputPins( IntPtr _Instance );

		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		public static extern void SLAddComplex_o_TSLAddComplex_o_SetProperty_o_InputPins( IntPtr _Instance, IntPtr _Value );
		#endregion
	}
}

namespace Ixvotix.SignalLab
{
/// <summary>
/// Complex-data counterpart of Add, with the same InputPins replacement, registration and disposal.
/// </summary>
[System.ComponentModel.Description( "Combines multiple input signals by performing Add operation over complex data." )]
[System.ComponentModel.Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design" ) ]
[System.ComponentModel.ToolboxItem( true )]
[System.Drawing.ToolboxBitmap(typeof(LPResFinder), "Ixvotix.SignalLab.AddComplex.bmp")]
[System.ComponentModel.TypeConverter(typeof(Vcl.VCLCopmonentConverter))]
public class AddComplex : Ixvotix.BasicLab.ComplexMultiInput
{
	OpenWire.Proxy.PinListOwner __m_VCL_InputPins;
	static AddComplex()
	{
		Vcl.TGlobalMap.RegisterVclName("TSLAddComplex", "Ixvotix.SignalLab.AddComplex");
	}

	public static void ____ForceInit____()
	{
	}

	#region Default implementation

	[System.ComponentModel.Category("OpenWire")]
	[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
	[System.ComponentModel.Browsable(true)]
	[System.ComponentModel.Description( "The Input Pins for the addition." )]
	public virtual OpenWire.Proxy.PinListOwner InputPins
	{
		get
		{
			return __m_VCL_InputPins;
		}
		set
		{
			// As in Add, the old list lives in a local until the new owner wrapping value has been
			// registered.
			var OldInstance = InputPins;
			Vcl.VclProperty.DisposeElement( ref __m_VCL_InputPins );
			__m_VCL_InputPins = new OpenWire.Proxy.PinListOwner( this, "InputPins", value );
			OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPins );
			OldInstance.Dispose();
		}
	}

	public override void _VCL_RegisterPins()
	{
		OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPins );
		base._VCL_RegisterPins();
	}

	public override void _VCL_UnRegisterPins()
	{
		OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_InputPins );
		base._VCL_UnRegisterPins();
	}

	public override void MakeVCLInstance( bool FromAddRange )
	{
		if (m_InUpdate == 0)
		{
			_VCL_InitializeDefaults(false, false);
			if (!FromAddRange)
				VCL_DestroyIntStorage();
		}
	}

	#region Default Create implementations
	public AddComplex() : base( null, null, /* DefaultConstructor = */ true )
	{
		_VCL_InitializeDefaults( false, false );
	}

	public AddComplex( System.ComponentModel.IComponent root ) : base( null, root, false )
	{
		m_InUpdate ++;
		_VCL_InitializeDefaults( ( root != null ), false );
		m_InUpdate --;
	}

	public AddComplex( System.ComponentModel.IContainer container ) : base( container, null, false )
	{
		m_InUpdate ++;
		_VCL_InitializeDefaults( ( container != null ), false );
		m_InUpdate --;
	}
	#endregion

	#region FromDesignMode implementations
	public AddComplex( bool FormInitSection ) : base( null, null, false )
	{
		_VCL_InitializeDefaults( FormInitSection, false );
	}

	public AddComplex( System.ComponentModel.IComponent root, bool FormInitSection ) : base( null, root, false )
	{
		m_InLayerUpdate ++;
		_VCL_InitializeDefaults( ( root != null ), false );
		m_InLayerUpdate --;
	}
	#endregion

	#region Inheritable Create implementations
	protected AddComplex( System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default ) : base( container, root, from_default )
	{
	}
	#endregion
	#endregion

	#region VCL Lifecycle methods
	private static IntPtr _LoadVCLLibrary_()
	{
		return Package.Get_Package();
	}

	protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
	{
		_LoadVCLLibrary_();

		if( ! Opened )
			OpenVcl("TSLAddComplex", FormInitSection, ( m_FromDesignMode || ( m_InUpdate == 0 ) ), false);
		base._VCL_InitializeDefaults( FormInitSection, true );
		// Drops the list from any earlier initialization before a new empty one is created and
		// registered.
		Vcl.VclProperty.DisposeElement( ref __m_VCL_InputPins );
		__m_VCL_InputPins = new OpenWire.Proxy.PinListOwner( this, "InputPins" );
		OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPins );
	}
	#endregion

	~AddComplex()
	{
		Dispose(false);
	}

	protected override void __INT_Disposed(bool disposing)
	{
#pragma warning disable 168
        // Pin disposal comes before owner disposal and the base teardown, regardless of disposing.
        OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_InputPins );
		Vcl.VclProperty.DisposeElement( ref __m_VCL_InputPins );
		base.__INT_Disposed(disposing);
#pragma warning restore 168
	}
}
}
