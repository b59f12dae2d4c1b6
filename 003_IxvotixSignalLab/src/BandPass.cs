/*
 * A concrete band-pass component that adds no properties and gets its cutoff and filter settings
 * from BandFilter and SimpleFilter. Its initializer loads the package and opens the native object
 * under the TSLBandPass class name. It then calls the ancestor initializer with Opened set to
 * true, the same flag that makes this class skip OpenVcl. MakeVCLInstance reruns that initializer
 * outside an update and, unless called from an add-range, discards buffered property values.
 */
#pragma warning disable 109
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
namespace Ixvotix.SignalLab
{
  [TypeConverter(typeof(Vcl.VCLCopmonentConverter))]
  [ToolboxBitmap(typeof(LPResFinder), "Ixvotix.SignalLab.BandPass.bmp")]
  [ToolboxItem(true)]
  [Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
  [Description(@"Performs a BandPass filter over the input signal.")]


  public class BandPass: Ixvotix.SignalLab.BandFilter
  {
    public static void ____ForceInit____()
    {
    }
    
    public override void MakeVCLInstance( bool FromAddRange )
    {
      // Does nothing while m_InUpdate is non-zero, as it is inside the root and container
      // constructors.
      if(  m_InUpdate == 0 )
      {
        _VCL_InitializeDefaults(false, false);
        
        if( !FromAddRange )
        {
          // A plain call drops pending values here; an add-range call keeps them for later
          // population.
          VCL_DestroyIntStorage();
        }
      }
    }
    
    static BandPass()
    {
      Vcl.TGlobalMap.RegisterVclName("TSLBandPass", "Ixvotix.SignalLab.BandPass");
      
    }
    public BandPass() : base(null, null, true)
    {
      _VCL_InitializeDefaults( false, false );
    }
    public BandPass(System.ComponentModel.IComponent root) : base(null, root, false)
    {
      m_InUpdate += 1;
      _VCL_InitializeDefaults( root != null, false );
      m_InUpdate -= 1;
    }
    public BandPass(System.ComponentModel.IContainer container) : base(container, null, false)
    {
      m_InUpdate += 1;
      _VCL_InitializeDefaults( container != null, false );
      m_InUpdate -= 1;
    }
    public BandPass(bool FormInitSection) : base(null, null, false)
    {
      _VCL_InitializeDefaults( FormInitSection, false );
    }
    public BandPass(System.ComponentModel.IComponent root, bool FormInitSection) : base(null, root, false)
    {
      m_InLayerUpdate += 1;
      _VCL_InitializeDefaults( root != null, false );
      m_InLayerUpdate -= 1;
    }
    protected BandPass(System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default) : base(container, root, from_default)
    {
    }
    
    static IntPtr _LoadVCLLibrary_()
    {
      return Package.Get_Package();
    }
    
    protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
    {
      // The returned pointer is not used here.
      _LoadVCLLibrary_();
      if( !Opened )
      {
        // The third argument is true in design mode or outside an update. The root and container
        // constructors raise m_InUpdate, so for them it is false unless m_FromDesignMode is set.
        OpenVcl( "TSLBandPass", FormInitSection, ( m_FromDesignMode || ( m_InUpdate == 0 ) ), false );
      }
      base._VCL_InitializeDefaults( FormInitSection, true );
    }
  }
}
#pragma warning restore 109
