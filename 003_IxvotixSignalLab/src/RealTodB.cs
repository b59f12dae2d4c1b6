/*
 * Wraps a native filter that converts real samples to decibels, with a single setting, Mode,
 * chosen from LdBMode. Mode follows the same pattern as the other wrappers here. Values go to
 * temporary storage while no native handle exists or while storage is pending, and
 * VCL_PopulateFromStorage transfers them once the handle is open. Mode is hidden from designer
 * serialization and is also written into the integer array returned by GetEnumsData. GetEnumsData
 * and SetEnumsData chain with the base class in a fixed order.
 */
using System;
using Vcl;
using System.ComponentModel;
using OpenWire;

namespace Ixvotix.SignalLab
{
  [System.Drawing.ToolboxBitmap(typeof(LPResFinder), "Ixvotix.SignalLab.RealTodB.bmp")]
  [System.ComponentModel.Description("Converts real data to dB format.")]
  [System.ComponentModel.TypeConverter(typeof(VCLCopmonentConverter))]
  [System.ComponentModel.ToolboxItem(true)]
  [System.ComponentModel.Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
  public class RealTodB : Ixvotix.BasicLab.CommonRealFilter
  {
        /// <summary>
        /// Single-slot counterpart of the random generator's storage, holding Mode until a handle
        /// exists.
        /// </summary>
        private class __T_VCL_TMP_STORAGE__
        {
            public VclTmpStorage<LdBMode> Mode;
        }
        private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
        static RealTodB()
        {
            TGlobalMap.RegisterVclName("TSLRealTodB", "Ixvotix.SignalLab.RealTodB");
        }

        public static void ____ForceInit____() { }

        public override bool Get_Has_Storage()
        {
            return (__VCL_TMP_Storage__ != null);
        }

        /// <summary>
        /// Copies the native Mode into new storage only when a handle exists; an existing storage
        /// object is left untouched.
        /// </summary>
        public override void VCL_PopulateStorage(bool InvalidateHandle)
        {
            if(__VCL_TMP_Storage__ == null)
            {
                __T_VCL_TMP_STORAGE__ vTmpStorage = new RealTodB.__T_VCL_TMP_STORAGE__();
                if(Get_Own_Handle() != IntPtr.Zero)
                {
                    vTmpStorage.Mode.Set(this.Mode);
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
                    RealTodB.__T_VCL_TMP_STORAGE__ vTmpStorage = __VCL_TMP_Storage__;
                    // Cleared before Mode is assigned, since the setter would otherwise write back
                    // into storage rather than to the native instance.
                    __VCL_TMP_Storage__ = null;
                    if(vTmpStorage.Mode.IsAssigned())
                        this.Mode = vTmpStorage.Mode.Get();
                }
            }
            base.VCL_PopulateFromStorage();
        }

    #region Properties

      #region Mode
      [DefaultValue(LdBMode.Power), Description("The way the dB will be calculated."), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor))]
      public virtual LdBMode Mode
      {
        [System.Diagnostics.DebuggerStepThrough]
        get
        {
                return __VCL_Getter_Mode(LdBMode.Power);
        }
        [System.Diagnostics.DebuggerStepThrough]
        set
        {
          // Storage is created here only when there is no handle; once storage exists, values land
          // there even if a handle has since been opened.
          if((Get_Own_Handle() == IntPtr.Zero) && (__VCL_TMP_Storage__ == null))
             __VCL_TMP_Storage__ = new RealTodB.__T_VCL_TMP_STORAGE__();
          if(__VCL_TMP_Storage__ != null)
          {
             __VCL_TMP_Storage__.Mode.Set(value);
             return;
          }
                      Ixvotix.SignalLab.LocalImports.RealTodB.SLRealTodB_o_TSLRealTodB_o_SetProperty_o_Mode(Get_Own_Handle(), value);
        }
      }

        protected LdBMode __VCL_Getter_Mode(
            LdBMode _default_value_)
        {
            // Reading order: an assigned storage slot, then the native instance, then
            // LdBMode.Power as passed by the getter.
            if((__VCL_TMP_Storage__ != null) && __VCL_TMP_Storage__.Mode.IsAssigned())
                return __VCL_TMP_Storage__.Mode.Get();
            if(Get_Own_Handle() != IntPtr.Zero)
                return Ixvotix.SignalLab.LocalImports.RealTodB.SLRealTodB_o_TSLRealTodB_o_GetProperty_o_Mode(Get_Own_Handle());
            return _default_value_;
        }

      #endregion

      #region VCLBinary
      [System.ComponentModel.Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue((string)null)]
      public override Vcl.VclBinaryData InternalData
      {
        [System.Diagnostics.DebuggerStepThrough]
        get
        {
                return base.InternalData;
        }
        [System.Diagnostics.DebuggerStepThrough]
        set
        {
                       // Assignments go through __VCL_SetBinaryDataProperty rather than the base
                       // setter, while reads return the base value unchanged.
                       __VCL_SetBinaryDataProperty(value);
        }
      }

      #endregion

    #endregion

    #region Methods
        /// <summary>
        /// Puts Mode at index 0 and appends the base list after it. With no base list, the result
        /// is null when Mode's integer value is 0 and a one-element array otherwise. With a base
        /// list, Mode 1 and base [4, 5] give [1, 4, 5].
        /// </summary>
        public override int[] GetEnumsData()
        {
            int[] BaseList = base.GetEnumsData();
            int param_size = 1;
            if(BaseList != null)
                param_size += BaseList.Length;
            int[] vList = new int[param_size];
            bool vDefault = true;
            vList[0] = (int)Mode;
            if((int)Mode != 0)
                vDefault = false;
            if(BaseList == null)
            {
                if(vDefault)
                    return null;
            }
            else
            {
                for(int i = 0; i < BaseList.Length; i++)
                    vList[i + 1] = BaseList[i];
            }
            return vList;
        }

        /// <summary>
        /// Reads enums[start_index] as Mode and hands the next index to the base, the same order
        /// GetEnumsData writes. If start_index is at or past the end, neither Mode nor the base is
        /// touched.
        /// </summary>
        public override void SetEnumsData(int[] enums, int start_index)
        {
            if(start_index >= enums.Length)
                return;
            Mode = (LdBMode)enums[start_index];
            base.SetEnumsData(enums, start_index + 1);
        }

      /// <summary>
      /// Discards a pending Mode without sending it to the native instance, then clears the base
      /// storage.
      /// </summary>
      public override void VCL_DestroyIntStorage()
      {
          __VCL_TMP_Storage__ = null;
          base.VCL_DestroyIntStorage();
      }

      /// <summary>
      /// Opens the native instance only when m_InUpdate is zero, and keeps storage when
      /// FromAddRange is true.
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
      public RealTodB()
        :
          base(null, null, true)
      {
      
         _VCL_InitializeDefaults(false, false);
      
      }

      public RealTodB(System.ComponentModel.IComponent root)
        :
          base(null, root, false)
      {
      
         // m_InUpdate is raised so the third OpenVcl argument reduces to m_FromDesignMode.
         m_InUpdate ++ ;
         _VCL_InitializeDefaults(root != null, false);
         m_InUpdate -- ;
      
      }

      public RealTodB(System.ComponentModel.IContainer container)
        :
          base(container, null, false)
      {
      
         m_InUpdate ++ ;
         _VCL_InitializeDefaults(container != null, false);
         m_InUpdate -- ;
      
      }

      public RealTodB(bool FormInitSection)
        :
          base(null, null, false)
      {
      
         _VCL_InitializeDefaults(FormInitSection, false);
      }

      public RealTodB(System.ComponentModel.IComponent root, bool FormInitSection)
        :
          base(null, root, false)
      {
      
         // Raises m_InLayerUpdate instead of m_InUpdate, so the OpenVcl argument still sees
         // m_InUpdate as it was on entry.
         m_InLayerUpdate ++ ;
         _VCL_InitializeDefaults(root != null, false);
         m_InLayerUpdate -- ;
      
      }

      protected RealTodB(System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default)
        : base(container, root, from_default)
      {

      }

      static IntPtr _LoadVCLLibrary_()
      {
          return Ixvotix.SignalLab.Package.Get_Package();
      }

      /// <summary>
      /// Opens "TSLRealTodB" unless Opened is true, then calls the base with Opened set so the base
      /// receives it as already open.
      /// </summary>
      protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
      {
          _LoadVCLLibrary_();
      
          if(!Opened)
             OpenVcl("TSLRealTodB", FormInitSection, m_FromDesignMode || (m_InUpdate == 0), false);

          base._VCL_InitializeDefaults(FormInitSection, true);
      }

    #endregion
  }
}
