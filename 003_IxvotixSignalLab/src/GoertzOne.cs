/*
 * Wraps a native single-frequency transform component, registered as TSLGoertzOne, with three
 * OpenWire pin proxies, a Frequency property and a Calculate event. Frequency uses the same split
 * as GaussGen: a temporary managed store while no native handle exists, and native import calls
 * once it does. Initialization opens the native class, creates the Calculate dispatcher and builds
 * fresh InputPin, OutputPin and SpectrumOutputPin proxies, registering each one.
 * VCL_PopulateFromStorage later applies stored values and reconciles the Calculate handlers with
 * the handle. Disposal releases the dispatcher only when disposing is true, while pins are
 * released either way.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Vcl;
using Ixvotix.SignalLab;

namespace Ixvotix.SignalLab {
    /// <summary>Computes the Discrete Fourier Transform ( Goertzel DFT ) for a given frequency.</summary>
    [ToolboxItem(true)]
    [TypeConverterAttribute(typeof(Vcl.VCLCopmonentConverter))]
    [ToolboxBitmap(typeof(LPResFinder), "Ixvotix.SignalLab.GoertzOne.bmp")]
    [Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
    [Description("Computes the Discrete Fourier Transform ( Goertzel DFT ) for a given frequency.")]
    public class GoertzOne : Ixvotix.BasicLab.BasicThreadedEnableFilter
    {
        #region Nested Types

        /// <summary>
        /// Holds Frequency until a native handle exists; IsAssigned tells whether a value was ever
        /// written.
        /// </summary>
        class __T_VCL_TMP_STORAGE__ {
            public Vcl.VclTmpStorage<double> Frequency;
        }

        #endregion

        #region VCL

        /// <summary>
        /// Maps the native class name TSLGoertzOne to this type before first use.
        /// </summary>
        static GoertzOne()
        {
            Vcl.TGlobalMap.RegisterVclName("TSLGoertzOne", "Ixvotix.SignalLab.GoertzOne");
        }

		public static new void ____ForceInit____()
		{
		}

        #region Properties
        #region InputPin

        /// <summary>
        /// Field behind InputPin; it is rebuilt during initialization and disposed in
        /// __INT_Disposed.
        /// </summary>
        private OpenWire.Proxy.SinkPin __m_VCL_InputPin;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("OpenWire")]
        [Browsable(true)]
        [Description("The Real(double) or Complex input pin of the Goertzel DFT.")]
        public virtual OpenWire.Proxy.SinkPin InputPin
        {
            [System.Diagnostics.DebuggerStepThrough]get { return __m_VCL_InputPin; }
            [System.Diagnostics.DebuggerStepThrough]set
            {
                // DisposeElement releases the old pin before the new one is built; the saved
                // reference is disposed again after registration, which Dispose allows.
                OpenWire.Proxy.SinkPin temp = InputPin;
                Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>(ref __m_VCL_InputPin);
                __m_VCL_InputPin = new OpenWire.Proxy.SinkPin(this, "InputPin", value);
                OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_InputPin);
                temp.Dispose();
            }
        }
        #endregion
        #region OutputPin

        private OpenWire.Proxy.SourcePin __m_VCL_OutputPin;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("OpenWire")]
        [Browsable(true)]
        [Description("Single sample Complex Output Pin.")]
        public virtual OpenWire.Proxy.SourcePin OutputPin
        {
            [System.Diagnostics.DebuggerStepThrough]get { return __m_VCL_OutputPin; }
            [System.Diagnostics.DebuggerStepThrough]set
            {
                // Follows the InputPin sequence: the old proxy is disposed from the field, a new
                // proxy wraps value under the name OutputPin and is registered, then the saved
                // reference is disposed.
                OpenWire.Proxy.SourcePin temp = OutputPin;
                Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>(ref __m_VCL_OutputPin);
                __m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this, "OutputPin", value);
                OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_OutputPin);
                temp.Dispose();
            }
        }
        #endregion
        #region SpectrumOutputPin

        private OpenWire.Proxy.SourcePin __m_VCL_SpectrumOutputPin;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("OpenWire")]
        [Browsable(true)]
        [Description("Real(double) single sample data output pin of the component.")]
        public virtual OpenWire.Proxy.SourcePin SpectrumOutputPin
        {
            [System.Diagnostics.DebuggerStepThrough]get { return __m_VCL_SpectrumOutputPin; }
            [System.Diagnostics.DebuggerStepThrough]set
            {
                // Same sequence as the other two pin setters, under the name SpectrumOutputPin.
                OpenWire.Proxy.SourcePin temp = SpectrumOutputPin;
                Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>(ref __m_VCL_SpectrumOutputPin);
                __m_VCL_SpectrumOutputPin = new OpenWire.Proxy.SourcePin(this, "SpectrumOutputPin", value);
                OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_SpectrumOutputPin);
                temp.Dispose();
            }
        }
        #endregion

        #region Frequency

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Frequency for the Goertzel DFT.")]
        [Browsable(true)]
        [Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(System.Drawing.Design.UITypeEditor))]
        [DefaultValue(500)]
        public virtual double Frequency
        {
            // Falls back to 500, matching the DefaultValue attribute, when neither the store nor a
            // native handle supplies a value.
            [System.Diagnostics.DebuggerStepThrough]get { return __VCL_Getter_Frequency(500); }
            [System.Diagnostics.DebuggerStepThrough]set
            {
                // As with the other stored properties, an existing store keeps receiving writes
                // even when a handle exists, until it is detached.
                if ((this.Get_Own_Handle() == System.IntPtr.Zero) && (__VCL_TMP_Storage__ == null))
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

                if (__VCL_TMP_Storage__ != null)
                {
                    __VCL_TMP_Storage__.Frequency.Set(value);
                    return;
                }
                
                Ixvotix.SignalLab.LocalImports.GoertzOne.SLGoertzOne_o_TSLGoertzOne_o_SetProperty_o_Frequency(this.Get_Own_Handle(), value);
            }
        }
        /// <summary>
        /// Lookup order is the assigned stored value, then the native value, then the default; for
        /// example, with no handle and nothing set, Frequency reads 500.
        /// </summary>
        protected double __VCL_Getter_Frequency(double _default_value_)
        {
            if ((__VCL_TMP_Storage__ != null) && (__VCL_TMP_Storage__.Frequency.IsAssigned()))
                return __VCL_TMP_Storage__.Frequency.Get();
            
            if(this.Get_Own_Handle() != System.IntPtr.Zero)
                return Ixvotix.SignalLab.LocalImports.GoertzOne.SLGoertzOne_o_TSLGoertzOne_o_GetProperty_o_Frequency(this.Get_Own_Handle());
            
            return _default_value_;
        }

        #endregion
        #endregion

        #region Events
        #region Type Safe Calbacks
        /// <summary>
        /// Handlers receive a ComplexNotifyEventArgs carrying RealValue, ImaginaryValue and
        /// SpectrumValue.
        /// </summary>
        [Description("Occurs when a new set of values has been calculated.")]
		public event ComplexNotifyEvent Calculate
        {
			add
			{
				// The combined handler list is stored first, then handed to the dispatcher along
				// with the current handle, which may still be zero before the native instance
				// exists.
				__m_VCL_OnCalculate.Value = (ComplexNotifyEvent) Delegate.Combine(__m_VCL_OnCalculate.Value, value);
                __m_VCL_OnCalculate.Dispatch.AddReff( this.Get_Own_Handle(), __m_VCL_OnCalculate.Value );
			}
			remove
			{
				// After the last handler is removed, Delegate.Remove yields null, and that null
				// list is what RemoveReff receives.
				__m_VCL_OnCalculate.Value = (ComplexNotifyEvent) Delegate.Remove(__m_VCL_OnCalculate.Value, value);
                __m_VCL_OnCalculate.Dispatch.RemoveReff( this.Get_Own_Handle(), __m_VCL_OnCalculate.Value );
			}
        }
        #endregion

        #region __m_VCL_OnCalculate
        /// <summary>
        /// Pairs the managed handler list (Value) with the dispatcher (Dispatch) that links it to
        /// the native event; Dispatch is null until _VCL_InitializeDefaults creates it and again
        /// after release.
        /// </summary>
        private Vcl.VclEventStorage<ComplexNotifyEvent, Ixvotix.SignalLab.LocalImports.GoertzOne.__t_VCL_OnCalculate> __m_VCL_OnCalculate;
        #endregion
        #endregion

        #region VCL Register

        /// <summary>
        /// Registers all three pins before the base registers its own.
        /// </summary>
        public override void _VCL_RegisterPins()
        {
            OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_InputPin);
            OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_OutputPin);
            OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_SpectrumOutputPin);
            base._VCL_RegisterPins();
        }

        public override void _VCL_UnRegisterPins()
        {
            OpenWire.Proxy.Pin.OWPinDeleted(__m_VCL_InputPin);
            OpenWire.Proxy.Pin.OWPinDeleted(__m_VCL_OutputPin);
            OpenWire.Proxy.Pin.OWPinDeleted(__m_VCL_SpectrumOutputPin);
            base._VCL_UnRegisterPins();
        }
        #endregion

        #region __VCL_TMP_Storage__
        private GoertzOne.__T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

        public override bool Get_Has_Storage()
        {
            return __VCL_TMP_Storage__ != null;
        }

        /// <summary>
        /// Creates the store only if it is missing; with a handle, the current native Frequency is
        /// copied in through the getter, which falls through to native because the fresh slot is
        /// unassigned.
        /// </summary>
        public override void VCL_PopulateStorage(bool InvalidateHandle)
        {
            if (__VCL_TMP_Storage__ == null)
            {
                __VCL_TMP_Storage__ = new GoertzOne.__T_VCL_TMP_STORAGE__();
                if (this.Get_Own_Handle() != System.IntPtr.Zero)
                {
                    __VCL_TMP_Storage__.Frequency.Set(Frequency);
                }
            }
            base.VCL_PopulateStorage(InvalidateHandle);
        }

        public override void VCL_PopulateFromStorage()
        {
            // The handle is read once and reused for both the property transfer and the event
            // reconciliation.
            IntPtr instance = this.Get_Own_Handle();
            if (instance != System.IntPtr.Zero) {
                if (__VCL_TMP_Storage__ != null)
                {
                    // Detached before Frequency is assigned, so the setter calls the native import
                    // instead of writing back into the store.
                    GoertzOne.__T_VCL_TMP_STORAGE__ TmpStorage = __VCL_TMP_Storage__;
                    __VCL_TMP_Storage__ = null;
                    if (TmpStorage.Frequency.IsAssigned())
                        Frequency = TmpStorage.Frequency.Get();
                }
                // Runs on every call that has a handle, even with no store, passing the current
                // Calculate handlers so the dispatcher is checked against this handle.
                __m_VCL_OnCalculate.Dispatch.CheckReff( instance, __m_VCL_OnCalculate.Value );
            }
            
            base.VCL_PopulateFromStorage();
        }

        public override void VCL_DestroyIntStorage()
        {
            __VCL_TMP_Storage__ = null;
            base.VCL_DestroyIntStorage();
        }
        #endregion

        #region BeforeConstruction / MakeVCLInstance
        /// <summary>
        /// Acts only when m_InUpdate is zero; it reinitializes, which also rebuilds the pins and
        /// dispatcher, and drops the store unless called from AddRange.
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
        public GoertzOne() : base(null, null, true)
        {
            _VCL_InitializeDefaults(false, false);
        }

        public GoertzOne( System.ComponentModel.IComponent root) : base(null, root, false)
        {
            ++m_InUpdate;
            _VCL_InitializeDefaults(root != null, false);
            --m_InUpdate;
        }

        public GoertzOne( System.ComponentModel.IContainer container) : base(container, null, false)
        {
            ++m_InUpdate;
            _VCL_InitializeDefaults(container != null, false);
            --m_InUpdate;
        }

        public GoertzOne( bool FormInitSection) : base(null, null, false)
        {
            _VCL_InitializeDefaults(FormInitSection, false);
        }
        
        /// <summary>
        /// Uses m_InLayerUpdate for its bracket and takes its init flag from root != null rather
        /// than from FormInitSection.
        /// </summary>
        public GoertzOne( System.ComponentModel.IComponent root, bool FormInitSection) : base(null, root, false)
        {
            ++m_InLayerUpdate;
            _VCL_InitializeDefaults(root != null, false);
            --m_InLayerUpdate;
        }

        /// <summary>
        /// Opens nothing and creates no pins or dispatcher.
        /// </summary>
        protected GoertzOne( System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default) : base(container, root, from_default)
        {
        }

        #endregion

        #region _VCL_InitializeDefaults
        static IntPtr _LoadVCLLibrary_()
        {
            return Ixvotix.SignalLab.Package.Get_Package();
        }

        /// <summary>
        /// The native class is opened and the base initialized before the dispatcher is created for
        /// this component. Each pin field is disposed before a new proxy replaces it and is
        /// registered, so running initialization again swaps the pins rather than leaving earlier
        /// proxies in the fields.
        /// </summary>
        protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
        {
            _LoadVCLLibrary_();
            if (!Opened) {
                this.OpenVcl("TSLGoertzOne", FormInitSection, m_FromDesignMode || m_InUpdate == 0, false);
            }

            base._VCL_InitializeDefaults(FormInitSection, true);
            __m_VCL_OnCalculate.Dispatch = new Ixvotix.SignalLab.LocalImports.GoertzOne.__t_VCL_OnCalculate(this);
            Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>(ref __m_VCL_InputPin);
            __m_VCL_InputPin = new OpenWire.Proxy.SinkPin(this, "InputPin");
            OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_InputPin);
            Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>(ref __m_VCL_OutputPin);
            __m_VCL_OutputPin = new OpenWire.Proxy.SourcePin(this, "OutputPin");
            OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_OutputPin);
            Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>(ref __m_VCL_SpectrumOutputPin);
            __m_VCL_SpectrumOutputPin = new OpenWire.Proxy.SourcePin(this, "SpectrumOutputPin");
            OpenWire.Proxy.Pin.OWPinRegister(__m_VCL_SpectrumOutputPin);
            return;
        }
        /// <summary>
        /// Detaches native callbacks for the current handle, disposes the dispatcher and nulls it,
        /// so a later call finds nothing to do; both VCL_ReleaseDelegates and __INT_Disposed reach
        /// it.
        /// </summary>
        private void VCL_Int_ReleaseDelegates()
        {
            IntPtr instance = this.Get_Own_Handle();
            if (__m_VCL_OnCalculate.Dispatch != null)
            {
                __m_VCL_OnCalculate.Dispatch.ClearReff(instance);
                __m_VCL_OnCalculate.Dispatch.Dispose();
                __m_VCL_OnCalculate.Dispatch = null;
            }
        }
        

        /// <summary>
        /// Releases this component's dispatcher before the base releases its own.
        /// </summary>
        protected override void VCL_ReleaseDelegates()
        {
            VCL_Int_ReleaseDelegates();
            base.VCL_ReleaseDelegates();
        }
        ~GoertzOne()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// With disposing false, the Calculate dispatcher is left untouched. Pins are always handed
        /// to OWPinDispose first, then disposed and cleared by DisposeElement, before the base
        /// finishes.
        /// </summary>
        protected override void __INT_Disposed( bool disposing)
        {
            if( disposing ) {
                VCL_Int_ReleaseDelegates();
            }
            OpenWire.Proxy.Pin.OWPinDispose(__m_VCL_InputPin);
            OpenWire.Proxy.Pin.OWPinDispose(__m_VCL_OutputPin);
            OpenWire.Proxy.Pin.OWPinDispose(__m_VCL_SpectrumOutputPin);
            Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>(ref __m_VCL_InputPin);
            Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>(ref __m_VCL_OutputPin);
            Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>(ref __m_VCL_SpectrumOutputPin);
            base.__INT_Disposed(disposing);
        }
        #endregion
        #endregion
    }
}
