/*
 * Wraps a native sample generator, registered as TSLGaussGen, as a designer component whose Mean,
 * StdDev and Seed live either in a temporary managed store or in the native instance. While no
 * native handle exists, setters create the store and write into it, and getters read it back or
 * fall back to their defaults. Once a handle exists and the store is gone, both go straight
 * through the LocalImports calls. VCL_PopulateStorage snapshots native values into a new store,
 * and VCL_PopulateFromStorage pushes the assigned stored values into the native instance and drops
 * the store. Every public constructor opens the native class through _VCL_InitializeDefaults.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Vcl;
using Ixvotix.SignalLab;

namespace Ixvotix.SignalLab {
    /// <summary>Generates Gaussian distribution pseudo-random samples.</summary>
    [ToolboxBitmap(typeof(LPResFinder), "Ixvotix.SignalLab.GaussGen.bmp")]
    [System.ComponentModel.Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
    [TypeConverterAttribute(typeof(Vcl.VCLCopmonentConverter))]
    [ToolboxItem(true)]
    [Description("Generates Gaussian distribution pseudo-random samples.")]
    public class GaussGen : Ixvotix.BasicLab.CommonRealGen
    {
        #region Nested Types

        /// <summary>
        /// Each VclTmpStorage slot records whether it was assigned, so only values actually set are
        /// later pushed to the native instance; unassigned slots are skipped.
        /// </summary>
        class __T_VCL_TMP_STORAGE__ {
            public Vcl.VclTmpStorage<double> Mean;
            public Vcl.VclTmpStorage<double> StdDev;
            public Vcl.VclTmpStorage<uint> Seed;
        }

        #endregion

        #region VCL

        /// <summary>
        /// Maps the native class name TSLGaussGen to this type once, before the type is first used.
        /// </summary>
        static GaussGen()
        {
            Vcl.TGlobalMap.RegisterVclName("TSLGaussGen", "Ixvotix.SignalLab.GaussGen");
        }

		/// <summary>
		/// Has no body of its own; a call to it still triggers the static constructor above, since
		/// C# runs an explicit static constructor before any static member is used.
		/// </summary>
		public static new void ____ForceInit____()
		{
		}

        #region Properties
        #region Mean

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("The Mean of the Gaussian distribution.")]
        [Browsable(true)]
        [Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor))]
        [DefaultValue(0)]
        public virtual double Mean
        {
            [System.Diagnostics.DebuggerStepThrough]get { return __VCL_Getter_Mean(0); }
            [System.Diagnostics.DebuggerStepThrough]set
            {
                // The store is created only when there is no handle; if a store already exists, it
                // keeps taking writes even after a handle appears, until VCL_PopulateFromStorage
                // or VCL_DestroyIntStorage drops it.
                if ((this.Get_Own_Handle() == System.IntPtr.Zero) && (__VCL_TMP_Storage__ == null))
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

                if (__VCL_TMP_Storage__ != null)
                {
                    __VCL_TMP_Storage__.Mean.Set(value);
                    return;
                }
                
                // Reached only with a live handle and no store, so the value goes directly to the
                // native instance.
                Ixvotix.SignalLab.LocalImports.GaussGen.SLGaussGen_o_TSLGaussGen_o_SetProperty_o_Mean(this.Get_Own_Handle(), value);
            }
        }
        /// <summary>
        /// Resolution order is an assigned stored value, then the native value, then the caller's
        /// default; the property getter passes 0, matching its DefaultValue attribute, so an unset
        /// Mean with no handle reads 0.
        /// </summary>
        protected double __VCL_Getter_Mean(double _default_value_)
        {
            if ((__VCL_TMP_Storage__ != null) && (__VCL_TMP_Storage__.Mean.IsAssigned()))
                return __VCL_TMP_Storage__.Mean.Get();
            
            if(this.Get_Own_Handle() != System.IntPtr.Zero)
                return Ixvotix.SignalLab.LocalImports.GaussGen.SLGaussGen_o_TSLGaussGen_o_GetProperty_o_Mean(this.Get_Own_Handle());
            
            return _default_value_;
        }

        #endregion
        #region StdDev

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("The Standard deviation of the Gaussian distribution.")]
        [Browsable(true)]
        [Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor))]
        [DefaultValue(9000)]
        public virtual double StdDev
        {
            // Passes 9000, the same figure as the DefaultValue attribute, so the designer's
            // default and this fallback agree.
            [System.Diagnostics.DebuggerStepThrough]get { return __VCL_Getter_StdDev(9000); }
            [System.Diagnostics.DebuggerStepThrough]set
            {
                if ((this.Get_Own_Handle() == System.IntPtr.Zero) && (__VCL_TMP_Storage__ == null))
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

                if (__VCL_TMP_Storage__ != null)
                {
                    __VCL_TMP_Storage__.StdDev.Set(value);
                    return;
                }
                
                Ixvotix.SignalLab.LocalImports.GaussGen.SLGaussGen_o_TSLGaussGen_o_SetProperty_o_StdDev(this.Get_Own_Handle(), value);
            }
        }
        protected double __VCL_Getter_StdDev(double _default_value_)
        {
            if ((__VCL_TMP_Storage__ != null) && (__VCL_TMP_Storage__.StdDev.IsAssigned()))
                return __VCL_TMP_Storage__.StdDev.Get();
            
            if(this.Get_Own_Handle() != System.IntPtr.Zero)
                return Ixvotix.SignalLab.LocalImports.GaussGen.SLGaussGen_o_TSLGaussGen_o_GetProperty_o_StdDev(this.Get_Own_Handle());
            
            return _default_value_;
        }

        #endregion
        #region Seed

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Initial seed value for the pseudo-random number generation.")]
        [Browsable(true)]
        [Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor))]
        [DefaultValue(31192)]
        public virtual uint Seed
        {
            [System.Diagnostics.DebuggerStepThrough]get { return __VCL_Getter_Seed(31192); }
            [System.Diagnostics.DebuggerStepThrough]set
            {
                if ((this.Get_Own_Handle() == System.IntPtr.Zero) && (__VCL_TMP_Storage__ == null))
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

                if (__VCL_TMP_Storage__ != null)
                {
                    __VCL_TMP_Storage__.Seed.Set(value);
                    return;
                }
                
                Ixvotix.SignalLab.LocalImports.GaussGen.SLGaussGen_o_TSLGaussGen_o_SetProperty_o_Seed(this.Get_Own_Handle(), value);
            }
        }
        protected uint __VCL_Getter_Seed(uint _default_value_)
        {
            if ((__VCL_TMP_Storage__ != null) && (__VCL_TMP_Storage__.Seed.IsAssigned()))
                return __VCL_TMP_Storage__.Seed.Get();
            
            if(this.Get_Own_Handle() != System.IntPtr.Zero)
                return Ixvotix.SignalLab.LocalImports.GaussGen.SLGaussGen_o_TSLGaussGen_o_GetProperty_o_Seed(this.Get_Own_Handle());
            
            return _default_value_;
        }

        #endregion
        #endregion

        #region __VCL_TMP_Storage__
        /// <summary>
        /// Null whenever property values live in the native instance; when non-null, the store wins
        /// for every slot it has assigned.
        /// </summary>
        private GaussGen.__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

        public override bool Get_Has_Storage()
        {
            return __VCL_TMP_Storage__ != null;
        }

        /// <summary>
        /// Creates the store only if none exists, so a second call keeps earlier values. With a
        /// handle present, it copies the current Mean, StdDev and Seed through the property
        /// getters, which see an empty store and fall through to the native values. The base then
        /// does its own part with InvalidateHandle.
        /// </summary>
        public override void VCL_PopulateStorage(bool InvalidateHandle)
        {
            if (__VCL_TMP_Storage__ == null)
            {
                __VCL_TMP_Storage__ = new GaussGen.__T_VCL_TMP_STORAGE__();
                if (this.Get_Own_Handle() != System.IntPtr.Zero)
                {
                    __VCL_TMP_Storage__.Mean.Set(Mean);
                    __VCL_TMP_Storage__.StdDev.Set(StdDev);
                    __VCL_TMP_Storage__.Seed.Set(Seed);
                }
            }
            base.VCL_PopulateStorage(InvalidateHandle);
        }

        /// <summary>
        /// Leaves values untouched without a handle, so a store filled before the native instance
        /// exists survives until a handle is available.
        /// </summary>
        public override void VCL_PopulateFromStorage()
        {
            if (this.Get_Own_Handle() != System.IntPtr.Zero) {
                if (__VCL_TMP_Storage__ != null)
                {
                    // The store is detached before the property setters run; otherwise each setter
                    // would find the store non-null and write back into it instead of calling the
                    // native import.
                    GaussGen.__T_VCL_TMP_STORAGE__ TmpStorage = __VCL_TMP_Storage__;
                    __VCL_TMP_Storage__ = null;
                    if (TmpStorage.Mean.IsAssigned())
                        Mean = TmpStorage.Mean.Get();

                    if (TmpStorage.StdDev.IsAssigned())
                        StdDev = TmpStorage.StdDev.Get();

                    if (TmpStorage.Seed.IsAssigned())
                        Seed = TmpStorage.Seed.Get();
                }
            }
            
            base.VCL_PopulateFromStorage();
        }

        /// <summary>
        /// Discards stored values without applying them.
        /// </summary>
        public override void VCL_DestroyIntStorage()
        {
            __VCL_TMP_Storage__ = null;
            base.VCL_DestroyIntStorage();
        }
        #endregion

        #region BeforeConstruction / MakeVCLInstance
        /// <summary>
        /// Acts only outside update brackets (m_InUpdate zero): it runs initialization with OpenVcl
        /// again and, unless called from AddRange, discards the temporary store.
        /// </summary>
        public override void MakeVCLInstance( bool FromAddRange)
        {
            if(m_InUpdate == 0) {
                _VCL_InitializeDefaults(false, false);
                if (!FromAddRange)
                    this.VCL_DestroyIntStorage();
            }
        }
        #endregion
        #region Constructions & Destructions
        public GaussGen() : base(null, null, true)
        {
            _VCL_InitializeDefaults(false, false);
        }

        /// <summary>
        /// m_InUpdate is raised around initialization, so OpenVcl's third argument is false unless
        /// m_FromDesignMode is set; a null root makes FormInitSection false.
        /// </summary>
        public GaussGen( System.ComponentModel.IComponent root) : base(null, root, false)
        {
            ++m_InUpdate;
            _VCL_InitializeDefaults(root != null, false);
            --m_InUpdate;
        }

        public GaussGen( System.ComponentModel.IContainer container) : base(container, null, false)
        {
            ++m_InUpdate;
            _VCL_InitializeDefaults(container != null, false);
            --m_InUpdate;
        }

        public GaussGen( bool FormInitSection) : base(null, null, false)
        {
            _VCL_InitializeDefaults(FormInitSection, false);
        }
        
        /// <summary>
        /// Brackets initialization with m_InLayerUpdate rather than m_InUpdate, and derives the
        /// init flag from root != null, not from the FormInitSection argument.
        /// </summary>
        public GaussGen( System.ComponentModel.IComponent root, bool FormInitSection) : base(null, root, false)
        {
            ++m_InLayerUpdate;
            _VCL_InitializeDefaults(root != null, false);
            --m_InLayerUpdate;
        }

        /// <summary>
        /// Performs no initialization; the native class is not opened here.
        /// </summary>
        protected GaussGen( System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default) : base(container, root, from_default)
        {
        }

        #endregion

        #region _VCL_InitializeDefaults
        static IntPtr _LoadVCLLibrary_()
        {
            return Ixvotix.SignalLab.Package.Get_Package();
        }

        /// <summary>
        /// With Opened false, the native class TSLGaussGen is opened here; the base always receives
        /// Opened true, so it continues against the instance already opened. The third OpenVcl
        /// argument is true in design mode or when no update bracket is active.
        /// </summary>
        protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
        {
            _LoadVCLLibrary_();
            if (!Opened) {
                this.OpenVcl("TSLGaussGen", FormInitSection, m_FromDesignMode || m_InUpdate == 0, false);
            }

            base._VCL_InitializeDefaults(FormInitSection, true);
            return;
        }
        #endregion
        #endregion
    }
}
