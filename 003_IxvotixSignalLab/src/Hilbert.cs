/*
 * Wraps a native Hilbert transform component that has one input pin, two output pins (a direct one
 * and a shifted one), and a BufferSize setting that defaults to 1024. BufferSize is buffered:
 * writes made before a native handle exists, or while a buffer exists, are kept in private
 * storage. VCL_PopulateFromStorage replays them once a handle is available. Pins are created and
 * registered in _VCL_InitializeDefaults after the native instance is opened, re-registered and
 * unregistered through the pin hooks, and disposed in __INT_Disposed before the base class
 * disposes.
 */
using System.ComponentModel.Design;
using OpenWire.Proxy;
using Vcl;
using System.Drawing.Design;
using System.ComponentModel;
using System;
using System.Runtime.InteropServices;
using System.Drawing;
#pragma warning disable 1591

namespace Ixvotix.SignalLab
{
[ToolboxBitmap(typeof(LPResFinder), "Ixvotix.SignalLab.Hilbert.bmp")]
[Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
[ToolboxItem(true)]
[TypeConverter(typeof(VCLCopmonentConverter))]
[Description("Performs a Hilbert transform.")]
public class Hilbert : Vcl.VclComponent
{
/// <summary>
/// Managed pin proxies. Whenever one is rebuilt, the old proxy goes through DisposeElement and the
/// new one is registered with Pin.
/// </summary>
private OpenWire.Proxy.SinkPin __m_VCL_InputPin;
private OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
private OpenWire.Proxy.SourcePin __m_VCL_ShiftedOutputPin;
/// <summary>
/// Buffer for BufferSize while it cannot be written natively. An unassigned slot falls through to
/// the native value or 1024.
/// </summary>
private class __T_VCL_TMP_STORAGE__
{
public VclTmpStorage<int> BufferSize;
};
private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
static Hilbert()
{
	TGlobalMap.RegisterVclName("TSLHilbert", "Ixvotix.SignalLab.Hilbert");
}
public static new void ____ForceInit____()
{
}
/// <summary>
/// True exactly while the buffer exists, which lets containers and copies see that values are
/// pending.
/// </summary>
public override bool Get_Has_Storage()
{
	return __VCL_TMP_Storage__ != null;
}
/// <summary>
/// Copies the native BufferSize into a new buffer only when no buffer exists and a handle is live.
/// An existing buffer is left untouched.
/// </summary>
public override void VCL_PopulateStorage(bool InvalidateHandle)
{
	if( __VCL_TMP_Storage__ == null )
	{
		var tmp_storage = new __T_VCL_TMP_STORAGE__();
		IntPtr handle = Get_Own_Handle();
		if( handle != IntPtr.Zero )
		{
			tmp_storage.BufferSize.Set(BufferSize);
		}
		__VCL_TMP_Storage__ = tmp_storage;
	}
	base.VCL_PopulateStorage(InvalidateHandle);
}
public override void VCL_PopulateFromStorage()
{
	IntPtr handle = Get_Own_Handle();
	if( ( handle != IntPtr.Zero ) && ( __VCL_TMP_Storage__ != null ) )
	{
		// The buffer is detached first so that the BufferSize setter below writes natively instead
		// of storing the value back into the buffer.
		var tmp_storage = __VCL_TMP_Storage__;
		__VCL_TMP_Storage__ = null;
		if( tmp_storage.BufferSize.IsAssigned() )
		{
			BufferSize = tmp_storage.BufferSize.Get();
		}
	}
	base.VCL_PopulateFromStorage();
}

[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
[Browsable(true)]
[Description("The Real(double) Input Pin of the filter.")]
[Category("OpenWire")]
public virtual OpenWire.Proxy.SinkPin InputPin
{
	get
	{
		return __m_VCL_InputPin;
	}
	// Replaces the pin with a new proxy built from value under the same name, registers it, and
	// disposes the replaced proxy. The two output pin setters follow the same steps.
	set
	{
		OpenWire.Proxy.SinkPin local_value = InputPin;
		Vcl.VclProperty.DisposeElement(ref __m_VCL_InputPin);
		__m_VCL_InputPin = new OpenWire.Proxy.SinkPin(this, "InputPin", value);
		Pin.OWPinRegister(__m_VCL_InputPin);
		local_value.Dispose();
	}
}

[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
[Browsable(true)]
[Description("The Complex input pin of the filter.")]
[Category("OpenWire")]
public virtual OpenWire.Proxy.SourcePin OutputPin
{
	get
	{
		return __m_VCL_OutputPin;
	}
	set
	{
		OpenWire.Proxy.SourcePin local_value = OutputPin;
		Vcl.VclProperty.DisposeElement(ref __m_VCL_OutputPin);
		__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this, "OutputPin", value);
		Pin.OWPinRegister(__m_VCL_OutputPin);
		local_value.Dispose();
	}
}

[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
[Browsable(true)]
[Description("The 90 dgrees shifted Output Pin of the filter.")]
[Category("OpenWire")]
public virtual OpenWire.Proxy.SourcePin ShiftedOutputPin
{
	get
	{
		return __m_VCL_ShiftedOutputPin;
	}
	set
	{
		OpenWire.Proxy.SourcePin local_value = ShiftedOutputPin;
		Vcl.VclProperty.DisposeElement(ref __m_VCL_ShiftedOutputPin);
		__m_VCL_ShiftedOutputPin = new OpenWire.Proxy.SourcePin(this, "ShiftedOutputPin", value);
		Pin.OWPinRegister(__m_VCL_ShiftedOutputPin);
		local_value.Dispose();
	}
}
[Browsable(true)]
[Description("Specifies the size of the buffer for the Hilbert transformation.")]
[Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(UITypeEditor))]
[DefaultValue(1024)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
public virtual int BufferSize
{
	get
	{
		return __VCL_Getter_BufferSize( 1024 );
	}
	set
	{
		// A write made before any handle exists starts buffering. Once buffered, every write stays
		// in the buffer, even with a live handle, until it is replayed or discarded.
		if( ( Get_Own_Handle() == IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ) )
		{
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
		}
		if( __VCL_TMP_Storage__ != null )
		{
			__VCL_TMP_Storage__.BufferSize.Set(value);

			return;
		}
		LocalImports.Hilbert.SLHilbert_o_TSLHilbert_o_SetProperty_o_BufferSize(Get_Own_Handle(), value);
	}
}
/// <summary>
/// Returns the assigned buffered value, else the native value when a handle exists, else the
/// default. For example, with no handle and no prior write, BufferSize reads 1024.
/// </summary>
protected int __VCL_Getter_BufferSize(int _default_value_)
{
	if( __VCL_TMP_Storage__ != null )
	{
		if( __VCL_TMP_Storage__.BufferSize.IsAssigned() )
		{
			return __VCL_TMP_Storage__.BufferSize.Get();
		}
	}
	if( Get_Own_Handle() != IntPtr.Zero )
	{
		return LocalImports.Hilbert.SLHilbert_o_TSLHilbert_o_GetProperty_o_BufferSize(Get_Own_Handle());
	}
	return _default_value_;
}
/// <summary>
/// Registers the three pins before the base class registers its own. _VCL_UnRegisterPins mirrors
/// this with OWPinDeleted in the same order.
/// </summary>
public override void _VCL_RegisterPins()
{
	Pin.OWPinRegister(__m_VCL_InputPin);
	Pin.OWPinRegister(__m_VCL_OutputPin);
	Pin.OWPinRegister(__m_VCL_ShiftedOutputPin);
	base._VCL_RegisterPins();
}
public override void _VCL_UnRegisterPins()
{
	Pin.OWPinDeleted(__m_VCL_InputPin);
	Pin.OWPinDeleted(__m_VCL_OutputPin);
	Pin.OWPinDeleted(__m_VCL_ShiftedOutputPin);
	base._VCL_UnRegisterPins();
}
public override void VCL_DestroyIntStorage()
{
	__VCL_TMP_Storage__ = null;
	base.VCL_DestroyIntStorage();
}
/// <summary>
/// Does nothing while m_InUpdate is nonzero. Otherwise it opens the native instance and, unless
/// called from AddRange, drops buffered values.
/// </summary>
public override void MakeVCLInstance(bool FromAddRange)
{
	if (m_InUpdate == 0)
	{
		_VCL_InitializeDefaults(false, false);
		if (!FromAddRange)
		{
			VCL_DestroyIntStorage();
		}
	}
}
public Hilbert() : base(null, null, true)
{
	_VCL_InitializeDefaults(false, false);
}
/// <summary>
/// m_InUpdate is raised only around the initialization call, so OpenVcl receives false as its third
/// argument unless m_FromDesignMode is set.
/// </summary>
public Hilbert(System.ComponentModel.IComponent root) : base(null, root, false)
{
	m_InUpdate++;
	_VCL_InitializeDefaults(root != null, false);
	m_InUpdate--;
}
public Hilbert(System.ComponentModel.IContainer container) : base(container, null, false)
{
	m_InUpdate++;
	_VCL_InitializeDefaults(container != null, false);
	m_InUpdate--;
}
public Hilbert(bool FormInitSection) : base(null, null, false)
{
	_VCL_InitializeDefaults(FormInitSection, false);
}
/// <summary>
/// Raises m_InLayerUpdate rather than m_InUpdate around initialization.
/// </summary>
public Hilbert(System.ComponentModel.IComponent root, bool FormInitSection) : base(null, root, false)
{
	m_InLayerUpdate++;
	_VCL_InitializeDefaults(root != null, false);
	m_InLayerUpdate--;
}
protected Hilbert(System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default) : base(container, root, from_default)
{
}
private static IntPtr _LoadVCLLibrary_()
{
	return Package.Get_Package();
}
/// <summary>
/// Pins are built only after base initialization. Each earlier pin proxy is disposed before its
/// replacement is created and registered.
/// </summary>
protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
{
	_LoadVCLLibrary_();
	if (!Opened)
	{
		OpenVcl("TSLHilbert", FormInitSection, m_FromDesignMode || m_InUpdate == 0, false);
	}
	base._VCL_InitializeDefaults(FormInitSection, true);
	Vcl.VclProperty.DisposeElement(ref __m_VCL_InputPin);
	__m_VCL_InputPin = new OpenWire.Proxy.SinkPin(this, "InputPin");
	Pin.OWPinRegister(__m_VCL_InputPin);
	Vcl.VclProperty.DisposeElement(ref __m_VCL_OutputPin);
	__m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this, "OutputPin");
	Pin.OWPinRegister(__m_VCL_OutputPin);
	Vcl.VclProperty.DisposeElement(ref __m_VCL_ShiftedOutputPin);
	__m_VCL_ShiftedOutputPin = new OpenWire.Proxy.SourcePin(this, "ShiftedOutputPin");
	Pin.OWPinRegister(__m_VCL_ShiftedOutputPin);
}
~Hilbert()
{
	Dispose(false);
}
/// <summary>
/// Each pin goes to Pin.OWPinDispose first and is then released through DisposeElement, and both
/// steps run before base disposal.
/// </summary>
protected override void __INT_Disposed(bool disposing)
{
	Pin.OWPinDispose(__m_VCL_InputPin);
	Pin.OWPinDispose(__m_VCL_OutputPin);
	Pin.OWPinDispose(__m_VCL_ShiftedOutputPin);
	Vcl.VclProperty.DisposeElement(ref __m_VCL_InputPin);
	Vcl.VclProperty.DisposeElement(ref __m_VCL_OutputPin);
	Vcl.VclProperty.DisposeElement(ref __m_VCL_ShiftedOutputPin);
	base.__INT_Disposed(disposing);
}
}
}
namespace Ixvotix.SignalLab.LocalImports
{
using System;
using System.Runtime.InteropServices;
class Hilbert
{
	/// <summary>
	/// Extern entry points into the native library for pin handles and BufferSize. Each one takes
	/// the native instance handle first.
	/// </summary>
	[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
	public extern static System.IntPtr SLHilbert_o_TSLHilbert_o_GetProperty_o_InputPin(System.IntPtr _Instance);
	[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
	public extern static void SLHilbert_o_TSLHilbert_o_SetProperty_o_InputPin(System.IntPtr _Instance, System.IntPtr _Value);
	[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
	public extern static System.IntPtr SLHilbert_o_TSLHilbert_o_GetProperty_o_OutputPin(System.IntPtr _Instance);
	[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
	public extern static void SLHilbert_o_TSLHilbert_o_SetProperty_o_OutputPin(System.IntPtr _Instance, System.IntPtr _Value);
	[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
	public extern static System.IntPtr SLHilbert_o_TSLHilbert_o_GetProperty_o_ShiftedOutputPin(System.IntPtr _Instance);
	[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
	public extern static void SLHilbert_o_TSLHilbert_o_SetProperty_o_ShiftedOutputPin(System.IntPtr _Instance, System.IntPtr _Value);
	[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
	public extern static int SLHilbert_o_TSLHilbert_o_GetProperty_o_BufferSize(System.IntPtr _Instance);
	[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
	public extern static void SLHilbert_o_TSLHilbert_o_SetProperty_o_BufferSize(System.IntPtr _Instance, int _Value);

}
}
#pragma warning restore 1591
