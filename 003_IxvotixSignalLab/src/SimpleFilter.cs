/*
 * Exposes order, filter type, window type, IIR type and Alpha for a filter, plus read-only access
 * to the computed taps. Each setting uses a buffer-or-native scheme. With no native handle, values
 * go into a private buffer. With a handle and no buffer, they go through the native imports. Reads
 * use the buffered value, then the native value, then a fixed default. VCL_PopulateStorage and
 * VCL_PopulateFromStorage move values between the buffer and the native object. GetEnumsData and
 * SetEnumsData pack the three enum settings into an int array ahead of ancestor data and read them
 * back in the same order.
 */
#pragma warning disable 109
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.ComponentModel;
namespace Ixvotix.SignalLab
{
  [ToolboxItem(false)]
  [Description(@"Base abstract class for TSLLowPass, TSLHighPass and Band filters.")]
  public class SimpleFilter: Ixvotix.BasicLab.CommonTapsFilter
  {
    public static void ____ForceInit____()
    {
    }
    
    /// <summary>
    /// Holds one pending slot per setting; only slots that IsAssigned reports as set are written
    /// back.
    /// </summary>
    class __T_VCL_TMP_STORAGE__
    {
      public Vcl.VclTmpStorage<System.Int32> Order;
      public Vcl.VclTmpStorage<Ixvotix.BasicLab.FilterType> FilterType;
      public Vcl.VclTmpStorage<Ixvotix.BasicLab.WindowType> WindowType;
      public Vcl.VclTmpStorage<Ixvotix.BasicLab.IIRFilterType> IIRFilterType;
      public Vcl.VclTmpStorage<System.Double> Alpha;    }
    
    /// <summary>
    /// Null means settings are read from and written to the native object, or come from defaults;
    /// non-null means setters capture values here.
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
        // With a handle, the field is still null, so each getter fetches the native value into the
        // snapshot. Without a handle the snapshot stays empty, and reads fall back to defaults.
        if( Get_Own_Handle() != IntPtr.Zero )
        {
          __VCL_New_TMP_Storage__.Order.Set( Order );
          __VCL_New_TMP_Storage__.FilterType.Set( FilterType );
          __VCL_New_TMP_Storage__.WindowType.Set( WindowType );
          __VCL_New_TMP_Storage__.IIRFilterType.Set( IIRFilterType );
          __VCL_New_TMP_Storage__.Alpha.Set( Alpha );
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
        // The buffer is detached first because each setter stores into it while it exists; with it
        // null, the assignments below reach the native object in this order: Order, FilterType,
        // WindowType, IIRFilterType, Alpha.
        __VCL_TMP_Storage__ = null;
        if ( __VCL_Local_TMP_Storage__.Order.IsAssigned() )
        {
          Order = __VCL_Local_TMP_Storage__.Order.Get();
        }
        if ( __VCL_Local_TMP_Storage__.FilterType.IsAssigned() )
        {
          FilterType = __VCL_Local_TMP_Storage__.FilterType.Get();
        }
        if ( __VCL_Local_TMP_Storage__.WindowType.IsAssigned() )
        {
          WindowType = __VCL_Local_TMP_Storage__.WindowType.Get();
        }
        if ( __VCL_Local_TMP_Storage__.IIRFilterType.IsAssigned() )
        {
          IIRFilterType = __VCL_Local_TMP_Storage__.IIRFilterType.Get();
        }
        if ( __VCL_Local_TMP_Storage__.Alpha.IsAssigned() )
        {
          Alpha = __VCL_Local_TMP_Storage__.Alpha.Get();
        }
      }
      base.VCL_PopulateFromStorage();
    }
    
    [Browsable( true )]
    [Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor))]
    [Description("Order of the filter.")]
    [DefaultValue( 41 )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]  public virtual int Order
    {
      get
      {
        return __VCL_Getter_Order( 41 );
      }
      set
      {
        // With no handle and no buffer, a buffer is created. Once one exists, every write lands in
        // it even if a handle is present, until VCL_PopulateFromStorage or VCL_DestroyIntStorage
        // clears it.
        if(( Get_Own_Handle() == IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ))
        {
          __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        }
        
        if( __VCL_TMP_Storage__ != null )
        {
          __VCL_TMP_Storage__.Order.Set( value );
          
          return;
        }
        
        Ixvotix.SignalLab.LocalImports.SimpleFilter.SLSimpleFilter_o_TSLSimpleFilter_o_SetProperty_o_Order( Get_Own_Handle(), value );
      }
    } 
    
    /// <summary>
    /// Example: with no handle and nothing assigned this returns the passed 41. After Order is set
    /// to 61 with no handle it returns 61. With a handle and no buffer it returns the native value.
    /// </summary>
    protected int __VCL_Getter_Order( int _default_value_ )
    {
      if(( __VCL_TMP_Storage__ != null ) && __VCL_TMP_Storage__.Order.IsAssigned() )
      {
        return __VCL_TMP_Storage__.Order.Get();
      }
      
      if( Get_Own_Handle() != IntPtr.Zero )
      {
        return Ixvotix.SignalLab.LocalImports.SimpleFilter.SLSimpleFilter_o_TSLSimpleFilter_o_GetProperty_o_Order( Get_Own_Handle() );
      }
      
      return _default_value_;
    }
    
    /// <summary>
    /// This setting and the next two are hidden from designer serialization; they are packed by
    /// GetEnumsData instead.
    /// </summary>
    [Description("Specifies the filter type - FIR, IIR, BiquadIIR.")]
    [Browsable( true )]
    [DefaultValue( Ixvotix.BasicLab.FilterType.FIR )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor))]  public virtual Ixvotix.BasicLab.FilterType FilterType
    {
      get
      {
        return __VCL_Getter_FilterType( Ixvotix.BasicLab.FilterType.FIR );
      }
      set
      {
        if(( Get_Own_Handle() == IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ))
        {
          __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        }
        
        if( __VCL_TMP_Storage__ != null )
        {
          __VCL_TMP_Storage__.FilterType.Set( value );
          
          return;
        }
        
        Ixvotix.SignalLab.LocalImports.SimpleFilter.SLSimpleFilter_o_TSLSimpleFilter_o_SetProperty_o_FilterType( Get_Own_Handle(), value );
      }
    } 
    
    /// <summary>
    /// Returns the buffered value, then the native value, then the supplied default of FIR.
    /// </summary>
    protected Ixvotix.BasicLab.FilterType __VCL_Getter_FilterType( Ixvotix.BasicLab.FilterType _default_value_ )
    {
      if(( __VCL_TMP_Storage__ != null ) && __VCL_TMP_Storage__.FilterType.IsAssigned() )
      {
        return __VCL_TMP_Storage__.FilterType.Get();
      }
      
      if( Get_Own_Handle() != IntPtr.Zero )
      {
        return Ixvotix.SignalLab.LocalImports.SimpleFilter.SLSimpleFilter_o_TSLSimpleFilter_o_GetProperty_o_FilterType( Get_Own_Handle() );
      }
      
      return _default_value_;
    }
    
    [Description("Windowing function to be used when calculating the filters of the Filter.")]
    [DefaultValue( Ixvotix.BasicLab.WindowType.Blackman )]
    [Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor))]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [Browsable( true )]  public virtual Ixvotix.BasicLab.WindowType WindowType
    {
      get
      {
        return __VCL_Getter_WindowType( Ixvotix.BasicLab.WindowType.Blackman );
      }
      set
      {
        if(( Get_Own_Handle() == IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ))
        {
          __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        }
        
        if( __VCL_TMP_Storage__ != null )
        {
          __VCL_TMP_Storage__.WindowType.Set( value );
          
          return;
        }
        
        Ixvotix.SignalLab.LocalImports.SimpleFilter.SLSimpleFilter_o_TSLSimpleFilter_o_SetProperty_o_WindowType( Get_Own_Handle(), value );
      }
    } 
    
    /// <summary>
    /// Returns the buffered value, then the native value, then the supplied default of Blackman.
    /// </summary>
    protected Ixvotix.BasicLab.WindowType __VCL_Getter_WindowType( Ixvotix.BasicLab.WindowType _default_value_ )
    {
      if(( __VCL_TMP_Storage__ != null ) && __VCL_TMP_Storage__.WindowType.IsAssigned() )
      {
        return __VCL_TMP_Storage__.WindowType.Get();
      }
      
      if( Get_Own_Handle() != IntPtr.Zero )
      {
        return Ixvotix.SignalLab.LocalImports.SimpleFilter.SLSimpleFilter_o_TSLSimpleFilter_o_GetProperty_o_WindowType( Get_Own_Handle() );
      }
      
      return _default_value_;
    }
    
    [Description("Specifies the IIR filter type - Bessel, Butterworth, or Chebyshev.")]
    [Browsable( true )]
    [DefaultValue( Ixvotix.BasicLab.IIRFilterType.Butterworth )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor))]  public virtual Ixvotix.BasicLab.IIRFilterType IIRFilterType
    {
      get
      {
        return __VCL_Getter_IIRFilterType( Ixvotix.BasicLab.IIRFilterType.Butterworth );
      }
      set
      {
        if(( Get_Own_Handle() == IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ))
        {
          __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        }
        
        if( __VCL_TMP_Storage__ != null )
        {
          __VCL_TMP_Storage__.IIRFilterType.Set( value );
          
          return;
        }
        
        Ixvotix.SignalLab.LocalImports.SimpleFilter.SLSimpleFilter_o_TSLSimpleFilter_o_SetProperty_o_IIRFilterType( Get_Own_Handle(), value );
      }
    } 
    
    /// <summary>
    /// Returns the buffered value, then the native value, then the supplied default of Butterworth.
    /// </summary>
    protected Ixvotix.BasicLab.IIRFilterType __VCL_Getter_IIRFilterType( Ixvotix.BasicLab.IIRFilterType _default_value_ )
    {
      if(( __VCL_TMP_Storage__ != null ) && __VCL_TMP_Storage__.IIRFilterType.IsAssigned() )
      {
        return __VCL_TMP_Storage__.IIRFilterType.Get();
      }
      
      if( Get_Own_Handle() != IntPtr.Zero )
      {
        return Ixvotix.SignalLab.LocalImports.SimpleFilter.SLSimpleFilter_o_TSLSimpleFilter_o_GetProperty_o_IIRFilterType( Get_Own_Handle() );
      }
      
      return _default_value_;
    }
    
    /// <summary>
    /// Unlike the three enum settings, Alpha is serialized directly, with a default of 1.
    /// </summary>
    [Description("Adjustable parameter associated with some of the windowing equations.")]
    [Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor))]
    [DefaultValue( 1 )]
    [Browsable( true )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]  public virtual double Alpha
    {
      get
      {
        return __VCL_Getter_Alpha( (double)(1.0D) );
      }
      set
      {
        if(( Get_Own_Handle() == IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ))
        {
          __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
        }
        
        if( __VCL_TMP_Storage__ != null )
        {
          __VCL_TMP_Storage__.Alpha.Set( value );
          
          return;
        }
        
        Ixvotix.SignalLab.LocalImports.SimpleFilter.SLSimpleFilter_o_TSLSimpleFilter_o_SetProperty_o_Alpha( Get_Own_Handle(), value );
      }
    } 
    
    /// <summary>
    /// Returns the buffered value, then the native value, then the supplied default of 1.0.
    /// </summary>
    protected double __VCL_Getter_Alpha( double _default_value_ )
    {
      if(( __VCL_TMP_Storage__ != null ) && __VCL_TMP_Storage__.Alpha.IsAssigned() )
      {
        return __VCL_TMP_Storage__.Alpha.Get();
      }
      
      if( Get_Own_Handle() != IntPtr.Zero )
      {
        return Ixvotix.SignalLab.LocalImports.SimpleFilter.SLSimpleFilter_o_TSLSimpleFilter_o_GetProperty_o_Alpha( Get_Own_Handle() );
      }
      
      return _default_value_;
    }
    /// <summary>
    /// Unlike the settings above, taps are read only from the native object, with no buffered or
    /// default fallback, so they reflect the handle as it stands.
    /// </summary>
    [Browsable( false )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [Description("Returns the calculated filter tap.")]
    public virtual double get_Taps( int AIndex )
    {
      return Ixvotix.SignalLab.LocalImports.SimpleFilter.SLSimpleFilter_o_TSLSimpleFilter_o_GetProperty_o_Taps( Get_Own_Handle(), AIndex );
    }
    
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [Browsable( false )]
    [Description("Returns the number of taps in the filter.")]
    public virtual int TapsCount
    {
      get
      {
        return Ixvotix.SignalLab.LocalImports.SimpleFilter.SLSimpleFilter_o_TSLSimpleFilter_o_GetProperty_o_TapsCount( Get_Own_Handle() );
      }
    }
    [Browsable( false )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
    [DefaultValue( null )]    public override Vcl.VclBinaryData InternalData
    {
      get
      {
        return base.InternalData;
      }
      set
      {
        this.__VCL_SetBinaryDataProperty( value );
      }
    }
    /// <summary>
    /// Layout is FilterType, WindowType, IIRFilterType at indexes 0 to 2, followed by the
    /// ancestor's array.
    /// </summary>
    public override int[] GetEnumsData()
    {
      int[] ancestor_data = base.GetEnumsData();
      // Example: if the ancestor returns [7, 8], the array has 5 slots, [FilterType, WindowType,
      // IIRFilterType, 7, 8]. If the ancestor returns null, it has 3.
      int[] data = new int[ 3 + ( ancestor_data == null ? 0 : ancestor_data.Length ) ];
      // Cleared by any of the three enum settings that differs from its default value.
      bool AllDefaults = true;
      data[ 0 ] = (int)FilterType;
      if( FilterType != Ixvotix.BasicLab.FilterType.FIR )
      {
        AllDefaults = false;
      }
      data[ 1 ] = (int)WindowType;
      if( WindowType != Ixvotix.BasicLab.WindowType.Blackman )
      {
        AllDefaults = false;
      }
      data[ 2 ] = (int)IIRFilterType;
      if( IIRFilterType != Ixvotix.BasicLab.IIRFilterType.Butterworth )
      {
        AllDefaults = false;
      }
      // Returns null only when there is no ancestor data and all three settings are at default;
      // any ancestor data forces the full array to be returned.
      if( ancestor_data == null )
      {
        if( AllDefaults )
        {
          return null;
        }
      
      }
      else
      {
        for( int i = 0; i < ancestor_data.Length; ++i )
        {
          data[ i + 3 ] = ancestor_data[ i ];
        }
      }
      return data;
    }
    
    /// <summary>
    /// Reads three values starting at start_index, in the order GetEnumsData wrote them, and passes
    /// the rest to the base class.
    /// </summary>
    public override void SetEnumsData( int[] enums, int start_index )
    {
      // enums must not be null, since its Length is read. Example: length 2 with start_index 0
      // sets FilterType and WindowType, then returns before IIRFilterType and the base call.
      if( start_index >= enums.Length ) return;
      FilterType = (Ixvotix.BasicLab.FilterType)enums[ start_index ];
      if( start_index + 1 >= enums.Length ) return;
      WindowType = (Ixvotix.BasicLab.WindowType)enums[ start_index + 1 ];
      if( start_index + 2 >= enums.Length ) return;
      IIRFilterType = (Ixvotix.BasicLab.IIRFilterType)enums[ start_index + 2 ];
      // The offset moves past this class's three slots, so ancestors read from where their data
      // was appended.
      base.SetEnumsData( enums, start_index + 3 );
    }
    
    /// <summary>
    /// Registers the pairing of the native class name with this type once, when the type is first
    /// used.
    /// </summary>
    static SimpleFilter()
    {
      Vcl.TGlobalMap.RegisterVclName("TSLSimpleFilter", "Ixvotix.SignalLab.SimpleFilter");
      
    }
    /// <summary>
    /// Drops pending settings without applying them, then lets ancestors drop theirs.
    /// </summary>
    public override void VCL_DestroyIntStorage()
    {
      __VCL_TMP_Storage__ = null;
      base.VCL_DestroyIntStorage();
    }
    public SimpleFilter() : base(null, null, true)
    {
      _VCL_InitializeDefaults( false, false );
    }
    /// <summary>
    /// m_InUpdate is raised only while initialization runs, marking it as an update.
    /// </summary>
    public SimpleFilter(System.ComponentModel.IComponent root) : base(null, root, false)
    {
      m_InUpdate += 1;
      _VCL_InitializeDefaults( root != null, false );
      m_InUpdate -= 1;
    }
    public SimpleFilter(System.ComponentModel.IContainer container) : base(container, null, false)
    {
      m_InUpdate += 1;
      _VCL_InitializeDefaults( container != null, false );
      m_InUpdate -= 1;
    }
    public SimpleFilter(bool FormInitSection) : base(null, null, false)
    {
      _VCL_InitializeDefaults( FormInitSection, false );
    }
    public SimpleFilter(System.ComponentModel.IComponent root, bool FormInitSection) : base(null, root, false)
    {
      m_InLayerUpdate += 1;
      _VCL_InitializeDefaults( root != null, false );
      m_InLayerUpdate -= 1;
    }
    /// <summary>
    /// Does no initialization so that a derived class chaining here runs its own initializer
    /// instead, and the native object is opened once under that class's name.
    /// </summary>
    protected SimpleFilter(System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default) : base(container, root, from_default)
    {
    }
  }
}
#pragma warning restore 109
