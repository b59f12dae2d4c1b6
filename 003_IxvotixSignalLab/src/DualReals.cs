/*
 * Wraps a native array of paired double values, A and B, reached through a native instance handle
 * and the extern entry points declared at the end. Only Count is buffered. While no native handle
 * exists, Count is kept in a private storage object, and VCL_PopulateStorage and
 * VCL_PopulateFromStorage move it between that storage and the native side. Element access, Clear,
 * Add, BeginUpdate and EndUpdate call straight through with the current handle. Constructors that
 * take another DualReals copy its Count, from that object's storage when it is assigned, otherwise
 * from its live value.
 */
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.ComponentModel;
using Vcl;
using System;
using System.Runtime.InteropServices;
#pragma warning disable 1591

namespace Ixvotix.SignalLab
{
[ToolboxItem(false)]
[Description("Array of Dual Real(double) values.")]
public class DualReals : Vcl.VclProperty
{
/// <summary>
/// Holds values written while they cannot go to the native instance. Each slot reports through
/// IsAssigned whether it was set, so an unset slot falls through to the native value or the
/// default.
/// </summary>
private class __T_VCL_TMP_STORAGE__
{
public VclTmpStorage<int> Count;
};
/// <summary>
/// When this is non-null, Count reads and writes go to this buffer instead of native code.
/// Get_Has_Storage reports exactly this.
/// </summary>
private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
/// <summary>
/// Maps the native class name to this managed type when the type is first used. Calling the empty
/// ____ForceInit____ below is enough to run this static constructor.
/// </summary>
static DualReals()
{
	TGlobalMap.RegisterVclName("TSLDualReals", "Ixvotix.SignalLab.DualReals");
}
public static new void ____ForceInit____()
{
}
public override bool Get_Has_Storage()
{
	return __VCL_TMP_Storage__ != null;
}
/// <summary>
/// Snapshots Count from the native instance into a new buffer, and only if no buffer exists yet, so
/// a value already buffered is never overwritten. With a zero handle the buffer starts empty, and
/// Count reads fall through to the default.
/// </summary>
public override void VCL_PopulateStorage(bool InvalidateHandle)
{
	if( __VCL_TMP_Storage__ == null )
	{
		var tmp_storage = new __T_VCL_TMP_STORAGE__();
		IntPtr handle = Get_Own_Handle();
		if( handle != IntPtr.Zero )
		{
			tmp_storage.Count.Set(Count);
		}
		__VCL_TMP_Storage__ = tmp_storage;
	}
	base.VCL_PopulateStorage(InvalidateHandle);
}
public override void VCL_PopulateFromStorage()
{
	IntPtr handle = Get_Own_Handle();
	// Both conditions are needed: without a handle there is nowhere to write, and without a buffer
	// there is nothing to replay.
	if( ( handle != IntPtr.Zero ) && ( __VCL_TMP_Storage__ != null ) )
	{
		var tmp_storage = __VCL_TMP_Storage__;
		// Detaching the buffer before assigning Count is what sends the value to native code,
		// because the setter stores into the buffer whenever one exists. For example, a buffered
		// Count of 5 with a live handle is written natively here instead of being stored back.
		__VCL_TMP_Storage__ = null;
		if( tmp_storage.Count.IsAssigned() )
		{
			Count = tmp_storage.Count.Get();
		}
	}
	base.VCL_PopulateFromStorage();
}

[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
[Browsable(true)]
[Description("Returns the count of dual values in the array.")]
[Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(UITypeEditor))]
public virtual int Count
{
	get
	{
		return __VCL_Getter_Count( 0 );
	}
	set
	{
		// Buffering starts on the first write made before a native handle exists.
		if( ( Get_Own_Handle() == IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ) )
		{
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
		}
		// Once a buffer exists, every write goes into it, even with a live handle, until
		// VCL_PopulateFromStorage or VCL_DestroyIntStorage clears it.
		if( __VCL_TMP_Storage__ != null )
		{
			__VCL_TMP_Storage__.Count.Set(value);

			return;
		}
		LocalImports.DualReals.SLIir_o_TSLDualReals_o_SetProperty_o_Count(Get_Own_Handle(), value);
	}
}
/// <summary>
/// Resolves the value in order: an assigned buffered value, then the native value if a handle
/// exists, then the given default, which Count passes as 0.
/// </summary>
protected int __VCL_Getter_Count(int _default_value_)
{
	if( __VCL_TMP_Storage__ != null )
	{
		if( __VCL_TMP_Storage__.Count.IsAssigned() )
		{
			return __VCL_TMP_Storage__.Count.Get();
		}
	}
	if( Get_Own_Handle() != IntPtr.Zero )
	{
		return LocalImports.DualReals.SLIir_o_TSLDualReals_o_GetProperty_o_Count(Get_Own_Handle());
	}
	return _default_value_;
}

[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Description("The B values in the array.")]
[Browsable(false)]
public virtual double get_BValues(int Index)
{
	return LocalImports.DualReals.SLIir_o_TSLDualReals_o_GetProperty_o_BValues(Get_Own_Handle(), Index);
}
public void set_BValues( int Index, double value)
{
	LocalImports.DualReals.SLIir_o_TSLDualReals_o_SetProperty_o_BValues(Get_Own_Handle(), Index, value);
}

[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Description("The A values in the array.")]
[Browsable(false)]
public virtual double get_AValues(int Index)
{
	return LocalImports.DualReals.SLIir_o_TSLDualReals_o_GetProperty_o_AValues(Get_Own_Handle(), Index);
}
public void set_AValues( int Index, double value)
{
	LocalImports.DualReals.SLIir_o_TSLDualReals_o_SetProperty_o_AValues(Get_Own_Handle(), Index, value);
}

[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
[Browsable(false)]
[DefaultValue(null)]
public override VclBinaryData InternalData
{
	get
	{
		return base.InternalData;
	}
	set
	{
		base.__VCL_SetBinaryDataProperty(value);
	}
}
public void Clear()
{
	LocalImports.DualReals.SLIir_o_TSLDualReals_o_Method_o_Clear(Get_Own_Handle());
}

/// <summary>
/// Appends one A/B pair natively. Nothing is buffered, so pairs added before a handle exists are
/// not replayed later; only Count is.
/// </summary>
public void Add( double AValue, double BValue)
{
	LocalImports.DualReals.SLIir_o_TSLDualReals_o_Method_o_Add_o_Real_o_Real(Get_Own_Handle(), AValue, BValue);
}

/// <summary>
/// Forwarded as is. This class keeps no count of BeginUpdate and EndUpdate calls.
/// </summary>
public void BeginUpdate()
{
	LocalImports.DualReals.SLIir_o_TSLDualReals_o_Method_o_BeginUpdate(Get_Own_Handle());
}

public void EndUpdate()
{
	LocalImports.DualReals.SLIir_o_TSLDualReals_o_Method_o_EndUpdate(Get_Own_Handle());
}
/// <summary>
/// Discards buffered values without sending them to native code.
/// </summary>
public override void VCL_DestroyIntStorage()
{
	__VCL_TMP_Storage__ = null;
	base.VCL_DestroyIntStorage();
}
/// <summary>
/// A container that itself buffers gives this object a fresh buffer, so this object's writes are
/// held as well. Count is then copied from other: its buffered value if assigned, else its resolved
/// Count when other reports storage or has a handle.
/// </summary>
private void _VCL_InitMembers(Vcl.IVclContainer container, DualReals other)
{
	if( container != null )
	{
		if( container.Get_Has_Storage() )
		{
			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
		}
	}
	if( other != null )
	{
		if( other.__VCL_TMP_Storage__ != null )
		{
			if( other.__VCL_TMP_Storage__.Count.IsAssigned() )
			{
				Count = other.__VCL_TMP_Storage__.Count.Get();
			}
		}
		else
		{
			if( other.Get_Has_Storage() || ( other.Get_Own_Handle() != IntPtr.Zero ) )
			{
				Count = other.Count;
			}
		}
	}
}
public DualReals() : base()
{
	// The buffer is created before any handle can exist, so Count set on a standalone object is
	// kept until storage is populated.
	__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
	_VCL_InitMembers(null, null);
}
public DualReals(Vcl.IVclContainer container) : base(container)
{
	_VCL_InitMembers(container, null);
}
public DualReals(Vcl.IVclContainer container, string property_name) : base(container, property_name)
{
	_VCL_InitMembers(container, null);
}
public DualReals(Vcl.IVclContainer container, string property_name, DualReals other) : base(container, property_name, other)
{
	_VCL_InitMembers(container, other);
}
public DualReals(Vcl.IVclContainer container, IntPtr handle) : base(container, handle)
{
	_VCL_InitMembers(container, null);
}
public DualReals(Vcl.IVclContainer container, IntPtr handle, DualReals other) : base(container, handle, other)
{
	_VCL_InitMembers(container, other);
}
public DualReals(IntPtr handle) : base(handle)
{
	_VCL_InitMembers(null, null);
}
}
}
namespace Ixvotix.SignalLab.LocalImports
{
using System;
using System.Runtime.InteropServices;
class DualReals
{
	/// <summary>
	/// Extern entry points in the native library. Each one takes the native instance handle as its
	/// first argument.
	/// </summary>
	[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
	public extern static int SLIir_o_TSLDualReals_o_GetProperty_o_Count(System.IntPtr _Instance);
	[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
	public extern static void SLIir_o_TSLDualReals_o_SetProperty_o_Count(System.IntPtr _Instance, int _Value);
	[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
	public extern static double SLIir_o_TSLDualReals_o_GetProperty_o_BValues(System.IntPtr _Instance, int Index);
	[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
	public extern static void SLIir_o_TSLDualReals_o_SetProperty_o_BValues(System.IntPtr _Instance, int Index, double _Value);
	[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
	public extern static double SLIir_o_TSLDualReals_o_GetProperty_o_AValues(System.IntPtr _Instance, int Index);
	[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
	public extern static void SLIir_o_TSLDualReals_o_SetProperty_o_AValues(System.IntPtr _Instance, int Index, double _Value);
	[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
	public extern static void SLIir_o_TSLDualReals_o_Method_o_Clear(System.IntPtr _Instance);
	[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
	public extern static void SLIir_o_TSLDualReals_o_Method_o_Add_o_Real_o_Real(System.IntPtr _Instance, double AValue, double BValue);
	[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
	public extern static void SLIir_o_TSLDualReals_o_Method_o_BeginUpdate(System.IntPtr _Instance);
	[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
	public extern static void SLIir_o_TSLDualReals_o_Method_o_EndUpdate(System.IntPtr _Instance);

}
}
#pragma warning restore 1591
