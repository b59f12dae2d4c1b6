/*
 * Wraps a native "TSLToSquare" instance as a .NET component with three double properties, Level,
 * High and Low. Once a native handle exists and no buffer is held, each property reads and writes
 * straight through imported native functions. Before that, writes go into a temporary storage
 * object, and VCL_PopulateFromStorage later replays them onto the native instance. Constructors
 * call _VCL_InitializeDefaults, which loads the package, opens the native instance and then chains
 * to the base class. The LocalImports namespace declares the native entry points for this class
 * and several related classes, and every instance handle is an IntPtr alias.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using Vcl;
namespace Ixvotix.SignalLab{
[ToolboxBitmap(typeof(LPResFinder), "Ixvotix.SignalLab.ToSquare.bmp")]
[Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
[TypeConverterAttribute(typeof(VCLCopmonentConverter))]
[Description("Converts the input signal to a square signal.")]
[ToolboxItem(true)]
public class ToSquare : Ixvotix.BasicLab.CommonRealFilter
{
	static ToSquare()
	{
		// Static constructor runs once per type, before first use, mapping the native class name
		// to this .NET type name.
		TGlobalMap.RegisterVclName("TSLToSquare", "Ixvotix.SignalLab.ToSquare");
	}

	/// <summary>
	/// Empty on purpose: calling any static member forces the static constructor above to run,
	/// which performs the registration.
	/// </summary>
	public static new void ____ForceInit____()
	{
		//(Do nothing!)
	}

	/// <summary>
	/// Holds one slot per property for values written while no native handle exists; IsAssigned
	/// marks which slots actually received a value.
	/// </summary>
	class __T_VCL_TMP_STORAGE__
	{
		public VclTmpStorage<double> Level;
		public VclTmpStorage<double> High;
		public VclTmpStorage<double> Low;
	}

	/// <summary>
	/// Null means properties go straight to the native instance; non-null means reads and writes
	/// are buffered here.
	/// </summary>
	__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

	public override bool Get_Has_Storage()
	{
		return (__VCL_TMP_Storage__ != null);
	}

	/// <summary>
	/// Creates storage only if none exists, so a second call keeps the buffered values already
	/// held.
	/// </summary>
	public override void VCL_PopulateStorage(bool InvalidateHandle)
	{
		if(__VCL_TMP_Storage__ == null)
		{
		__T_VCL_TMP_STORAGE__ aVCL_Storage = new __T_VCL_TMP_STORAGE__();
		if((this.Get_Own_Handle() != IntPtr.Zero))
		{
			// __VCL_TMP_Storage__ is still null at this point, so these getters read the live
			// native values into the snapshot.
			aVCL_Storage.Level.Set(this.Level);
			aVCL_Storage.High.Set(this.High);
			aVCL_Storage.Low.Set(this.Low);
		}
		__VCL_TMP_Storage__ = aVCL_Storage;
		}
		
		base.VCL_PopulateStorage(InvalidateHandle);
	}

	public override void VCL_PopulateFromStorage()
	{
		// Replay needs both a live handle and a buffer; otherwise only the base class runs.
		IntPtr aHandle = this.Get_Own_Handle();
		if(aHandle != IntPtr.Zero && (__VCL_TMP_Storage__ != null))
		{
			//(Bug: SL577) VCL_TMP_Storage__ should be destroyed BEFORE the call to Get/Set methods in order to avoid re-populating the storage with the same content
			__T_VCL_TMP_STORAGE__ aVCL_Storage = __VCL_TMP_Storage__;
			// Clearing the field before replay lets each setter below see a handle and null
			// storage and reach the native call. If the field stayed set, every setter would write
			// back into storage and return at its early exit.
			__VCL_TMP_Storage__ = null;
			// Only slots written while buffering are replayed, so native defaults stay in place
			// for properties never set.
			if(aVCL_Storage.Level.IsAssigned())
			{
				this.Level = aVCL_Storage.Level.Get();
			}
			if(aVCL_Storage.High.IsAssigned())
			{
				this.High = aVCL_Storage.High.Get();
			}
			if(aVCL_Storage.Low.IsAssigned())
			{
				this.Low = aVCL_Storage.Low.Get();
			}
		}

		base.VCL_PopulateFromStorage();
	}

	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
	[Browsable(true)]
	[DefaultValue(0)]
	[Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(UITypeEditor))]
	[Description("The compare level for the input signal.")]
	public virtual double Level
	{
		get
		{
			return __VCL_Getter_Level(0);
		}

		set
		{
			// Without a handle, the first write creates the buffer. Example: on an unbound
			// instance, setting High = 5 stores 5 in the High slot, and the getter then returns 5
			// from that slot.
			if(!((this.Get_Own_Handle() != IntPtr.Zero)) && (__VCL_TMP_Storage__ == null))
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			// While a buffer exists, writes stay buffered even if a handle is present, until
			// VCL_PopulateFromStorage clears it.
			if(__VCL_TMP_Storage__ != null)
			{
				__VCL_TMP_Storage__.Level.Set(value);
				return;
			}

			LocalImports.ToSquare.SLToSquare_o_TSLToSquare_o_SetProperty_o_Level(Get_Own_Handle(), value);
		}
	}

	/// <summary>
	/// Lookup order is assigned storage slot, then the native value, then the caller's default;
	/// Level passes 0, matching its DefaultValue attribute.
	/// </summary>
	protected double __VCL_Getter_Level(double _default_value_)
	{
		if((__VCL_TMP_Storage__ != null) && (__VCL_TMP_Storage__.Level.IsAssigned()))
			return __VCL_TMP_Storage__.Level.Get();

		if(this.Get_Own_Handle() != IntPtr.Zero)
			return LocalImports.ToSquare.SLToSquare_o_TSLToSquare_o_GetProperty_o_Level(Get_Own_Handle());
        return _default_value_;
	}

	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
	[Browsable(true)]
	[DefaultValue(1000)]
	[Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(UITypeEditor))]
	[Description("The High level for the output signal.")]
	public virtual double High
	{
		get
		{
			// The fallback 1000 matches DefaultValue and is used only when there is no handle and
			// no buffered value.
			return __VCL_Getter_High(1000);
		}

		set
		{
			if(!((this.Get_Own_Handle() != IntPtr.Zero)) && (__VCL_TMP_Storage__ == null))
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			if(__VCL_TMP_Storage__ != null)
			{
				__VCL_TMP_Storage__.High.Set(value);
				return;
			}

			LocalImports.ToSquare.SLToSquare_o_TSLToSquare_o_SetProperty_o_High(Get_Own_Handle(), value);
		}
	}

	protected double __VCL_Getter_High(double _default_value_)
	{
		if((__VCL_TMP_Storage__ != null) && (__VCL_TMP_Storage__.High.IsAssigned()))
			return __VCL_TMP_Storage__.High.Get();

		if(this.Get_Own_Handle() != IntPtr.Zero)
			return LocalImports.ToSquare.SLToSquare_o_TSLToSquare_o_GetProperty_o_High(Get_Own_Handle());
        return _default_value_;
	}

	[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
	[Browsable(true)]
	[DefaultValue(-1000)]
	[Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(UITypeEditor))]
	[Description("The Low level for the output signal.")]
	public virtual double Low
	{
		get
		{
			// The fallback -1000 matches the DefaultValue attribute on Low.
			return __VCL_Getter_Low(-1000);
		}

		set
		{
			if(!((this.Get_Own_Handle() != IntPtr.Zero)) && (__VCL_TMP_Storage__ == null))
				__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			if(__VCL_TMP_Storage__ != null)
			{
				__VCL_TMP_Storage__.Low.Set(value);
				return;
			}

			LocalImports.ToSquare.SLToSquare_o_TSLToSquare_o_SetProperty_o_Low(Get_Own_Handle(), value);
		}
	}

	protected double __VCL_Getter_Low(double _default_value_)
	{
		if((__VCL_TMP_Storage__ != null) && (__VCL_TMP_Storage__.Low.IsAssigned()))
			return __VCL_TMP_Storage__.Low.Get();

		if(this.Get_Own_Handle() != IntPtr.Zero)
			return LocalImports.ToSquare.SLToSquare_o_TSLToSquare_o_GetProperty_o_Low(Get_Own_Handle());
        return _default_value_;
	}

    /// <summary>
    /// Drops buffered values without applying them to the native instance.
    /// </summary>
    public override void VCL_DestroyIntStorage()
    {
        __VCL_TMP_Storage__ = null;
        base.VCL_DestroyIntStorage();
    }

	/// <summary>
	/// Runs only outside an update bracket (m_InUpdate is 0); reopens through
	/// _VCL_InitializeDefaults and, unless called from an add-range path, discards any buffer.
	/// </summary>
	public override void MakeVCLInstance(bool FromAddRange)
	{
		if(m_InUpdate == 0)
		{
			_VCL_InitializeDefaults(false, false);
			if(!(FromAddRange))
				VCL_DestroyIntStorage();
		}
	}

	/// <summary>
	/// Passes true as the base's from_default flag and initializes with FormInitSection false.
	/// </summary>
	public ToSquare() : base(null, null, true)
	{
		_VCL_InitializeDefaults(false, false);
	}

	/// <summary>
	/// Raising m_InUpdate to 1 makes the third OpenVcl argument depend on m_FromDesignMode alone.
	/// FormInitSection is true when a root is given.
	/// </summary>
	public ToSquare(System.ComponentModel.IComponent root): base(null, root, false)
	{
		m_InUpdate++;
		_VCL_InitializeDefaults(!(root == null), false);
		m_InUpdate--;
	}

	/// <summary>
	/// Same bracketing as the root overload; FormInitSection is true when a container is supplied.
	/// </summary>
	public ToSquare(System.ComponentModel.IContainer container): base(container, null, false)
	{
		m_InUpdate++;
		_VCL_InitializeDefaults(!(container == null), false);
		m_InUpdate--;
	}

	public ToSquare(bool FormInitSection) : base(null, null, false)
	{
		_VCL_InitializeDefaults(FormInitSection, false);
	}

	/// <summary>
	/// Brackets with m_InLayerUpdate, leaving m_InUpdate unchanged. FormInitSection is computed
	/// from root != null.
	/// </summary>
	public ToSquare(System.ComponentModel.IComponent root, bool FormInitSection): base(null, root, false)
	{
		m_InLayerUpdate++;
		_VCL_InitializeDefaults(!(root == null), false);
		m_InLayerUpdate--;
	}

	/// <summary>
	/// Passes straight to the base and performs no initialization.
	/// </summary>
	protected ToSquare(System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default) : base(container, root, from_default)
	{
	}

	/// <summary>
	/// The returned handle is not used at the call site; the call runs before OpenVcl opens the
	/// instance.
	/// </summary>
	static IntPtr _LoadVCLLibrary_()
	{
		return Package.Get_Package();
	}

	protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
	{
		_LoadVCLLibrary_();
		// When Opened is false, this class opens its own native class by name; the base is then
		// called with Opened true.
		if(!(Opened))
			OpenVcl("TSLToSquare", FormInitSection, m_FromDesignMode || (m_InUpdate == 0), false);
		
		base._VCL_InitializeDefaults(FormInitSection, true);
	}
}}

namespace Ixvotix.SignalLab.LocalImports
{
	using System.Runtime.InteropServices;
	using _di_TSLBandFilter = IntPtr;
	using _di_TSLBasicAnalysis = IntPtr;
	using _di_TSLBasicRealAnalysis = IntPtr;
	using _di_TSLBasicSignal = IntPtr;
	using _di_TSLFrequencyFilter = IntPtr;
	using _di_TSLRealStaticSource = IntPtr;
	using _di_TSLSimpleFilter = IntPtr;
	using _di_TSLToSquare = IntPtr;
	using _di_TSLTypedBasicAnalysis = IntPtr;

	/// <summary>
	/// Native getter and setter pairs for ToSquare's three properties, each taking the instance
	/// handle first.
	/// </summary>
	class ToSquare
	{
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)] public static extern double SLToSquare_o_TSLToSquare_o_GetProperty_o_Level(_di_TSLToSquare _Instance);
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)] public static extern void SLToSquare_o_TSLToSquare_o_SetProperty_o_Level(_di_TSLToSquare _Instance, double _Value);
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)] public static extern double SLToSquare_o_TSLToSquare_o_GetProperty_o_High(_di_TSLToSquare _Instance);
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)] public static extern void SLToSquare_o_TSLToSquare_o_SetProperty_o_High(_di_TSLToSquare _Instance, double _Value);
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)] public static extern double SLToSquare_o_TSLToSquare_o_GetProperty_o_Low(_di_TSLToSquare _Instance);
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)] public static extern void SLToSquare_o_TSLToSquare_o_SetProperty_o_Low(_di_TSLToSquare _Instance, double _Value);
	}

	/// <summary>
	/// Getter and setter pairs for the FreqLow and FreqHigh doubles.
	/// </summary>
	class BandFilter
	{
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)] public static extern double SLBandFilter_o_TSLBandFilter_o_GetProperty_o_FreqLow(_di_TSLBandFilter _Instance);
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)] public static extern void SLBandFilter_o_TSLBandFilter_o_SetProperty_o_FreqLow(_di_TSLBandFilter _Instance, double _Value);
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)] public static extern double SLBandFilter_o_TSLBandFilter_o_GetProperty_o_FreqHigh(_di_TSLBandFilter _Instance);
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)] public static extern void SLBandFilter_o_TSLBandFilter_o_SetProperty_o_FreqHigh(_di_TSLBandFilter _Instance, double _Value);
	}

	/// <summary>
	/// Native access to the InputPin, passed as a handle.
	/// </summary>
	class TypedBasicAnalysis
	{
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)] public static extern _di_TSLBasicSignal SLBasicAnalysis_o_TSLTypedBasicAnalysis_o_GetProperty_o_InputPin(_di_TSLTypedBasicAnalysis _Instance);
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)] public static extern void SLBasicAnalysis_o_TSLTypedBasicAnalysis_o_SetProperty_o_InputPin(_di_TSLTypedBasicAnalysis _Instance, _di_TSLBasicSignal _Value);
	}

	/// <summary>
	/// Native access to the OutputPin handle and the OnValueChange callback.
	/// </summary>
	class BasicRealAnalysis
	{
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)] public static extern _di_TSLRealStaticSource SLBasicAnalysis_o_TSLBasicRealAnalysis_o_GetProperty_o_OutputPin(_di_TSLBasicRealAnalysis _Instance);
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)] public static extern void SLBasicAnalysis_o_TSLBasicRealAnalysis_o_SetProperty_o_OutputPin(_di_TSLBasicRealAnalysis _Instance, _di_TSLRealStaticSource _Value);

		/// <summary>
		/// Binds the base event-handler class to this property: RegisterDelegate installs the
		/// callback and its instance pointer on the native object, and ClearDelegate removes it.
		/// </summary>
		internal class __t_VCL_OnValueChange : Ixvotix.BasicLab._TSLRealNotifyEvent_EventHandler_
		{
			[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)] private static extern IntPtr SLBasicAnalysis_o_TSLBasicRealAnalysis_o_SetProperty_o_OnValueChange(_di_TSLBasicRealAnalysis _Instance, Ixvotix.BasicLab._TSLRealNotifyEvent_EventHandler_.CallbackDelegateType CallbackFunc, IntPtr CallbackInstance);
			[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)] private static extern void SLBasicAnalysis_o_TSLBasicRealAnalysis_o_ClearProperty_o_OnValueChange(_di_TSLBasicRealAnalysis _Instance);

			public __t_VCL_OnValueChange(object aOwner) : base(aOwner)
			{
			}

			protected override void RegisterDelegate(IntPtr aVCLHandle, Ixvotix.BasicLab._TSLRealNotifyEvent_EventHandler_.CallbackDelegateType aDelegate, IntPtr aInstance)
			{
				SLBasicAnalysis_o_TSLBasicRealAnalysis_o_SetProperty_o_OnValueChange(aVCLHandle, aDelegate, aInstance);
			}

			protected override void ClearDelegate(IntPtr aVCLHandle)
			{
				SLBasicAnalysis_o_TSLBasicRealAnalysis_o_ClearProperty_o_OnValueChange(aVCLHandle);
			}

		}

	}

	/// <summary>
	/// Getter and setter for a single Frequency double.
	/// </summary>
	class FrequencyFilter
	{
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)] public static extern double SLFrequencyFilter_o_TSLFrequencyFilter_o_GetProperty_o_Frequency(_di_TSLFrequencyFilter _Instance);
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)] public static extern void SLFrequencyFilter_o_TSLFrequencyFilter_o_SetProperty_o_Frequency(_di_TSLFrequencyFilter _Instance, double _Value);
	}

	/// <summary>
	/// Native accessors for Order, FilterType, WindowType, IIRFilterType and Alpha, plus read-only
	/// tap access.
	/// </summary>
	class SimpleFilter
	{
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)] public static extern int SLSimpleFilter_o_TSLSimpleFilter_o_GetProperty_o_Order(_di_TSLSimpleFilter _Instance);
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)] public static extern void SLSimpleFilter_o_TSLSimpleFilter_o_SetProperty_o_Order(_di_TSLSimpleFilter _Instance, int _Value);
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)] public static extern Ixvotix.BasicLab.FilterType SLSimpleFilter_o_TSLSimpleFilter_o_GetProperty_o_FilterType(_di_TSLSimpleFilter _Instance);
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)] public static extern void SLSimpleFilter_o_TSLSimpleFilter_o_SetProperty_o_FilterType(_di_TSLSimpleFilter _Instance, Ixvotix.BasicLab.FilterType _Value);
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)] public static extern Ixvotix.BasicLab.WindowType SLSimpleFilter_o_TSLSimpleFilter_o_GetProperty_o_WindowType(_di_TSLSimpleFilter _Instance);
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)] public static extern void SLSimpleFilter_o_TSLSimpleFilter_o_SetProperty_o_WindowType(_di_TSLSimpleFilter _Instance, Ixvotix.BasicLab.WindowType _Value);
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)] public static extern Ixvotix.BasicLab.IIRFilterType SLSimpleFilter_o_TSLSimpleFilter_o_GetProperty_o_IIRFilterType(_di_TSLSimpleFilter _Instance);
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)] public static extern void SLSimpleFilter_o_TSLSimpleFilter_o_SetProperty_o_IIRFilterType(_di_TSLSimpleFilter _Instance, Ixvotix.BasicLab.IIRFilterType _Value);
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)] public static extern double SLSimpleFilter_o_TSLSimpleFilter_o_GetProperty_o_Alpha(_di_TSLSimpleFilter _Instance);
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)] public static extern void SLSimpleFilter_o_TSLSimpleFilter_o_SetProperty_o_Alpha(_di_TSLSimpleFilter _Instance, double _Value);
		/// <summary>
		/// Taps is read one element at a time by index; TapsCount gives the number of elements.
		/// </summary>
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)] public static extern double SLSimpleFilter_o_TSLSimpleFilter_o_GetProperty_o_Taps(_di_TSLSimpleFilter _Instance, int AIndex);
		[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)] public static extern int SLSimpleFilter_o_TSLSimpleFilter_o_GetProperty_o_TapsCount(_di_TSLSimpleFilter _Instance);
	}

}
