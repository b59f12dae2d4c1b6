/*
 * Wraps the native component registered as "TSLRemoveDC" in a .NET CommonRealFilter, and adds no
 * properties or pins of its own. The static constructor links the native name to this class. The
 * constructors all end in _VCL_InitializeDefaults, which loads the package, opens the native
 * object via OpenVcl unless it is already open, and then hands over to the base defaults.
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
[ Description( "Removes the DC component from the signal." )]
[ ToolboxBitmap( typeof(global::LPResFinder), "Ixvotix.SignalLab.RemoveDC.bmp" )]
[ Designer( "Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design" )]
[ ToolboxItem( true )]
[ TypeConverter( typeof(Vcl.VCLCopmonentConverter) )]
public class RemoveDC : Ixvotix.BasicLab.CommonRealFilter
{
/// <summary>
/// Reopens the native object only when m_InUpdate is zero, and discards parked storage unless the
/// call comes from an add-range.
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
/// Links the native class name to this type; calling ____ForceInit____ makes the runtime run this
/// constructor.
/// </summary>
static RemoveDC()
{
	Vcl.TGlobalMap.RegisterVclName( "TSLRemoveDC", "Ixvotix.SignalLab.RemoveDC" );
}

//To force initializing of the static constructor
public static void ____ForceInit____()
{
	return;
}

	public RemoveDC() : 
		base( null, null, true )
	{
		_VCL_InitializeDefaults( false, false );
	}

	public RemoveDC(System.ComponentModel.IComponent root) : 
		base( null, root, false )
	{
		// Raising m_InUpdate for this call makes the OpenVcl flag false unless m_FromDesignMode is
		// set; the counter is restored afterwards.
		++m_InUpdate;
		_VCL_InitializeDefaults( root != null, false );
		--m_InUpdate;
	}

	public RemoveDC(System.ComponentModel.IContainer container) : 
		base( container, null, false )
	{
		++m_InUpdate;
		_VCL_InitializeDefaults( container != null, false );
		--m_InUpdate;
	}

	public RemoveDC(bool FormInitSection) : 
		base( null, null, false )
	{
		_VCL_InitializeDefaults( FormInitSection, false );
	}

	public RemoveDC(System.ComponentModel.IComponent root, bool FormInitSection) : 
		base( null, root, false )
	{
		// Raises m_InLayerUpdate instead, leaving m_InUpdate and the OpenVcl flag unchanged.
		++m_InLayerUpdate;
		_VCL_InitializeDefaults( root != null, false );
		--m_InLayerUpdate;
	}

	/// <summary>
	/// Passes everything to the base constructor and opens no native object here.
	/// </summary>
	protected RemoveDC(System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default) : 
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
	// Opened true means the native object already exists, so only the base defaults are applied.
	if( !Opened )
		OpenVcl("TSLRemoveDC", FormInitSection, m_FromDesignMode || (m_InUpdate == 0), false);

	base._VCL_InitializeDefaults(FormInitSection, true);
}



}
}
