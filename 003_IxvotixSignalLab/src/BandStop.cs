/*
 * A concrete band-stop component with the same structure as the band-pass one, differing only in
 * the TSLBandStop class name it registers and opens. Its initializer loads the package, calls
 * OpenVcl once, and then passes Opened as true to the ancestor initializer. MakeVCLInstance
 * reinitializes only when m_InUpdate is zero. It discards buffered values unless the call comes
 * from an add-range.
 */
#pragma warning disable 109
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
namespace Ixvotix.SignalLab
{
  [ToolboxItem(true)]
  [Description(@"Performs a BandStop filter over the input signal.")]




  [TypeConverter(typeof(Vcl.VCLCopmonentConverter))]
  [Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
  [ToolboxBitmap(typeof(LPResFinder), "Ixvotix.SignalLab.BandStop.bmp")]

  public class BandStop: Ixvotix.SignalLab.BandFilter
  {
    public static void ____ForceInit____()
    {
    }
    
    public override void MakeVCLInstance( bool FromAddRange )
    {
      // Does nothing during constructor initialization, which raises m_InUpdate.
      if(  m_InUpdate == 0 )
      {
        _VCL_InitializeDefaults(false, false);
        
        if( !FromAddRange )
        {
          // Pending values are discarded only for a plain call, not during an add-range.
          VCL_DestroyIntStorage();
        }
      }
    }
    
    static BandStop()
    {
      Vcl.TGlobalMap.RegisterVclName("TSLBandStop", "Ixvotix.SignalLab.BandStop");
      
    }
    public BandStop() : base(null, null, true)
    {
      _VCL_InitializeDefaults( false, false );
    }
    public BandStop(System.ComponentModel.IComponent root) : base(null, root, false)
    {
      m_InUpdate += 1;
      _VCL_InitializeDefaults( root != null, false );
      m_InUpdate -= 1;
    }
    public BandStop(System.ComponentModel.IContainer container) : base(container, null, false)
    {
      m_InUpdate += 1;
      _VCL_InitializeDefaults( container != null, false );
      m_InUpdate -= 1;
    }
    public BandStop(bool FormInitSection) : base(null, null, false)
    {
      _VCL_InitializeDefaults( FormInitSection, false );
    }
    public BandStop(System.ComponentModel.IComponent root, bool FormInitSection) : base(null, root, false)
    {
      m_InLayerUpdate += 1;
      _VCL_InitializeDefaults( root != null, false );
      m_InLayerUpdate -= 1;
    }
    protected BandStop(System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default) : base(container, root, from_default)
    {
    }
    
    static IntPtr _LoadVCLLibrary_()
    {
      return Package.Get_Package();
    }
    
    protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
    {
      // The returned package pointer is not used.
      _LoadVCLLibrary_();
      if( !Opened )
      {
        // The third argument is true in design mode or when no update is in progress; inside the
        // root or container constructors it is false unless m_FromDesignMode is set.
        OpenVcl( "TSLBandStop", FormInitSection, ( m_FromDesignMode || ( m_InUpdate == 0 ) ), false );
      }
      base._VCL_InitializeDefaults( FormInitSection, true );
    }
  }
}
#pragma warning restore 109
