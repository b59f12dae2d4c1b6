/*
 * Wraps native signal-processing components (a forward DFT, an abstract inverse-Fourier base, an
 * abstract inverse-DFT base and a real inverse DFT) as .NET components whose properties live in a
 * native instance reached through P/Invoke. When no native handle exists yet, property writes go
 * into a private temporary storage object, and reads check that storage first, then the native
 * instance, then a default of zero. VCL_PopulateStorage snapshots native values into that storage
 * and VCL_PopulateFromStorage replays them once a handle exists. GetEnumsData and SetEnumsData
 * flatten enum properties into an int array, derived-class values first, for persistence. The
 * inverse classes also create, register and dispose OpenWire pins during initialization and
 * disposal.
 */
#pragma warning disable 1591

namespace Ixvotix
{
	namespace SignalLab
	{
		/// <summary>
		/// Forward DFT component: its native class is "TSLDft", and it exposes three properties
		/// that are read and written through the storage-then-native path shown below.
		/// </summary>
		[System.ComponentModel.Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
		[System.Drawing.ToolboxBitmap(typeof(global::LPResFinder), "Ixvotix.SignalLab.Dft.bmp")]
		[System.ComponentModel.TypeConverterAttribute(typeof(Vcl.VCLCopmonentConverter))]
		[System.ComponentModel.ToolboxItem(true)]
		[System.ComponentModel.Description("Performs Discrete Fourier Transformation (DFT).")]
		public class Dft : FourierBaseComponent 
		{
			/// <summary>
			/// Runs once per type; it records which .NET type corresponds to the native class name
			/// so the Vcl layer can map between them.
			/// </summary>
			static Dft()
			{
				Vcl.TGlobalMap.RegisterVclName( "TSLDft", "Ixvotix.SignalLab.Dft" );
			}
			
			/// <summary>
			/// Empty on purpose: calling any static member forces the static constructor to run, so
			/// calling this guarantees the name registration has happened.
			/// </summary>
			public static void ____ForceInit____()
			{
			}
			
			/// <summary>
			/// Hidden from designer serialization; the value is persisted instead through
			/// GetEnumsData as an int.
			/// </summary>
			[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ), System.ComponentModel.Browsable( true ), System.ComponentModel.Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof( System.Drawing.Design.UITypeEditor ) ), System.ComponentModel.DefaultValue( (Ixvotix.BasicLab.WindowType)0 ), System.ComponentModel.Description( "Windowing function to be applied on the signal prior performing DFT." ) ]
			public virtual Ixvotix.BasicLab.WindowType WindowType
            {
				get
				{
					// Passes zero as the fallback, matching the DefaultValue attribute, used only
					// when neither storage nor a native handle supplies a value.
					return __VCL_Getter_WindowType((Ixvotix.BasicLab.WindowType)0);
				}
				
				set
				{
					// With no native handle, a storage object is created so the value is kept
					// until VCL_PopulateFromStorage replays it.
					if( this.Get_Own_Handle() == System.IntPtr.Zero && __VCL_TMP_Storage__ == null )
						__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					
					// Once storage exists, writes go there even if a handle is present; the native
					// setter is called only when storage is null.
					if( __VCL_TMP_Storage__ != null )
						__VCL_TMP_Storage__.WindowType.Set( value );
					else
						Ixvotix.SignalLab.LocalImports.Dft.SLDft_o_TSLDft_o_SetProperty_o_WindowType( this.Get_Own_Handle(), value );
				}
			}
			
			[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ), System.ComponentModel.Browsable( true ), System.ComponentModel.Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof( System.Drawing.Design.UITypeEditor ) ), System.ComponentModel.DefaultValue( (Ixvotix.BasicLab.FourierNormalization)0 ), System.ComponentModel.Description( "The normalization type for the DFT operation." ) ]
			public virtual Ixvotix.BasicLab.FourierNormalization Normalization
            {
				get
				{
					// Same lookup order as WindowType: an assigned storage value, then the native
					// getter, then zero.
					return __VCL_Getter_Normalization((Ixvotix.BasicLab.FourierNormalization)0);
				}
				
				set
				{
					// Buffers the write when there is no native instance yet, exactly as the
					// WindowType setter does.
					if( this.Get_Own_Handle() == System.IntPtr.Zero && __VCL_TMP_Storage__ == null )
						__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					
					if( __VCL_TMP_Storage__ != null )
						__VCL_TMP_Storage__.Normalization.Set( value );
					else
						Ixvotix.SignalLab.LocalImports.Dft.SLDft_o_TSLDft_o_SetProperty_o_Normalization( this.Get_Own_Handle(), value );
				}
			}
			
			/// <summary>
			/// Unlike the two enum properties, this one is visible to designer serialization and is
			/// not packed into GetEnumsData.
			/// </summary>
			[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible ), System.ComponentModel.Browsable( true ), System.ComponentModel.Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof( System.Drawing.Design.UITypeEditor ) ), System.ComponentModel.DefaultValue( 0 ), System.ComponentModel.Description( "Specifies the BufferSize for the DFT operation" ) ]
			public virtual int BufferSize
            {
				get
				{
					return __VCL_Getter_BufferSize(0);
				}
				
				set
				{
					// Same buffering rule as the other setters; a value set before the handle
					// exists is written natively only after VCL_PopulateFromStorage.
					if( this.Get_Own_Handle() == System.IntPtr.Zero && __VCL_TMP_Storage__ == null )
						__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					
					if( __VCL_TMP_Storage__ != null )
						__VCL_TMP_Storage__.BufferSize.Set( value );
					else
						Ixvotix.SignalLab.LocalImports.Dft.SLDft_o_TSLDft_o_SetProperty_o_BufferSize( this.Get_Own_Handle(), value );
				}
			}
			
			
			/// <summary>
			/// Hidden from the property grid but serialized; reads defer to the base and writes go
			/// through __VCL_SetBinaryDataProperty.
			/// </summary>
			[System.ComponentModel.Browsable(false)]
			[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
			[System.ComponentModel.DefaultValue((string)null)]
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
			/// Packs this class's enums at indices 0 and 1 and appends the base's array after them.
			/// Example: WindowType 2, Normalization 0, base [5] gives [2, 0, 5]. If the base
			/// returns null and both enums are zero, it returns null; if the base returns null but
			/// either enum is non-zero, it returns a two-element array.
			/// </summary>
			public override int[] GetEnumsData()
			{
				int[] base_enums = base.GetEnumsData();
				int base_count = base_enums == null ? 0 : base_enums.Length;
				int[] enums = new int[2 + base_count];
				bool default_detector = true;
				enums[0] = (int)WindowType;
				if( WindowType != (Ixvotix.BasicLab.WindowType)0 )
					default_detector = false;
				enums[1] = (int)Normalization;
				if( Normalization != (Ixvotix.BasicLab.FourierNormalization)0 )
					default_detector = false;
				// A null result means every enum is at its default, so nothing needs persisting; a
				// non-null base array always forces a result.
				if( base_enums == null )
				{
					if( default_detector )
						return null;
				}
				else
				{
					for( int i = 0; i < base_enums.Length; ++i )
						enums[i+2] = base_enums[i];
					}
				
				return enums;
			}
			
			/// <summary>
			/// Reads values back in the same order GetEnumsData wrote them. Example: [2, 0, 5] with
			/// start_index 0 sets WindowType 2 and Normalization 0, then hands index 2 to the base.
			/// A short array stops early and leaves the remaining properties unchanged.
			/// </summary>
			public override void SetEnumsData( int[] enums, int start_index )
			{
				if( start_index >= enums.Length )
					return;
				WindowType = (Ixvotix.BasicLab.WindowType)enums[start_index];
				if( ( start_index + 1 ) >= enums.Length )
					return;
				Normalization = (Ixvotix.BasicLab.FourierNormalization)enums[start_index + 1];
				// Advances by two so the base reads exactly the slots it wrote after this class's
				// entries.
				base.SetEnumsData( enums, start_index + 2);
			}
			
			
			/// <summary>
			/// Holds property values while no native instance exists; each field records whether it
			/// was assigned, so only explicit writes are replayed.
			/// </summary>
			private class __T_VCL_TMP_STORAGE__
			{
				public Vcl.VclTmpStorage<Ixvotix.BasicLab.WindowType> WindowType;
				public Vcl.VclTmpStorage<Ixvotix.BasicLab.FourierNormalization> Normalization;
				public Vcl.VclTmpStorage<int> BufferSize;
			}

			/// <summary>
			/// Non-null means values are pending or being held in place of the native instance;
			/// getters and setters check this before any native call.
			/// </summary>
			private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
			
			public override bool Get_Has_Storage()
			{
				return __VCL_TMP_Storage__ != null;
			}
			
			/// <summary>
			/// Creates storage only if none exists. When a handle is present it copies the current
			/// native values first, so they survive a handle being discarded. The property getters
			/// read natively here because the new storage is not yet in the field.
			/// </summary>
			public override void VCL_PopulateStorage( bool InvalidateHandle )
			{
				if( __VCL_TMP_Storage__ == null )
				{
					__T_VCL_TMP_STORAGE__ tmp_storage = new __T_VCL_TMP_STORAGE__();
					if( this.Get_Own_Handle() != System.IntPtr.Zero )
					{
						tmp_storage.WindowType.Set( WindowType );
						tmp_storage.Normalization.Set( Normalization );
						tmp_storage.BufferSize.Set( BufferSize );
					}

					__VCL_TMP_Storage__ = tmp_storage;
				}

				base.VCL_PopulateStorage( InvalidateHandle );
			}
			
			/// <summary>
			/// Requires both a handle and pending storage. Otherwise it only forwards to the base.
			/// </summary>
			public override void VCL_PopulateFromStorage()
			{
				System.IntPtr handle = this.Get_Own_Handle();
				if( ( handle != System.IntPtr.Zero )
					&& ( __VCL_TMP_Storage__ != null ) )
				{
					__T_VCL_TMP_STORAGE__ tmp_storage = __VCL_TMP_Storage__;
					// The field is cleared before replaying values: the setters write to storage
					// whenever it is non-null, so leaving it set would send the values back into
					// storage instead of to the native instance.
					__VCL_TMP_Storage__ = null;
					// Only explicitly assigned values are replayed; the others keep whatever the
					// native instance already holds.
					if( tmp_storage.WindowType.IsAssigned() )
						WindowType = tmp_storage.WindowType.Get();
					if( tmp_storage.Normalization.IsAssigned() )
						Normalization = tmp_storage.Normalization.Get();
					if( tmp_storage.BufferSize.IsAssigned() )
						BufferSize = tmp_storage.BufferSize.Get();
				}
				
				base.VCL_PopulateFromStorage();
			}
			
			/// <summary>
			/// Resolution order is an assigned storage value, then the native getter if a handle
			/// exists, then the caller's default.
			/// </summary>
			protected Ixvotix.BasicLab.WindowType __VCL_Getter_WindowType( Ixvotix.BasicLab.WindowType _default_value_ )
			{
				if( __VCL_TMP_Storage__ != null )
				{
					if( __VCL_TMP_Storage__.WindowType.IsAssigned() )
						return __VCL_TMP_Storage__.WindowType.Get();
				}

				if( this.Get_Own_Handle() != System.IntPtr.Zero )
					return Ixvotix.SignalLab.LocalImports.Dft.SLDft_o_TSLDft_o_GetProperty_o_WindowType( this.Get_Own_Handle() );

				return _default_value_;
			}
			
			protected Ixvotix.BasicLab.FourierNormalization __VCL_Getter_Normalization( Ixvotix.BasicLab.FourierNormalization _default_value_ )
			{
				if( __VCL_TMP_Storage__ != null )
				{
					if( __VCL_TMP_Storage__.Normalization.IsAssigned() )
						return __VCL_TMP_Storage__.Normalization.Get();
				}

				if( this.Get_Own_Handle() != System.IntPtr.Zero )
					return Ixvotix.SignalLab.LocalImports.Dft.SLDft_o_TSLDft_o_GetProperty_o_Normalization( this.Get_Own_Handle() );

				return _default_value_;
			}
			
			protected int __VCL_Getter_BufferSize( int _default_value_ )
			{
				if( __VCL_TMP_Storage__ != null )
				{
					if( __VCL_TMP_Storage__.BufferSize.IsAssigned() )
						return __VCL_TMP_Storage__.BufferSize.Get();
				}

				if( this.Get_Own_Handle() != System.IntPtr.Zero )
					return Ixvotix.SignalLab.LocalImports.Dft.SLDft_o_TSLDft_o_GetProperty_o_BufferSize( this.Get_Own_Handle() );

				return _default_value_;
			}
			
			/// <summary>
			/// Drops pending values without replaying them, then lets the base clear its own
			/// storage.
			/// </summary>
			public override void VCL_DestroyIntStorage()
			{
				__VCL_TMP_Storage__ = null;
				base.VCL_DestroyIntStorage();
			}
			
			/// <summary>
			/// Acts only outside an update (m_InUpdate zero). It reopens the native instance
			/// through _VCL_InitializeDefaults and, unless called from an add-range path, discards
			/// any temporary storage.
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
			/// Calls the protected base constructor with from_default true, then opens the native
			/// instance with FormInitSection false.
			/// </summary>
			public Dft() : 
				base( null, null, true )
			{

				_VCL_InitializeDefaults( false, false );
			}
			
			/// <summary>
			/// Raising m_InUpdate around initialization makes OpenVcl's third argument depend only
			/// on m_FromDesignMode.
			/// </summary>
			public Dft( System.ComponentModel.IComponent root ) : 
				base( null, root, false )
			{
				++m_InUpdate;
				_VCL_InitializeDefaults( root != null, false );
				--m_InUpdate;
			}
			
			public Dft( System.ComponentModel.IContainer container ) : 
				base( container, null, false )
			{
				++m_InUpdate;
				_VCL_InitializeDefaults( container != null, false );
				--m_InUpdate;
			}
			
			/// <summary>
			/// Passes FormInitSection straight through, with m_InUpdate unchanged.
			/// </summary>
			public Dft( bool FormInitSection ) : 
				base( null, null, false )
			{
				_VCL_InitializeDefaults( FormInitSection, false );
			}
			
			/// <summary>
			/// Raises m_InLayerUpdate rather than m_InUpdate and passes root != null as the
			/// FormInitSection value given to the initializer.
			/// </summary>
			public Dft( System.ComponentModel.IComponent root, bool FormInitSection ) :
				base( null, root, false )
			{
				++m_InLayerUpdate;
				_VCL_InitializeDefaults( root != null, false );
				--m_InLayerUpdate;
			}
			
			/// <summary>
			/// Does no initialization itself; derived constructors use it and then run their own
			/// initializer.
			/// </summary>
			protected Dft( System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default ) : 
				base( container, root, from_default )
			{
			}
			
			/// <summary>
			/// The returned pointer is not used by the caller here; the call only ensures
			/// Package.Get_Package has run before any native call.
			/// </summary>
			private static System.IntPtr _LoadVCLLibrary_()
			{
				return Package.Get_Package();
			}
			
			/// <summary>
			/// Opens the native "TSLDft" instance unless Opened is already true, then calls the
			/// base initializer with Opened true so the base does not open a second instance.
			/// </summary>
			protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened ) 
			{
				_LoadVCLLibrary_();
				if( !Opened )
					OpenVcl( "TSLDft", FormInitSection, m_FromDesignMode || ( m_InUpdate == 0 ), false );
				
				base._VCL_InitializeDefaults( FormInitSection, true );
			}

		}
	}
}


namespace Ixvotix.SignalLab.LocalImports
{
	/// <summary>
	/// P/Invoke declarations for the native Dft property accessors; each takes the instance handle
	/// from Get_Own_Handle.
	/// </summary>
	internal class Dft
	{
		/// <summary>
		/// Every entry point below is resolved from this native package library.
		/// </summary>
		const string VCLLibName = "VSSignalLabPkg260.bpl";
		
		/// <summary>
		/// SetLastError makes the runtime capture the native error code after each call, so
		/// Marshal.GetLastWin32Error can read it.
		/// </summary>
		[System.Runtime.InteropServices.DllImport(VCLLibName, EntryPoint = "SLDft_o_TSLDft_o_GetProperty_o_WindowType", SetLastError=true)]
		public static extern Ixvotix.BasicLab.WindowType SLDft_o_TSLDft_o_GetProperty_o_WindowType(System.IntPtr _Instance);
		[System.Runtime.InteropServices.DllImport(VCLLibName, EntryPoint = "SLDft_o_TSLDft_o_SetProperty_o_WindowType", SetLastError=true)]
		public static extern void SLDft_o_TSLDft_o_SetProperty_o_WindowType(System.IntPtr _Instance, Ixvotix.BasicLab.WindowType _Value);
		[System.Runtime.InteropServices.DllImport(VCLLibName, EntryPoint = "SLDft_o_TSLDft_o_GetProperty_o_Normalization", SetLastError=true)]
		public static extern Ixvotix.BasicLab.FourierNormalization SLDft_o_TSLDft_o_GetProperty_o_Normalization(System.IntPtr _Instance);
		[System.Runtime.InteropServices.DllImport(VCLLibName, EntryPoint = "SLDft_o_TSLDft_o_SetProperty_o_Normalization", SetLastError=true)]
		public static extern void SLDft_o_TSLDft_o_SetProperty_o_Normalization(System.IntPtr _Instance, Ixvotix.BasicLab.FourierNormalization _Value);
		[System.Runtime.InteropServices.DllImport(VCLLibName, EntryPoint = "SLDft_o_TSLDft_o_GetProperty_o_BufferSize", SetLastError=true)]
		public static extern int SLDft_o_TSLDft_o_GetProperty_o_BufferSize(System.IntPtr _Instance);
		[System.Runtime.InteropServices.DllImport(VCLLibName, EntryPoint = "SLDft_o_TSLDft_o_SetProperty_o_BufferSize", SetLastError=true)]
		public static extern void SLDft_o_TSLDft_o_SetProperty_o_BufferSize(System.IntPtr _Instance, int _Value);
	}
}
namespace Ixvotix
{
	namespace SignalLab
	{
		/// <summary>
		/// Abstract-style base that owns a complex-valued OpenWire sink pin and manages its
		/// registration across init, re-registration and disposal.
		/// </summary>
		[System.ComponentModel.ToolboxItem(false)]
		[System.ComponentModel.Description("Base abstract class for inverse FFT components.")]
		public class BasicInverseFourierComponent : FourierComponent 
		{
			/// <summary>
			/// Maps the native class name to this .NET type, like the other static constructors
			/// here.
			/// </summary>
			static BasicInverseFourierComponent()
			{
				Vcl.TGlobalMap.RegisterVclName( "TSLBasicInverseFourierComponent", "Ixvotix.SignalLab.BasicInverseFourierComponent" );
			}
			
			public static void ____ForceInit____()
			{
			}
			
			/// <summary>
			/// Created in _VCL_InitializeDefaults and released in __INT_Disposed.
			/// </summary>
			private OpenWire.Proxy.SinkPin __m_VCL_InputPin;
			[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible ), System.ComponentModel.Browsable( true ), System.ComponentModel.Category( "OpenWire" ), System.ComponentModel.Description( "The Complex input pin for the component." ) ]
			public virtual OpenWire.Proxy.SinkPin InputPin
            {
				get
				{
					return __m_VCL_InputPin;
				}
				// Keeps the old pin, releases the field, builds a new sink pin named "InputPin"
				// bound to this component with the assigned value, registers it, then disposes the
				// kept reference.
				set
				{
					OpenWire.Proxy.SinkPin temp = InputPin;
					Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>( ref __m_VCL_InputPin );
					__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin", value );
					OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPin );
					temp.Dispose();
				}
			}
			
			
			/// <summary>
			/// Registers this class's pin before delegating, so pins are registered from the
			/// most-derived class down.
			/// </summary>
			public override void _VCL_RegisterPins()
			{
				OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPin );
				base._VCL_RegisterPins();
			}
			
			/// <summary>
			/// Reports this class's pin as deleted before the base unregisters its own pins.
			/// </summary>
			public override void _VCL_UnRegisterPins()
			{
				OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_InputPin );
				base._VCL_UnRegisterPins();
			}
			
			
			/// <summary>
			/// With from_default true the protected base constructor runs; this class's initializer
			/// then creates the input pin.
			/// </summary>
			public BasicInverseFourierComponent() : 
				base( null, null, true )
			{

				_VCL_InitializeDefaults( false, false );
			}
			
			public BasicInverseFourierComponent( System.ComponentModel.IComponent root ) : 
				base( null, root, false )
			{
				++m_InUpdate;
				_VCL_InitializeDefaults( root != null, false );
				--m_InUpdate;
			}
			
			public BasicInverseFourierComponent( System.ComponentModel.IContainer container ) : 
				base( container, null, false )
			{
				++m_InUpdate;
				_VCL_InitializeDefaults( container != null, false );
				--m_InUpdate;
			}
			
			public BasicInverseFourierComponent( bool FormInitSection ) : 
				base( null, null, false )
			{
				_VCL_InitializeDefaults( FormInitSection, false );
			}
			
			/// <summary>
			/// Like the other classes, this constructor raises m_InLayerUpdate and passes root !=
			/// null instead of FormInitSection.
			/// </summary>
			public BasicInverseFourierComponent( System.ComponentModel.IComponent root, bool FormInitSection ) :
				base( null, root, false )
			{
				++m_InLayerUpdate;
				_VCL_InitializeDefaults( root != null, false );
				--m_InLayerUpdate;
			}
			
			protected BasicInverseFourierComponent( System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default ) : 
				base( container, root, from_default )
			{
			}
			
			
			/// <summary>
			/// Does not call OpenVcl itself: it initializes the base with Opened true, then
			/// replaces any existing input pin with a fresh registered one.
			/// </summary>
			protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
			{
				base._VCL_InitializeDefaults( FormInitSection, true );
				// Releasing the field first means a repeated initialization, for example from
				// MakeVCLInstance in a subclass, does not leave an older pin behind.
				Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>( ref __m_VCL_InputPin );
				__m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin" );
				OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPin );
			}
			/// <summary>
			/// Finalizer path: Dispose(false) reaches __INT_Disposed with disposing false.
			/// </summary>
			~BasicInverseFourierComponent()
			{
				Dispose(false);
			}
			
			/// <summary>
			/// Disposes this class's pin before the base cleans up, so the pin goes away while the
			/// base's state still exists.
			/// </summary>
			protected override void __INT_Disposed( bool disposing )
			{
				OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_InputPin );
				Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>( ref __m_VCL_InputPin );
				base.__INT_Disposed( disposing );
			}

		}
	}
}
namespace Ixvotix
{
	namespace SignalLab
	{
		/// <summary>
		/// Adds no members of its own; it exists so the native class name
		/// "TSLBasicInverseDFTComponent" maps to a .NET type in the hierarchy.
		/// </summary>
		[System.ComponentModel.Description("Base abstract class for inverse DFT components.")]
		[System.ComponentModel.ToolboxItem(false)]
		public class BasicInverseDFTComponent : BasicInverseFourierComponent 
		{
			/// <summary>
			/// Registers the name mapping once for this type.
			/// </summary>
			static BasicInverseDFTComponent()
			{
				Vcl.TGlobalMap.RegisterVclName( "TSLBasicInverseDFTComponent", "Ixvotix.SignalLab.BasicInverseDFTComponent" );
			}
			
			public static void ____ForceInit____()
			{
			}
			
			
			/// <summary>
			/// No _VCL_InitializeDefaults is declared here, so this call runs
			/// BasicInverseFourierComponent's initializer, which creates the input pin.
			/// </summary>
			public BasicInverseDFTComponent() : 
				base( null, null, true )
			{

				_VCL_InitializeDefaults( false, false );
			}
			
			public BasicInverseDFTComponent( System.ComponentModel.IComponent root ) : 
				base( null, root, false )
			{
				++m_InUpdate;
				_VCL_InitializeDefaults( root != null, false );
				--m_InUpdate;
			}
			
			public BasicInverseDFTComponent( System.ComponentModel.IContainer container ) : 
				base( container, null, false )
			{
				++m_InUpdate;
				_VCL_InitializeDefaults( container != null, false );
				--m_InUpdate;
			}
			
			public BasicInverseDFTComponent( bool FormInitSection ) : 
				base( null, null, false )
			{
				_VCL_InitializeDefaults( FormInitSection, false );
			}
			
			public BasicInverseDFTComponent( System.ComponentModel.IComponent root, bool FormInitSection ) :
				base( null, root, false )
			{
				++m_InLayerUpdate;
				_VCL_InitializeDefaults( root != null, false );
				--m_InLayerUpdate;
			}
			
			protected BasicInverseDFTComponent( System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default ) : 
				base( container, root, from_default )
			{
			}
			
		}
	}
}
namespace Ixvotix
{
	namespace SignalLab
	{
		/// <summary>
		/// Real inverse DFT component: its native class is "TSLInverseDft", and it adds a complex
		/// output pin and a Normalization property on top of the inherited input pin.
		/// </summary>
		[System.ComponentModel.Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
		[System.Drawing.ToolboxBitmap(typeof(global::LPResFinder), "Ixvotix.SignalLab.InverseDft.bmp")]
		[System.ComponentModel.TypeConverterAttribute(typeof(Vcl.VCLCopmonentConverter))]
		[System.ComponentModel.ToolboxItem(true)]
		[System.ComponentModel.Description("Performs Real Inverse Discrete Fourier Transformation (Inverse DFT).")]
		public class InverseDft : BasicInverseDFTComponent 
		{
			static InverseDft()
			{
				Vcl.TGlobalMap.RegisterVclName( "TSLInverseDft", "Ixvotix.SignalLab.InverseDft" );
			}
			
			public static void ____ForceInit____()
			{
			}
			
			/// <summary>
			/// Created after the inherited input pin in _VCL_InitializeDefaults and disposed first
			/// in __INT_Disposed.
			/// </summary>
			private OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
			[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible ), System.ComponentModel.Browsable( true ), System.ComponentModel.Category( "OpenWire" ), System.ComponentModel.Description( "The Complex output pin of the Inverse DFT." ) ]
			public virtual OpenWire.Proxy.SourcePin OutputPin
            {
				get
				{
					return __m_VCL_OutputPin;
				}
				// Same replace-and-register sequence as the input pin setter, using a source pin
				// named "OutputPin".
				set
				{
					OpenWire.Proxy.SourcePin temp = OutputPin;
					Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>( ref __m_VCL_OutputPin );
					__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin", value );
					OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_OutputPin );
					temp.Dispose();
				}
			}
			
			/// <summary>
			/// Declares its own storage-backed property with the same lookup rules as
			/// Dft.Normalization, but routed to the native TSLInverseDft accessors.
			/// </summary>
			[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ), System.ComponentModel.Browsable( true ), System.ComponentModel.Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof( System.Drawing.Design.UITypeEditor ) ), System.ComponentModel.DefaultValue( (Ixvotix.BasicLab.FourierNormalization)0 ), System.ComponentModel.Description( "The normalization type for the DFT operation." ) ]
			public virtual Ixvotix.BasicLab.FourierNormalization Normalization
            {
				get
				{
					return __VCL_Getter_Normalization((Ixvotix.BasicLab.FourierNormalization)0);
				}
				
				set
				{
					// A write made before the native instance exists is kept in storage until
					// VCL_PopulateFromStorage.
					if( this.Get_Own_Handle() == System.IntPtr.Zero && __VCL_TMP_Storage__ == null )
						__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					
					if( __VCL_TMP_Storage__ != null )
						__VCL_TMP_Storage__.Normalization.Set( value );
					else
						Ixvotix.SignalLab.LocalImports.InverseDft.SLDft_o_TSLInverseDft_o_SetProperty_o_Normalization( this.Get_Own_Handle(), value );
				}
			}
			
			
			
			[System.ComponentModel.Browsable(false)]
			[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
			[System.ComponentModel.DefaultValue((string)null)]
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
			/// Packs Normalization at index 0 ahead of the base's entries. Example: Normalization 1
			/// with base [4] gives [1, 4]. A null base with Normalization zero returns null.
			/// </summary>
			public override int[] GetEnumsData()
			{
				int[] base_enums = base.GetEnumsData();
				int base_count = base_enums == null ? 0 : base_enums.Length;
				int[] enums = new int[1 + base_count];
				bool default_detector = true;
				enums[0] = (int)Normalization;
				if( Normalization != (Ixvotix.BasicLab.FourierNormalization)0 )
					default_detector = false;
				if( base_enums == null )
				{
					if( default_detector )
						return null;
				}
				else
				{
					for( int i = 0; i < base_enums.Length; ++i )
						enums[i+1] = base_enums[i];
					}
				
				return enums;
			}
			
			/// <summary>
			/// Consumes one slot, then passes start_index + 1 to the base. Example: [1, 4] from
			/// index 0 sets Normalization 1 and the base reads from index 1.
			/// </summary>
			public override void SetEnumsData( int[] enums, int start_index )
			{
				if( start_index >= enums.Length )
					return;
				Normalization = (Ixvotix.BasicLab.FourierNormalization)enums[start_index];
				base.SetEnumsData( enums, start_index + 1);
			}
			
			
			/// <summary>
			/// Registers the output pin, then the base registers the input pin.
			/// </summary>
			public override void _VCL_RegisterPins()
			{
				OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_OutputPin );
				base._VCL_RegisterPins();
			}
			
			/// <summary>
			/// Marks the output pin deleted, then the base handles the input pin.
			/// </summary>
			public override void _VCL_UnRegisterPins()
			{
				OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_OutputPin );
				base._VCL_UnRegisterPins();
			}
			
			
			/// <summary>
			/// Only Normalization needs buffering here; pins are managed objects, not native
			/// properties.
			/// </summary>
			private class __T_VCL_TMP_STORAGE__
			{
				public Vcl.VclTmpStorage<Ixvotix.BasicLab.FourierNormalization> Normalization;
			}

			private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
			
			public override bool Get_Has_Storage()
			{
				return __VCL_TMP_Storage__ != null;
			}
			
			/// <summary>
			/// Copies the native Normalization into new storage when a handle exists, before the
			/// storage is published to the field.
			/// </summary>
			public override void VCL_PopulateStorage( bool InvalidateHandle )
			{
				if( __VCL_TMP_Storage__ == null )
				{
					__T_VCL_TMP_STORAGE__ tmp_storage = new __T_VCL_TMP_STORAGE__();
					if( this.Get_Own_Handle() != System.IntPtr.Zero )
					{
						tmp_storage.Normalization.Set( Normalization );
					}

					__VCL_TMP_Storage__ = tmp_storage;
				}

				base.VCL_PopulateStorage( InvalidateHandle );
			}
			
			/// <summary>
			/// Replays buffered Normalization only when both a handle and storage exist, then
			/// forwards to the base.
			/// </summary>
			public override void VCL_PopulateFromStorage()
			{
				System.IntPtr handle = this.Get_Own_Handle();
				if( ( handle != System.IntPtr.Zero )
					&& ( __VCL_TMP_Storage__ != null ) )
				{
					__T_VCL_TMP_STORAGE__ tmp_storage = __VCL_TMP_Storage__;
					// Cleared before the setter runs so the value reaches the native instance
					// instead of going back into storage.
					__VCL_TMP_Storage__ = null;
					if( tmp_storage.Normalization.IsAssigned() )
						Normalization = tmp_storage.Normalization.Get();
				}
				
				base.VCL_PopulateFromStorage();
			}
			
			/// <summary>
			/// An assigned storage value wins, then the native getter, then the supplied default.
			/// </summary>
			protected Ixvotix.BasicLab.FourierNormalization __VCL_Getter_Normalization( Ixvotix.BasicLab.FourierNormalization _default_value_ )
			{
				if( __VCL_TMP_Storage__ != null )
				{
					if( __VCL_TMP_Storage__.Normalization.IsAssigned() )
						return __VCL_TMP_Storage__.Normalization.Get();
				}

				if( this.Get_Own_Handle() != System.IntPtr.Zero )
					return Ixvotix.SignalLab.LocalImports.InverseDft.SLDft_o_TSLInverseDft_o_GetProperty_o_Normalization( this.Get_Own_Handle() );

				return _default_value_;
			}
			
			public override void VCL_DestroyIntStorage()
			{
				__VCL_TMP_Storage__ = null;
				base.VCL_DestroyIntStorage();
			}
			
			/// <summary>
			/// Outside an update it reopens the native instance and recreates the pins; pending
			/// storage is dropped unless called from an add-range path.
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
			
			public InverseDft() : 
				base( null, null, true )
			{

				_VCL_InitializeDefaults( false, false );
			}
			
			public InverseDft( System.ComponentModel.IComponent root ) : 
				base( null, root, false )
			{
				++m_InUpdate;
				_VCL_InitializeDefaults( root != null, false );
				--m_InUpdate;
			}
			
			public InverseDft( System.ComponentModel.IContainer container ) : 
				base( container, null, false )
			{
				++m_InUpdate;
				_VCL_InitializeDefaults( container != null, false );
				--m_InUpdate;
			}
			
			public InverseDft( bool FormInitSection ) : 
				base( null, null, false )
			{
				_VCL_InitializeDefaults( FormInitSection, false );
			}
			
			public InverseDft( System.ComponentModel.IComponent root, bool FormInitSection ) :
				base( null, root, false )
			{
				++m_InLayerUpdate;
				_VCL_InitializeDefaults( root != null, false );
				--m_InLayerUpdate;
			}
			
			protected InverseDft( System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default ) : 
				base( container, root, from_default )
			{
			}
			
			private static System.IntPtr _LoadVCLLibrary_()
			{
				return Package.Get_Package();
			}
			
			/// <summary>
			/// Opens "TSLInverseDft" unless Opened is true, then runs the inherited initializer
			/// (which builds the input pin) before building the output pin.
			/// </summary>
			protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened ) 
			{
				_LoadVCLLibrary_();
				if( !Opened )
					OpenVcl( "TSLInverseDft", FormInitSection, m_FromDesignMode || ( m_InUpdate == 0 ), false );
				
				// Passing Opened true keeps the base initializer from opening another native
				// instance.
				base._VCL_InitializeDefaults( FormInitSection, true );
				// Releases any output pin from an earlier initialization before creating and
				// registering a new one.
				Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>( ref __m_VCL_OutputPin );
				__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin" );
				OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_OutputPin );
			}
			/// <summary>
			/// Finalizer path: Dispose(false) reaches __INT_Disposed with disposing false.
			/// </summary>
			~InverseDft()
			{
				Dispose(false);
			}
			
			/// <summary>
			/// Disposes the output pin, then the base disposes the input pin, the reverse of their
			/// creation order.
			/// </summary>
			protected override void __INT_Disposed( bool disposing )
			{
				OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_OutputPin );
				Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>( ref __m_VCL_OutputPin );
				base.__INT_Disposed( disposing );
			}

		}
	}
}


namespace Ixvotix.SignalLab.LocalImports
{
	/// <summary>
	/// P/Invoke declarations for the native inverse DFT accessors, loaded from the same package
	/// library as the Dft imports.
	/// </summary>
	internal class InverseDft
	{
		const string VCLLibName = "VSSignalLabPkg260.bpl";
		
		/// <summary>
		/// The pin accessors exchange raw native pointers; the wrapper's pin properties above keep
		/// their own managed pin objects instead.
		/// </summary>
		[System.Runtime.InteropServices.DllImport(VCLLibName, EntryPoint = "SLDft_o_TSLInverseDft_o_GetProperty_o_OutputPin", SetLastError=true)]
		public static extern System.IntPtr SLDft_o_TSLInverseDft_o_GetProperty_o_OutputPin(System.IntPtr _Instance);
		[System.Runtime.InteropServices.DllImport(VCLLibName, EntryPoint = "SLDft_o_TSLInverseDft_o_SetProperty_o_OutputPin", SetLastError=true)]
		public static extern void SLDft_o_TSLInverseDft_o_SetProperty_o_OutputPin(System.IntPtr _Instance, System.IntPtr _Value);
		[System.Runtime.InteropServices.DllImport(VCLLibName, EntryPoint = "SLDft_o_TSLInverseDft_o_GetProperty_o_Normalization", SetLastError=true)]
		public static extern Ixvotix.BasicLab.FourierNormalization SLDft_o_TSLInverseDft_o_GetProperty_o_Normalization(System.IntPtr _Instance);
		[System.Runtime.InteropServices.DllImport(VCLLibName, EntryPoint = "SLDft_o_TSLInverseDft_o_SetProperty_o_Normalization", SetLastError=true)]
		public static extern void SLDft_o_TSLInverseDft_o_SetProperty_o_Normalization(System.IntPtr _Instance, Ixvotix.BasicLab.FourierNormalization _Value);
	}
}
