/*
 * Wraps a native pseudo-random generator component and exposes its Low, High and Seed settings as
 * designer properties. When a native instance is open, each property reads and writes through it.
 * Otherwise it uses a private temporary storage object, so values set before the native instance
 * exists are kept until VCL_PopulateFromStorage copies them across. VCL_PopulateStorage takes the
 * reverse snapshot before the handle is invalidated. Construction loads the package, opens the
 * native class by name, and then lets the base class finish its own defaults.
 */
using System;
using Vcl;
using System.ComponentModel;

namespace Ixvotix.SignalLab
{
  [System.ComponentModel.TypeConverter(typeof(VCLCopmonentConverter))]
  [System.ComponentModel.Description("Generates pseudo-random Real(double) data samples.")]
  [System.Drawing.ToolboxBitmap(typeof(LPResFinder), "Ixvotix.SignalLab.RandomGen.bmp")]
  [System.ComponentModel.Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
  [System.ComponentModel.ToolboxItem(true)]
  public class RandomGen : Ixvotix.BasicLab.CommonRealGen
  {
        /// <summary>
        /// Holds property values while no native handle exists; each slot tracks whether it was
        /// assigned, so only values that were actually set are pushed to the native instance later.
        /// </summary>
        private class __T_VCL_TMP_STORAGE__
        {
            public VclTmpStorage<System.Double> Low;
            public VclTmpStorage<System.Double> High;
            public VclTmpStorage<System.UInt32> Seed;
        }
        private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
        /// <summary>
        /// Maps the native class name to this type; ____ForceInit____ below is empty, but calling
        /// it runs this static constructor and so forces the registration.
        /// </summary>
        static RandomGen()
        {
            TGlobalMap.RegisterVclName("TSLRandomGen", "Ixvotix.SignalLab.RandomGen");
        }

        public static void ____ForceInit____() { }

        public override bool Get_Has_Storage()
        {
            return (__VCL_TMP_Storage__ != null);
        }

        /// <summary>
        /// Snapshots the current native values into new storage when a handle exists, so they
        /// survive while the handle is invalidated; an existing storage object is kept as is, so
        /// values already pending are not overwritten by native ones.
        /// </summary>
        public override void VCL_PopulateStorage(bool InvalidateHandle)
        {
            if(__VCL_TMP_Storage__ == null)
            {
                __T_VCL_TMP_STORAGE__ vTmpStorage = new RandomGen.__T_VCL_TMP_STORAGE__();
                if(Get_Own_Handle() != IntPtr.Zero)
                {
                    vTmpStorage.Low.Set(this.Low);
                    vTmpStorage.High.Set(this.High);
                    vTmpStorage.Seed.Set(this.Seed);
                }
                __VCL_TMP_Storage__ = vTmpStorage;
            }
            base.VCL_PopulateStorage(InvalidateHandle);
        }

        public override void VCL_PopulateFromStorage()
        {
            IntPtr HInstance = Get_Own_Handle();
            if(HInstance != IntPtr.Zero)
            {
                if(__VCL_TMP_Storage__ != null)
                {
                    RandomGen.__T_VCL_TMP_STORAGE__ vTmpStorage = __VCL_TMP_Storage__;
                    // Storage is detached before the assignments below because the setters write
                    // into storage whenever it is non-null; clearing it first sends each value to
                    // the native instance instead.
                    __VCL_TMP_Storage__ = null;
                    if(vTmpStorage.Low.IsAssigned())
                        this.Low = vTmpStorage.Low.Get();
                    if(vTmpStorage.High.IsAssigned())
                        this.High = vTmpStorage.High.Get();
                    if(vTmpStorage.Seed.IsAssigned())
                        this.Seed = vTmpStorage.Seed.Get();
                }
            }
            base.VCL_PopulateFromStorage();
        }

    #region Properties

      #region Low
      [DefaultValue(-20000), Description("The minimum value for the generated signal."), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor))]
      public virtual double Low
      {
        [System.Diagnostics.DebuggerStepThrough]
        get
        {
                return __VCL_Getter_Low(-20000);
        }
        [System.Diagnostics.DebuggerStepThrough]
        set
        {
          // Example: setting Low to -5 before a handle exists creates storage and records -5
          // there; the getter then returns -5, and VCL_PopulateFromStorage later sends -5 to the
          // native instance. While storage exists, writes stay in storage even if a handle is
          // present.
          if((Get_Own_Handle() == IntPtr.Zero) && (__VCL_TMP_Storage__ == null))
             __VCL_TMP_Storage__ = new RandomGen.__T_VCL_TMP_STORAGE__();
          if(__VCL_TMP_Storage__ != null)
          {
             __VCL_TMP_Storage__.Low.Set(value);
             return;
          }
                      Ixvotix.SignalLab.LocalImports.RandomGen.SLRandomGen_o_TSLRandomGen_o_SetProperty_o_Low(Get_Own_Handle(), value);
        }
      }

        /// <summary>
        /// Reads in priority order: an assigned storage slot, then the native instance, then the
        /// caller's default, which the property getter passes as the same -20000 named in its
        /// DefaultValue attribute.
        /// </summary>
        protected double __VCL_Getter_Low(
            double _default_value_)
        {
            if((__VCL_TMP_Storage__ != null) && __VCL_TMP_Storage__.Low.IsAssigned())
                return __VCL_TMP_Storage__.Low.Get();
            if(Get_Own_Handle() != IntPtr.Zero)
                return Ixvotix.SignalLab.LocalImports.RandomGen.SLRandomGen_o_TSLRandomGen_o_GetProperty_o_Low(Get_Own_Handle());
            return _default_value_;
        }

      #endregion

      #region High
      [DefaultValue(20000), Description("The maximum value for the generated signal."), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor))]
      public virtual double High
      {
        [System.Diagnostics.DebuggerStepThrough]
        get
        {
                return __VCL_Getter_High(20000);
        }
        [System.Diagnostics.DebuggerStepThrough]
        set
        {
          if((Get_Own_Handle() == IntPtr.Zero) && (__VCL_TMP_Storage__ == null))
             __VCL_TMP_Storage__ = new RandomGen.__T_VCL_TMP_STORAGE__();
          if(__VCL_TMP_Storage__ != null)
          {
             __VCL_TMP_Storage__.High.Set(value);
             return;
          }
                      Ixvotix.SignalLab.LocalImports.RandomGen.SLRandomGen_o_TSLRandomGen_o_SetProperty_o_High(Get_Own_Handle(), value);
        }
      }

        /// <summary>
        /// Same lookup order as __VCL_Getter_Low; with no storage and no handle, High reads as
        /// 20000, matching its DefaultValue.
        /// </summary>
        protected double __VCL_Getter_High(
            double _default_value_)
        {
            if((__VCL_TMP_Storage__ != null) && __VCL_TMP_Storage__.High.IsAssigned())
                return __VCL_TMP_Storage__.High.Get();
            if(Get_Own_Handle() != IntPtr.Zero)
                return Ixvotix.SignalLab.LocalImports.RandomGen.SLRandomGen_o_TSLRandomGen_o_GetProperty_o_High(Get_Own_Handle());
            return _default_value_;
        }

      #endregion

      #region Seed
      [DefaultValue(31192), Description("Initial seed value for the pseudo-random number generation."), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor))]
      public virtual uint Seed
      {
        [System.Diagnostics.DebuggerStepThrough]
        get
        {
                return __VCL_Getter_Seed(31192);
        }
        [System.Diagnostics.DebuggerStepThrough]
        set
        {
          if((Get_Own_Handle() == IntPtr.Zero) && (__VCL_TMP_Storage__ == null))
             __VCL_TMP_Storage__ = new RandomGen.__T_VCL_TMP_STORAGE__();
          if(__VCL_TMP_Storage__ != null)
          {
             __VCL_TMP_Storage__.Seed.Set(value);
             return;
          }
                      Ixvotix.SignalLab.LocalImports.RandomGen.SLRandomGen_o_TSLRandomGen_o_SetProperty_o_Seed(Get_Own_Handle(), value);
        }
      }

        /// <summary>
        /// Seed follows the same storage, then native, then default order, and its fallback 31192
        /// matches the DefaultValue attribute, so the designer treats the unset value as the
        /// default.
        /// </summary>
        protected uint __VCL_Getter_Seed(
            uint _default_value_)
        {
            if((__VCL_TMP_Storage__ != null) && __VCL_TMP_Storage__.Seed.IsAssigned())
                return __VCL_TMP_Storage__.Seed.Get();
            if(Get_Own_Handle() != IntPtr.Zero)
                return Ixvotix.SignalLab.LocalImports.RandomGen.SLRandomGen_o_TSLRandomGen_o_GetProperty_o_Seed(Get_Own_Handle());
            return _default_value_;
        }

      #endregion

    #endregion

    #region Methods
      /// <summary>
      /// Drops any pending stored values without applying them, then lets the base class release
      /// its own storage.
      /// </summary>
      public override void VCL_DestroyIntStorage()
      {
          __VCL_TMP_Storage__ = null;
          base.VCL_DestroyIntStorage();
      }

      /// <summary>
      /// Does nothing while m_InUpdate is non-zero; otherwise opens the native instance and, unless
      /// called from AddRange, discards the temporary storage.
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
      /// <summary>
      /// Of the public constructors, only this one passes from_default as true.
      /// </summary>
      public RandomGen()
        :
          base(null, null, true)
      {
      
         _VCL_InitializeDefaults(false, false);
      
      }

      public RandomGen(System.ComponentModel.IComponent root)
        :
          base(null, root, false)
      {
      
         // m_InUpdate is raised around initialization, so the OpenVcl argument m_FromDesignMode ||
         // (m_InUpdate == 0) reduces to m_FromDesignMode; FormInitSection is taken as root !=
         // null.
         m_InUpdate ++ ;
         _VCL_InitializeDefaults(root != null, false);
         m_InUpdate -- ;
      
      }

      public RandomGen(System.ComponentModel.IContainer container)
        :
          base(container, null, false)
      {
      
         m_InUpdate ++ ;
         _VCL_InitializeDefaults(container != null, false);
         m_InUpdate -- ;
      
      }

      public RandomGen(bool FormInitSection)
        :
          base(null, null, false)
      {
      
         _VCL_InitializeDefaults(FormInitSection, false);
      }

      public RandomGen(System.ComponentModel.IComponent root, bool FormInitSection)
        :
          base(null, root, false)
      {
      
         // This overload raises m_InLayerUpdate rather than m_InUpdate and derives FormInitSection
         // from root != null rather than from its own parameter.
         m_InLayerUpdate ++ ;
         _VCL_InitializeDefaults(root != null, false);
         m_InLayerUpdate -- ;
      
      }

      /// <summary>
      /// Calls only the base constructor; no native instance is opened here.
      /// </summary>
      protected RandomGen(System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default)
        : base(container, root, from_default)
      {

      }

      static IntPtr _LoadVCLLibrary_()
      {
          return Ixvotix.SignalLab.Package.Get_Package();
      }

      /// <summary>
      /// Opened tells whether the native instance is already open; this level opens "TSLRandomGen"
      /// when it is not, then passes true upward so the base receives it as already opened.
      /// </summary>
      protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
      {
          _LoadVCLLibrary_();
      
          if(!Opened)
             OpenVcl("TSLRandomGen", FormInitSection, m_FromDesignMode || (m_InUpdate == 0), false);

          base._VCL_InitializeDefaults(FormInitSection, true);
      }

    #endregion
  }
}
