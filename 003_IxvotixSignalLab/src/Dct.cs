/*
 * Wraps native signal-processing classes (a DCT, an inverse DCT, a delay line and a Fourier base)
 * as .NET components that can be placed from the toolbox. Each class maps its native class name to
 * its .NET type in a static constructor. Every public constructor runs _VCL_InitializeDefaults,
 * which calls Package.Get_Package, opens the native instance under that name and then lets the
 * base class finish setup. The m_InUpdate counter, raised around initialization by the root and
 * container constructors, sets OpenVcl's third argument and decides whether MakeVCLInstance does
 * anything. DelayLine also owns two OpenWire pin proxies and a DelayValue object, which are
 * rebuilt on each initialization and released in __INT_Disposed; P/Invoke entry points for its
 * properties are declared in LocalImports.
 */
using System;
using Vcl;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
namespace Ixvotix.SignalLab {
/// <summary>
/// No transform code appears on the C# side; this type opens the native TSLDct instance and leaves
/// the rest to CommonRealFilter.
/// </summary>
[System.ComponentModel.Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
[ToolboxBitmapAttribute(typeof(LPResFinder), "Ixvotix.SignalLab.Dct.bmp")]
[ToolboxItem(true)]
[TypeConverter(typeof(VCLCopmonentConverter))]
[DescriptionAttribute("Performs Discrete Cosine Transform (DCT).")]
public class Dct : Ixvotix.BasicLab.CommonRealFilter
{
  /// <summary>
  /// Maps the native class name TSLDct to this .NET type in the global map, once, before the type
  /// is first used.
  /// </summary>
  static Dct()
  {
    TGlobalMap.RegisterVclName("TSLDct", "Ixvotix.SignalLab.Dct");
  }
  /// <summary>
  /// The body is empty, but calling any static member runs the static constructor first, so this
  /// registers the name without creating an instance.
  /// </summary>
  public static void ____ForceInit____()
  {
  }
  /// <summary>
  /// Rebuilds only at update depth zero: it initializes first and then, unless called from an
  /// add-range operation, destroys the internal storage. For example, inside a root constructor
  /// m_InUpdate is 1, so a call here does nothing.
  /// </summary>
  public override void MakeVCLInstance(bool FromAddRange)
  {
    if( m_InUpdate == 0 )
    {
      _VCL_InitializeDefaults(false,false);
      if( !FromAddRange )
        VCL_DestroyIntStorage();
    }
  }

  /// <summary>
  /// Passes true for from_default and initializes with the form-init flag false, at m_InUpdate 0,
  /// so OpenVcl's third argument is true.
  /// </summary>
  public Dct() : base(null, null, true)
  {
    _VCL_InitializeDefaults(false,false);
  }
  /// <summary>
  /// Raising m_InUpdate during initialization makes OpenVcl's third argument false unless
  /// m_FromDesignMode is set, and turns MakeVCLInstance into a no-op meanwhile; a non-null root
  /// sets the form-init flag.
  /// </summary>
  public Dct(System.ComponentModel.IComponent root) : base(null, root, false)
  {
    m_InUpdate++;
    _VCL_InitializeDefaults(root!=null,false);
    m_InUpdate--;
  }
  public Dct(System.ComponentModel.IContainer container) : base(container, null, false)
  {
    m_InUpdate++;
    _VCL_InitializeDefaults(container!=null,false);
    m_InUpdate--;
  }
  /// <summary>
  /// The caller's flag goes straight through, with m_InUpdate left at its current value.
  /// </summary>
  public Dct(bool FormInitSection) : base(null, null, false)
  {
    _VCL_InitializeDefaults(FormInitSection,false);
  }
  /// <summary>
  /// Counts m_InLayerUpdate rather than m_InUpdate and takes the form-init flag from root != null,
  /// not from the FormInitSection argument.
  /// </summary>
  public Dct(System.ComponentModel.IComponent root, bool FormInitSection) : base(null, root, false)
  {
    m_InLayerUpdate++;
    _VCL_InitializeDefaults(root!=null,false);
    m_InLayerUpdate--;
  }
  /// <summary>
  /// Runs only the base constructor and no _VCL_InitializeDefaults, so no native instance is opened
  /// here.
  /// </summary>
  protected Dct(System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default) : base(container, root, from_default)
  {
  }
  /// <summary>
  /// Returns the handle from Package.Get_Package; callers in these classes discard it.
  /// </summary>
  private static IntPtr _LoadVCLLibrary_()
  {
    return Ixvotix.SignalLab.Package.Get_Package();
  }
  /// <summary>
  /// Opened false means the native instance still has to be opened under this class's name; the
  /// base is always called with Opened true, after any OpenVcl call made here.
  /// </summary>
  protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
  {
    _LoadVCLLibrary_();

    // Third argument example: with m_FromDesignMode false, m_InUpdate 1 gives false and m_InUpdate
    // 0 gives true.
    if( !Opened )
      OpenVcl("TSLDct", FormInitSection, m_FromDesignMode || m_InUpdate == 0, false);
    base._VCL_InitializeDefaults(FormInitSection,true);
  }
}

[TypeConverter(typeof(Vcl.VCLCopmonentConverter))]
[System.ComponentModel.Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
[ToolboxBitmapAttribute(typeof(LPResFinder), "Ixvotix.SignalLab.InverseDct.bmp")]
[ToolboxItem(true)]
[DescriptionAttribute("Performs Inverse Discrete Cosine Transform (Inverse DCT).")]
public class InverseDct : Ixvotix.BasicLab.CommonRealFilter
{
 /// <summary>
 /// Registers TSLInverseDct for this type, the same pattern as Dct.
 /// </summary>
 static InverseDct()
 {
   TGlobalMap.RegisterVclName("TSLInverseDct", "Ixvotix.SignalLab.InverseDct");
 }
 public static void ____ForceInit____()
 {
 }
  /// <summary>
  /// Same depth-zero gate and the same initialize-then-destroy order as Dct.
  /// </summary>
  public override void MakeVCLInstance(bool FromAddRange)
  {
    if( m_InUpdate == 0 )
    {
      _VCL_InitializeDefaults(false,false);
      if( !FromAddRange )
        VCL_DestroyIntStorage();
    }
  }


  public InverseDct() : base(null, null, true)
  {
    _VCL_InitializeDefaults(false,false);
  }
  public InverseDct(System.ComponentModel.IComponent root) : base(null, root, false)
  {
    m_InUpdate++;
    _VCL_InitializeDefaults(root!=null,false);
    m_InUpdate--;
  }
  public InverseDct(System.ComponentModel.IContainer container) : base(container, null, false)
  {
    m_InUpdate++;
    _VCL_InitializeDefaults(container!=null,false);
    m_InUpdate--;
  }
  public InverseDct(bool FormInitSection) : base(null, null, false)
  {
    _VCL_InitializeDefaults(FormInitSection,false);
  }
  /// <summary>
  /// As in Dct, this counts m_InLayerUpdate and takes the flag from root.
  /// </summary>
  public InverseDct(System.ComponentModel.IComponent root, bool FormInitSection) : base(null, root, false)
  {
    m_InLayerUpdate++;
    _VCL_InitializeDefaults(root!=null,false);
    m_InLayerUpdate--;
  }
  protected InverseDct(System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default) : base(container, root, from_default)
  {
  }
  private static IntPtr _LoadVCLLibrary_()
  {
   return Ixvotix.SignalLab.Package.Get_Package();
  }

  /// <summary>
  /// Matches Dct's initialization except for the native class name TSLInverseDct passed to OpenVcl.
  /// </summary>
  protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
  {
    _LoadVCLLibrary_();

    if( !Opened )
      OpenVcl("TSLInverseDct", FormInitSection, m_FromDesignMode || m_InUpdate == 0, false);
    base._VCL_InitializeDefaults(FormInitSection,true);
  }
}

[System.ComponentModel.Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
[ToolboxBitmapAttribute(typeof(LPResFinder), "Ixvotix.SignalLab.DelayLine.bmp")]
[ToolboxItem(true)]
[TypeConverter(typeof(VCLCopmonentConverter))]
[DescriptionAttribute("Delays the signal.")]
public class DelayLine : Ixvotix.BasicLab.CommonFilter
{
  /// <summary>
  /// Proxy for the output pin; it is replaced in its setter and in every initialization, and
  /// released in __INT_Disposed.
  /// </summary>
  private OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
  private OpenWire.Proxy.SinkPin __m_VCL_InputPin;
  /// <summary>
  /// The owned delay setting; its internal storage is destroyed before the base storage in
  /// VCL_DestroyIntStorage.
  /// </summary>
  private Ixvotix.BasicLab.DelayValue __m_VCL_DelayValue;
  static DelayLine()
  {
    TGlobalMap.RegisterVclName("TSLDelayLine", "Ixvotix.SignalLab.DelayLine");
  }

  public static void ____ForceInit____()
  {
  }

 [System.ComponentModel.Category("OpenWire")]
 [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
 [System.ComponentModel.Browsable(true)]
 [DescriptionAttribute("The output pin of the Delay Line.")]
 public virtual OpenWire.Proxy.SourcePin OutputPin
 {
  get
  {
   return __m_VCL_OutputPin;
  }
  // The new proxy wraps the assigned pin and registers it under the name OutputPin, after
  // DisposeElement has released the previous field.
  set
  {

   OpenWire.Proxy.SourcePin OldInstance = OutputPin;
   VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>(ref __m_VCL_OutputPin);
   __m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin", value );
   OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_OutputPin );
   // DisposeElement has already released the old pin; disposing the saved reference again after
   // registration is allowed by Dispose.
   OldInstance.Dispose();
  }
 }

 [System.ComponentModel.Category("OpenWire")]
 [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
 [System.ComponentModel.Browsable(true)]
 [DescriptionAttribute("The Real(double), Complex, Binary and Integer Input Pin of the filter.")]
 public virtual OpenWire.Proxy.SinkPin InputPin
 {
  get
  {
   return __m_VCL_InputPin;
  }
  // Mirrors the OutputPin setter, with a sink pin named InputPin.
  set
  {

   OpenWire.Proxy.SinkPin OldInstance = InputPin;
   VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>(ref __m_VCL_InputPin);
   __m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin", value );
   OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPin );
   // The same second Dispose of the pin DisposeElement released, as for OutputPin.
   OldInstance.Dispose();
  }
 }

 [System.ComponentModel.Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor))]
 [System.ComponentModel.Browsable(true)]
 [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
 [DescriptionAttribute("The delay in samples or time.")]
 public virtual Ixvotix.BasicLab.DelayValue DelayValue
 {
  get
  {
   return __m_VCL_DelayValue;
  }
  // Detaches the current DelayValue as a child before building a new one from value, and disposes
  // the old one only once the replacement is in the field. The assigned value is disposed at the
  // end, so the caller must not use it afterwards.
  set
  {
   IDisposable OldInstance = __m_VCL_DelayValue;
   Remove_VCL_Child(__m_VCL_DelayValue);
   __m_VCL_DelayValue = new Ixvotix.BasicLab.DelayValue( this, "DelayValue",  value);
   VclProperty.DisposeElement<IDisposable>( ref OldInstance );
   value.Dispose();
  }
 }

 /// <summary>
 /// Registers this class's two pins before the base registers its own.
 /// </summary>
 public override void _VCL_RegisterPins()
 {
  OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_OutputPin );
  OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPin );

  base._VCL_RegisterPins();
 }

 /// <summary>
 /// Mirrors registration: this class's pins are reported deleted before the base runs.
 /// </summary>
 public override void _VCL_UnRegisterPins()
 {
  OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_OutputPin );
  OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_InputPin );

  base._VCL_UnRegisterPins();
 }

  /// <summary>
  /// Delay value storage goes first, then the base storage.
  /// </summary>
  public override void VCL_DestroyIntStorage()
  {
   __m_VCL_DelayValue.VCL_DestroyIntStorage();
   base.VCL_DestroyIntStorage();
  }

  public override void MakeVCLInstance(bool FromAddRange)
  {
    if( m_InUpdate == 0 )
    {
      _VCL_InitializeDefaults(false,false);
      if( !FromAddRange )
        VCL_DestroyIntStorage();
    }
  }


  public DelayLine() : base(null, null, true)
  {
    _VCL_InitializeDefaults(false,false);
  }
  public DelayLine(System.ComponentModel.IComponent root) : base(null, root, false)
  {
    m_InUpdate++;
    _VCL_InitializeDefaults(root!=null,false);
    m_InUpdate--;
  }
  public DelayLine(System.ComponentModel.IContainer container) : base(container, null, false)
  {
    m_InUpdate++;
    _VCL_InitializeDefaults(container!=null,false);
    m_InUpdate--;
  }
  public DelayLine(bool FormInitSection) : base(null, null, false)
  {
    _VCL_InitializeDefaults(FormInitSection,false);
  }
  public DelayLine(System.ComponentModel.IComponent root, bool FormInitSection) : base(null, root, false)
  {
    m_InLayerUpdate++;
    _VCL_InitializeDefaults(root!=null,false);
    m_InLayerUpdate--;
  }
  protected DelayLine(System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default) : base(container, root, from_default)
  {
  }
  private static IntPtr _LoadVCLLibrary_()
  {
    return Ixvotix.SignalLab.Package.Get_Package();
  }

  protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
  {
    _LoadVCLLibrary_();

    if( !Opened )
      OpenVcl("TSLDelayLine", FormInitSection, m_FromDesignMode || m_InUpdate == 0, false);
    // The base initializes before the pins and delay value are rebuilt, so these replace whatever
    // an earlier initialization left. Each pin is released before its successor is created and
    // registered.
    base._VCL_InitializeDefaults(FormInitSection,true);
     VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>( ref __m_VCL_OutputPin );
     __m_VCL_OutputPin = new OpenWire.Proxy.SourcePin( this, "OutputPin" );
     OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_OutputPin );
     VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>( ref __m_VCL_InputPin );
     __m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin" );
     OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPin );
     // The old DelayValue is held in OldInstance and disposed only after its replacement exists; on the
     // first call the field is still null, so this step relies on Remove_VCL_Child and
     // DisposeElement accepting null.
     IDisposable OldInstance = __m_VCL_DelayValue;
     Remove_VCL_Child(__m_VCL_DelayValue);
     __m_VCL_DelayValue = new Ixvotix.BasicLab.DelayValue( this, "DelayValue" );
     VclProperty.DisposeElement<IDisposable>( ref OldInstance );
  }
  /// <summary>
  /// The finalizer path disposes with disposing false.
  /// </summary>
  ~DelayLine()
  {
    Dispose( false );
  }

  /// <summary>
  /// Pins are unhooked through OWPinDispose before their proxies go through DisposeElement, and all
  /// three fields are handled before the base cleanup runs.
  /// </summary>
  protected override void __INT_Disposed(bool disposing)
  {
   OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_OutputPin );
   OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_InputPin );

   VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>( ref __m_VCL_OutputPin );
   VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>( ref __m_VCL_InputPin );
   VclProperty.DisposeElement<Ixvotix.BasicLab.DelayValue>( ref __m_VCL_DelayValue );

   base.__INT_Disposed(disposing);
  }

}
}
namespace Ixvotix.SignalLab.LocalImports {
using System;
using System.Runtime.InteropServices;
using Vcl;
/// <summary>
/// P/Invoke declarations for the native delay line's property accessors. Each takes the native
/// instance handle; getters return a handle and setters pass one. SetLastError lets a caller read
/// the native error code through Marshal.GetLastWin32Error after a call.
/// </summary>
class DelayLine
{
 [DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLDelayLine_o_TSLDelayLine_o_GetProperty_o_OutputPin", SetLastError=    true)]
 public    extern static global::System.IntPtr SLDelayLine_o_TSLDelayLine_o_GetProperty_o_OutputPin(
 global::System.IntPtr _Instance);
 [DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLDelayLine_o_TSLDelayLine_o_SetProperty_o_OutputPin", SetLastError=    true)]
 public    extern static void SLDelayLine_o_TSLDelayLine_o_SetProperty_o_OutputPin(global::System.IntPtr _Instance,
 global::System.IntPtr _Value);
 [DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLDelayLine_o_TSLDelayLine_o_GetProperty_o_InputPin", SetLastError=    true)]
 public    extern static global::System.IntPtr SLDelayLine_o_TSLDelayLine_o_GetProperty_o_InputPin(global::System.IntPtr _Instance);
 [DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLDelayLine_o_TSLDelayLine_o_SetProperty_o_InputPin", SetLastError=    true)]
 public    extern static void SLDelayLine_o_TSLDelayLine_o_SetProperty_o_InputPin(global::System.IntPtr _Instance,
 global::System.IntPtr _Value);
 [DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLDelayLine_o_TSLDelayLine_o_GetProperty_o_DelayValue", SetLastError=    true)]
 public    extern static global::System.IntPtr SLDelayLine_o_TSLDelayLine_o_GetProperty_o_DelayValue(
 global::System.IntPtr _Instance);
 [DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLDelayLine_o_TSLDelayLine_o_SetProperty_o_DelayValue", SetLastError=    true)]
 public    extern static void SLDelayLine_o_TSLDelayLine_o_SetProperty_o_DelayValue(global::System.IntPtr _Instance,
 global::System.IntPtr _Value);
}
}
namespace Ixvotix.SignalLab {
/// <summary>
/// Base for FFT components, kept out of the toolbox.
/// </summary>
[ToolboxItem(false)]
[DescriptionAttribute("Base abstract class for FFT components.")]
 public class FourierComponent : Ixvotix.BasicLab.BasicThreadedFilter
{
 /// <summary>
 /// Registers TSLFourierComponent for this type.
 /// </summary>
 static FourierComponent()
 {
   Vcl.TGlobalMap.RegisterVclName( "TSLFourierComponent",  "Ixvotix.SignalLab.FourierComponent" );
 }

 public static void ____ForceInit____()
 {
 }

 /// <summary>
 /// This class declares no _VCL_InitializeDefaults, so these constructors run the inherited one,
 /// with the same update-counter pattern as the classes above.
 /// </summary>
 public FourierComponent() : base(null, null, true)
 {
  _VCL_InitializeDefaults(false,false);
 }
 public FourierComponent(System.ComponentModel.IComponent root) : base(null, root, false)
 {
   m_InUpdate++;
   _VCL_InitializeDefaults(root!=null,false);
   m_InUpdate--;
 }
 public FourierComponent(System.ComponentModel.IContainer container) : base(container, null, false)
 {
   m_InUpdate++;
   _VCL_InitializeDefaults(container!=null,false);
   m_InUpdate--;
 }
 public FourierComponent(bool FormInitSection) : base(null, null, false)
 {
   _VCL_InitializeDefaults(FormInitSection,false);
 }
 public FourierComponent(System.ComponentModel.IComponent root, bool FormInitSection) : base(null, root, false)
 {
   m_InLayerUpdate++;
   _VCL_InitializeDefaults(root!=null,false);
   m_InLayerUpdate--;
 }
 /// <summary>
 /// Only the base constructor runs here.
 /// </summary>
 protected FourierComponent(System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default) : base(container, root, from_default)
 {
 }
}
}
