/*
 * Defines a high-pass filter component that opens the native TSLHighPass class and inherits its
 * frequency handling from FrequencyFilter, changing only the Frequency default to 45000.
 * Construction and MakeVCLInstance both funnel into _VCL_InitializeDefaults. That method loads the
 * package, opens the native instance, and then hands off to the base initialization.
 */
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.ComponentModel;
using Vcl;
using System;
using System.Runtime.InteropServices;
using System.Drawing;
#pragma warning disable 1591

namespace Ixvotix.SignalLab
{
[ToolboxBitmap(typeof(LPResFinder), "Ixvotix.SignalLab.HighPass.bmp")]
[Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
[ToolboxItem(true)]
[TypeConverter(typeof(VCLCopmonentConverter))]
[Description("Performs a HighPass filter over the input signal.")]
public class HighPass : Ixvotix.SignalLab.FrequencyFilter
{
static HighPass()
{
	TGlobalMap.RegisterVclName("TSLHighPass", "Ixvotix.SignalLab.HighPass");
}
public static new void ____ForceInit____()
{
}

/// <summary>
/// 45000 is passed as the fallback to the base getter and matches DefaultValue, so designer
/// serialization treats that value as unchanged.
/// </summary>
[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
[Browsable(true)]
[DefaultValue(45000)]
[Description("Cutoff frequency.")]
[Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(UITypeEditor))]
public override double Frequency
{
	get
	{
		return __VCL_Getter_Frequency(45000);
	}
	set
	{
		base.Frequency = value;
	}
}
/// <summary>
/// Does nothing while m_InUpdate is nonzero. Otherwise it opens the native instance and, unless
/// called from AddRange, drops any buffered storage.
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
public HighPass() : base(null, null, true)
{
	_VCL_InitializeDefaults(false, false);
}
/// <summary>
/// Raising m_InUpdate around initialization makes the third OpenVcl argument false unless
/// m_FromDesignMode is set.
/// </summary>
public HighPass(System.ComponentModel.IComponent root) : base(null, root, false)
{
	m_InUpdate++;
	_VCL_InitializeDefaults(root != null, false);
	m_InUpdate--;
}
public HighPass(System.ComponentModel.IContainer container) : base(container, null, false)
{
	m_InUpdate++;
	_VCL_InitializeDefaults(container != null, false);
	m_InUpdate--;
}
public HighPass(bool FormInitSection) : base(null, null, false)
{
	_VCL_InitializeDefaults(FormInitSection, false);
}
/// <summary>
/// Raises m_InLayerUpdate rather than m_InUpdate, so the OpenVcl flag follows m_InUpdate as it
/// currently stands.
/// </summary>
public HighPass(System.ComponentModel.IComponent root, bool FormInitSection) : base(null, root, false)
{
	m_InLayerUpdate++;
	_VCL_InitializeDefaults(root != null, false);
	m_InLayerUpdate--;
}
protected HighPass(System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default) : base(container, root, from_default)
{
}
private static IntPtr _LoadVCLLibrary_()
{
	return Package.Get_Package();
}
/// <summary>
/// Passing Opened as true skips OpenVcl. The base call always receives true because the native
/// instance has already been opened at this point.
/// </summary>
protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
{
	_LoadVCLLibrary_();
	if (!Opened)
	{
		OpenVcl("TSLHighPass", FormInitSection, m_FromDesignMode || m_InUpdate == 0, false);
	}
	base._VCL_InitializeDefaults(FormInitSection, true);
}
}
}
namespace Ixvotix.SignalLab.LocalImports
{
using System;
using System.Runtime.InteropServices;
class HighPass
{
	[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
	public extern static double SLHighPass_o_TSLHighPass_o_GetProperty_o_Frequency(System.IntPtr _Instance);
	[DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
	public extern static void SLHighPass_o_TSLHighPass_o_SetProperty_o_Frequency(System.IntPtr _Instance, double _Value);

}
}
#pragma warning restore 1591
