/*
 * Wraps a native converter that takes separate real and imaginary inputs and produces a complex
 * output. The two inputs are exposed as OpenWire sink pins and the output as a source pin. The
 * pins are built and registered in _VCL_InitializeDefaults after the native instance is opened,
 * and rebuilt when a property setter assigns a new pin. _VCL_RegisterPins and _VCL_UnRegisterPins
 * register and unregister them as a group, and __INT_Disposed releases them. The three pin fields
 * are the state all of these paths share.
 */
using System;
using Vcl;
using System.ComponentModel;
using OpenWire;

namespace Ixvotix.SignalLab
{
  [System.ComponentModel.TypeConverter(typeof(VCLCopmonentConverter))]
  [System.ComponentModel.Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
  [System.ComponentModel.Description("Converts Real and Imaginary buffers to a Complex buffer.")]
  [System.Drawing.ToolboxBitmap(typeof(LPResFinder), "Ixvotix.SignalLab.RealToComplex.bmp")]
  [System.ComponentModel.ToolboxItem(true)]
  public class RealToComplex : Ixvotix.BasicLab.MultiInput
  {
        /// <summary>
        /// Each pin is created with this component as owner and with its property name as the pin's
        /// name.
        /// </summary>
        private OpenWire.Proxy.SinkPin __m_VCL_RealInputPin;
        private OpenWire.Proxy.SinkPin __m_VCL_ImagInputPin;
        private OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
        static RealToComplex()
        {
            TGlobalMap.RegisterVclName("TSLRealToComplex", "Ixvotix.SignalLab.RealToComplex");
        }

        public static void ____ForceInit____() { }

    #region Properties

      #region RealInputPin
      [System.ComponentModel.Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), System.ComponentModel.Category("OpenWire"), System.ComponentModel.Description("The Real part Input Pin of the component.")]
      public virtual OpenWire.Proxy.SinkPin RealInputPin
      {
        [System.Diagnostics.DebuggerStepThrough]
        get
        {
                                      // Returns the field directly with no native call; the getter
                                      // never creates a pin.
                                      return __m_VCL_RealInputPin;
        }
        [System.Diagnostics.DebuggerStepThrough]
        set
        {
                      // DisposeElement releases the old pin before the new one is built; the
                      // saved reference is disposed again after registration, which Dispose allows.
                      OpenWire.Proxy.SinkPin vOldValue = RealInputPin;
                Vcl.VclProperty.DisposeElement(ref __m_VCL_RealInputPin);
                __m_VCL_RealInputPin = new OpenWire.Proxy.SinkPin(this, "RealInputPin", value);
        OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_RealInputPin);
        vOldValue.Dispose();
        }
      }

      #endregion

      #region ImagInputPin
      [System.ComponentModel.Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), System.ComponentModel.Category("OpenWire"), System.ComponentModel.Description("The Imaginary part Input Pin of the component.")]
      public virtual OpenWire.Proxy.SinkPin ImagInputPin
      {
        [System.Diagnostics.DebuggerStepThrough]
        get
        {
                                      return __m_VCL_ImagInputPin;
        }
        [System.Diagnostics.DebuggerStepThrough]
        set
        {
                      // As in the RealInputPin setter, the new proxy wraps the assigned pin and is
                      // registered before the previous one is disposed.
                      OpenWire.Proxy.SinkPin vOldValue = ImagInputPin;
                Vcl.VclProperty.DisposeElement(ref __m_VCL_ImagInputPin);
                __m_VCL_ImagInputPin = new OpenWire.Proxy.SinkPin(this, "ImagInputPin", value);
        OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_ImagInputPin);
        vOldValue.Dispose();
        }
      }

      #endregion

      #region OutputPin
      [System.ComponentModel.Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), System.ComponentModel.Category("OpenWire"), System.ComponentModel.Description("The Complex Output Pin of the component.")]
      public virtual OpenWire.Proxy.SourcePin OutputPin
      {
        [System.Diagnostics.DebuggerStepThrough]
        get
        {
                                      return __m_VCL_OutputPin;
        }
        [System.Diagnostics.DebuggerStepThrough]
        set
        {
                      // The output follows the same replace order with a SourcePin; the getter
                      // runs before DisposeElement, so vOldValue holds the pin that was current on
                      // entry.
                      OpenWire.Proxy.SourcePin vOldValue = OutputPin;
                Vcl.VclProperty.DisposeElement(ref __m_VCL_OutputPin);
                __m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this, "OutputPin", value);
        OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_OutputPin);
        vOldValue.Dispose();
        }
      }

      #endregion

    #endregion

    #region Methods
      /// <summary>
      /// Registers the three pins before the base registers its own; _VCL_UnRegisterPins mirrors
      /// this with OWPinDeleted in the same order.
      /// </summary>
      public override void _VCL_RegisterPins()
      {
        OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_RealInputPin);
        OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_ImagInputPin);
        OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_OutputPin);
        base._VCL_RegisterPins();
      }

      public override void _VCL_UnRegisterPins()
      {
        OpenWire.Proxy.Pin.OWPinDeleted(__m_VCL_RealInputPin);
        OpenWire.Proxy.Pin.OWPinDeleted(__m_VCL_ImagInputPin);
        OpenWire.Proxy.Pin.OWPinDeleted(__m_VCL_OutputPin);
        base._VCL_UnRegisterPins();
      }


      /// <summary>
      /// Same gate as the other wrappers: no native instance is opened while m_InUpdate is
      /// non-zero.
      /// </summary>
      public override void MakeVCLInstance(bool FromAddRange)
      {
          if(m_InUpdate == 0)
          {
              _VCL_InitializeDefaults(false, false);
              if(!FromAddRange)
                 VCL_DestroyIntStorage();
          }
      }


    #endregion

    #region Construction/Destruction
      public RealToComplex()
        :
          base(null, null, true)
      {
      
         _VCL_InitializeDefaults(false, false);
      
      }

      public RealToComplex(System.ComponentModel.IComponent root)
        :
          base(null, root, false)
      {
      
         // Raising m_InUpdate makes the OpenVcl argument depend on m_FromDesignMode alone during
         // this constructor.
         m_InUpdate ++ ;
         _VCL_InitializeDefaults(root != null, false);
         m_InUpdate -- ;
      
      }

      public RealToComplex(System.ComponentModel.IContainer container)
        :
          base(container, null, false)
      {
      
         m_InUpdate ++ ;
         _VCL_InitializeDefaults(container != null, false);
         m_InUpdate -- ;
      
      }

      public RealToComplex(bool FormInitSection)
        :
          base(null, null, false)
      {
      
         _VCL_InitializeDefaults(FormInitSection, false);
      }

      public RealToComplex(System.ComponentModel.IComponent root, bool FormInitSection)
        :
          base(null, root, false)
      {
      
         // This overload raises m_InLayerUpdate instead, and FormInitSection comes from root !=
         // null.
         m_InLayerUpdate ++ ;
         _VCL_InitializeDefaults(root != null, false);
         m_InLayerUpdate -- ;
      
      }

      protected RealToComplex(System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default)
        : base(container, root, from_default)
      {

      }

      static IntPtr _LoadVCLLibrary_()
      {
          return Ixvotix.SignalLab.Package.Get_Package();
      }

      /// <summary>
      /// Pins are created only after the base has run with Opened set to true. Each existing pin
      /// field is disposed before its replacement is assigned, so a repeat call, as MakeVCLInstance
      /// makes, replaces the pins rather than adding to them.
      /// </summary>
      protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
      {
          _LoadVCLLibrary_();
      
          if(!Opened)
             OpenVcl("TSLRealToComplex", FormInitSection, m_FromDesignMode || (m_InUpdate == 0), false);

          base._VCL_InitializeDefaults(FormInitSection, true);
        VclProperty.DisposeElement(ref __m_VCL_RealInputPin);
        __m_VCL_RealInputPin = new OpenWire.Proxy.SinkPin(this, "RealInputPin");
        OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_RealInputPin);
        VclProperty.DisposeElement(ref __m_VCL_ImagInputPin);
        __m_VCL_ImagInputPin = new OpenWire.Proxy.SinkPin(this, "ImagInputPin");
        OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_ImagInputPin);
        VclProperty.DisposeElement(ref __m_VCL_OutputPin);
        __m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this, "OutputPin");
        OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_OutputPin);
      }

      /// <summary>
      /// The finalizer calls Dispose(false), the non-disposing path.
      /// </summary>
      ~RealToComplex()
      {
            Dispose(false);
      }

      /// <summary>
      /// Runs the OpenWire disposal for each pin before DisposeElement releases the field, and only
      /// then hands control to the base. The disposing flag does not change the pin cleanup; it is
      /// only passed on to the base.
      /// </summary>
      protected override void __INT_Disposed(System.Boolean disposing)
      {
                OpenWire.Proxy.Pin.OWPinDispose(__m_VCL_RealInputPin);
        OpenWire.Proxy.Pin.OWPinDispose(__m_VCL_ImagInputPin);
        OpenWire.Proxy.Pin.OWPinDispose(__m_VCL_OutputPin);

        VclProperty.DisposeElement(ref __m_VCL_RealInputPin);
        VclProperty.DisposeElement(ref __m_VCL_ImagInputPin);
        VclProperty.DisposeElement(ref __m_VCL_OutputPin);
                base.__INT_Disposed(disposing);
      }

    #endregion
  }
}
