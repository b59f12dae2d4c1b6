/*
 * Wraps the native component registered as "TSLRMSMeter" in a .NET component derived from
 * BasicRealAnalysis, and adds no properties or pins of its own. The static constructor links that
 * native name to this class. Each public constructor ends in _VCL_InitializeDefaults, which loads
 * the package, opens the native object through OpenVcl and then lets the base class finish its
 * defaults with Opened set to true.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

using OpenWire;

using Vcl;
using Ixvotix.BasicLab;
namespace Ixvotix.SignalLab
{
[ TypeConverter( typeof(Vcl.VCLCopmonentConverter) )]
[ Description( "RMS (Root Mean Square) Meter." )]
[ Designer( "Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design" )]
[ ToolboxBitmap( typeof(global::LPResFinder), "Ixvotix.SignalLab.RMSMeter.bmp" )]
[ ToolboxItem( true )]
public class RMSMeter : BasicRealAnalysis
{
/// <summary>
/// Rebuilds the native object only when no update is running (m_InUpdate is zero); unless the call
/// comes from an add-range operation, any parked temporary storage is then discarded.
/// </summary>
public override void MakeVCLInstance(bool FromAddRange)	{
	if( m_InUpdate == 0 )	{
		this._VCL_InitializeDefaults(false, false); 
		if( !FromAddRange )	{
			VCL_DestroyIntStorage();
		}
	}
}

/// <summary>
/// Links the native class name to this type in the global map; calling ____ForceInit____ makes the
/// runtime run this constructor.
/// </summary>
static RMSMeter()
{
	Vcl.TGlobalMap.RegisterVclName( "TSLRMSMeter", "Ixvotix.SignalLab.RMSMeter" );
}

//To force initializing of the static constructor
public static void ____ForceInit____()
{
	return;
}

	public RMSMeter() : 
		base( null, null, true )
	{
		_VCL_InitializeDefaults( false, false );
	}

	public RMSMeter(System.ComponentModel.IComponent root) : 
		base( null, root, false )
	{
		// m_InUpdate is raised only for this call, so the OpenVcl flag m_FromDesignMode ||
		// (m_InUpdate == 0) is false outside design mode; the counter is restored afterwards.
		++m_InUpdate;
		_VCL_InitializeDefaults( root != null, false );
		--m_InUpdate;
	}

	public RMSMeter(System.ComponentModel.IContainer container) : 
		base( container, null, false )
	{
		++m_InUpdate;
		_VCL_InitializeDefaults( container != null, false );
		--m_InUpdate;
	}

	public RMSMeter(bool FormInitSection) : 
		base( null, null, false )
	{
		_VCL_InitializeDefaults( FormInitSection, false );
	}

	public RMSMeter(System.ComponentModel.IComponent root, bool FormInitSection) : 
		base( null, root, false )
	{
		// Raises m_InLayerUpdate rather than m_InUpdate, so the OpenVcl flag is still computed
		// from the current m_InUpdate.
		++m_InLayerUpdate;
		_VCL_InitializeDefaults( root != null, false );
		--m_InLayerUpdate;
	}

	/// <summary>
	/// Passes everything to the base constructor and opens no native object here, so the caller
	/// must initialize it.
	/// </summary>
	protected RMSMeter(System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default) : 
		base( container, root, from_default )
	{
	}



private static IntPtr _LoadVCLLibrary_()
{
	return Package.Get_Package();
}

protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
{
	_LoadVCLLibrary_();
	// Opened true means the native object is already open, so only the base defaults run.
	if( !Opened )
		OpenVcl("TSLRMSMeter", FormInitSection, m_FromDesignMode || (m_InUpdate == 0), false);

	base._VCL_InitializeDefaults(FormInitSection, true);
}



}
}
