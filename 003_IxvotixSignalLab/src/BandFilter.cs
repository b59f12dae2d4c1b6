/*
 * Adds low and high cutoff frequencies to the filter and holds them in a private buffer until a
 * native object exists. When Get_Own_Handle returns zero, a setter creates the buffer and stores
 * the value there. Once a handle exists and no buffer is present, reads and writes go to the
 * native imports. VCL_PopulateStorage snapshots the current values into a new buffer, and
 * VCL_PopulateFromStorage later writes each assigned value to the native object and drops the
 * buffer; both, like VCL_DestroyIntStorage, end by calling the base class so ancestors handle
 * their own properties.
 */
#pragma warning disable 109
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.ComponentModel;
namespace Ixvotix.SignalLab
{
  [ToolboxItem(false)]
  [Description(@"Base abstract class for Band filters.")]
  public class BandFilter: Ixvotix.SignalLab.SimpleFilter
  {
    public static void ____ForceInit____()
    {
    }
    
    /// <summary>
    /// Holds the pending value for each property; a slot counts only when IsAssigned reports it was
    /// set, so an unset slot leaves the native or default value in effect.
    /// </summary>
    class __T_VCL_TMP_STORAGE__
    {
      public Vcl.VclTmpStorage<System.Double> FreqLow;
      public Vcl.VclTmpStorage<System.Double> FreqHigh;    }
    
    /// <summary>
    /// Null means values come from the native object or from defaults; non-null means writes are
    /// captured here instead.
    /// </summary>
    __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
    public override bool Get_Has_Storage()
    {
      return ( __VCL_TMP_Storage__ != null );
    }
    public override void VCL_PopulateStorage( bool InvalidateHandle )
    {
      if ( __VCL_TMP_Storage__ == null )
      {
        __T_VCL_TMP_STORAGE__ __VCL_New_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        // With no handle the new buffer stays empty, so later reads fall back to the defaults.
        // With a handle, the field is still null, so these getters read the live native values.
        if( Get_Own_Handle() != IntPtr.Zero )
        {
          __VCL_New_TMP_Storage__.FreqLow.Set( FreqLow );
          __VCL_New_TMP_Storage__.FreqHigh.Set( FreqHigh );
        }
        __VCL_TMP_Storage__ = __VCL_New_TMP_Storage__;
      }
      base.VCL_PopulateStorage( InvalidateHandle );
    }    
    public override void VCL_PopulateFromStorage()
    {
      IntPtr Handle = Get_Own_Handle();
      if((Handle != IntPtr.Zero) && ( __VCL_TMP_Storage__ != null ))
      {
        __T_VCL_TMP_STORAGE__ __VCL_Local_TMP_Storage__ = __VCL_TMP_Storage__;
        // The field is cleared before the values are written back because the setters store into
        // the buffer whenever it exists; with it null and a handle present, the assignments below
        // reach the native object.
        __VCL_TMP_Storage__ = null;
        if ( __VCL_Local_TMP_Storage__.FreqLow.IsAssigned() )
        {
          FreqLow = __VCL_Local_TMP_Storage__.FreqLow.Get();
        }
        if ( __VCL_Local_TMP_Storage__.FreqHigh.IsAssigned() )
        {
          FreqHigh = __VCL_Local_TMP_Storage__.FreqHigh.Get();
        }
      }
      base.VCL_PopulateFromStorage();
    }
    
    [Description("Low cutoff frequency.")]
    [Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor))]
    [DefaultValue( 5000 )]
    [Browsable( true )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]  public virtual double FreqLow
    {
      get
      {
        return __VCL_Getter_FreqLow( (double)(5000D) );
      }
      set
      {
        // Example: with no handle, setting FreqLow to 3000 creates the buffer and stores 3000
        // there. While a buffer exists the value stays in it even after a handle appears, until
        // VCL_PopulateFromStorage clears it.
        if(( Get_Own_Handle() == IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ))
        {
          __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        }
        
        if( __VCL_TMP_Storage__ != null )
        {
          __VCL_TMP_Storage__.FreqLow.Set( value );
          
          return;
        }
        
        Ixvotix.SignalLab.LocalImports.BandFilter.SLBandFilter_o_TSLBandFilter_o_SetProperty_o_FreqLow( Get_Own_Handle(), value );
      }
    } 
    
    /// <summary>
    /// Precedence is buffered value, then native value, then the caller's default, so an unset
    /// FreqLow with no handle reads as 5000.
    /// </summary>
    protected double __VCL_Getter_FreqLow( double _default_value_ )
    {
      if(( __VCL_TMP_Storage__ != null ) && __VCL_TMP_Storage__.FreqLow.IsAssigned() )
      {
        return __VCL_TMP_Storage__.FreqLow.Get();
      }
      
      if( Get_Own_Handle() != IntPtr.Zero )
      {
        return Ixvotix.SignalLab.LocalImports.BandFilter.SLBandFilter_o_TSLBandFilter_o_GetProperty_o_FreqLow( Get_Own_Handle() );
      }
      
      return _default_value_;
    }
    
    [Description("High cutoff frequency.")]
    [DefaultValue( 45000 )]
    [Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor))]
    [Browsable( true )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]  public virtual double FreqHigh
    {
      get
      {
        return __VCL_Getter_FreqHigh( (double)(45000D) );
      }
      set
      {
        if(( Get_Own_Handle() == IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ))
        {
          __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        }
        
        if( __VCL_TMP_Storage__ != null )
        {
          __VCL_TMP_Storage__.FreqHigh.Set( value );
          
          return;
        }
        
        Ixvotix.SignalLab.LocalImports.BandFilter.SLBandFilter_o_TSLBandFilter_o_SetProperty_o_FreqHigh( Get_Own_Handle(), value );
      }
    } 
    
    protected double __VCL_Getter_FreqHigh( double _default_value_ )
    {
      if(( __VCL_TMP_Storage__ != null ) && __VCL_TMP_Storage__.FreqHigh.IsAssigned() )
      {
        return __VCL_TMP_Storage__.FreqHigh.Get();
      }
      
      if( Get_Own_Handle() != IntPtr.Zero )
      {
        return Ixvotix.SignalLab.LocalImports.BandFilter.SLBandFilter_o_TSLBandFilter_o_GetProperty_o_FreqHigh( Get_Own_Handle() );
      }
      
      return _default_value_;
    }
    
    /// <summary>
    /// Registers the pairing of the native class name with this .NET type once, when the type is
    /// first used.
    /// </summary>
    static BandFilter()
    {
      Vcl.TGlobalMap.RegisterVclName("TSLBandFilter", "Ixvotix.SignalLab.BandFilter");
      
    }
    /// <summary>
    /// Discards pending values without writing them to the native object.
    /// </summary>
    public override void VCL_DestroyIntStorage()
    {
      __VCL_TMP_Storage__ = null;
      base.VCL_DestroyIntStorage();
    }
    public BandFilter() : base(null, null, true)
    {
      _VCL_InitializeDefaults( false, false );
    }
    /// <summary>
    /// m_InUpdate stays non-zero while initialization runs and drops back afterwards; the derived
    /// MakeVCLInstance does nothing while it is non-zero.
    /// </summary>
    public BandFilter(System.ComponentModel.IComponent root) : base(null, root, false)
    {
      m_InUpdate += 1;
      _VCL_InitializeDefaults( root != null, false );
      m_InUpdate -= 1;
    }
    public BandFilter(System.ComponentModel.IContainer container) : base(container, null, false)
    {
      m_InUpdate += 1;
      _VCL_InitializeDefaults( container != null, false );
      m_InUpdate -= 1;
    }
    public BandFilter(bool FormInitSection) : base(null, null, false)
    {
      _VCL_InitializeDefaults( FormInitSection, false );
    }
    public BandFilter(System.ComponentModel.IComponent root, bool FormInitSection) : base(null, root, false)
    {
      m_InLayerUpdate += 1;
      _VCL_InitializeDefaults( root != null, false );
      m_InLayerUpdate -= 1;
    }
    /// <summary>
    /// Does no initialization of its own, so a derived constructor that chains here runs only its
    /// own _VCL_InitializeDefaults and opens the native object once, under the derived class name.
    /// </summary>
    protected BandFilter(System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default) : base(container, root, from_default)
    {
    }
  }
}
#pragma warning restore 109
