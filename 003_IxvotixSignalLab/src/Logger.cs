/*
 * Wraps a native logger instance, reached through a handle and LocalImports calls, that `Log`
 * hands signal buffers to; it exposes that instance's settings, three events and two OpenWire pins
 * to .NET. Property setters write to the native instance only when it exists and no temporary
 * storage is present; otherwise values are kept in a storage object that `VCL_PopulateFromStorage`
 * later flushes to the native side. Each event keeps a managed delegate chain plus a dispatch
 * object that is told of the whole chain on every add or remove and rechecked once a handle is
 * available. Constructors run `_VCL_InitializeDefaults`, which opens the native instance, builds
 * the dispatchers and recreates both pins, and disposal releases dispatchers and pins before the
 * base class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using Vcl;
using Ixvotix.BasicLab;

namespace Ixvotix.SignalLab
{
// ------------------------------------------------------------------------------
[Description("Records the signal to file.")]
[ToolboxBitmap(typeof(global::LPResFinder), "Ixvotix.SignalLab.Logger.bmp")]
[Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
[TypeConverter(typeof(Vcl.VCLCopmonentConverter))]
[ToolboxItem(true)]
public class Logger : Vcl.VclComponent
{
    #region Vcl Interface

    /// <summary>
    /// Both pin fields are replaced wholesale by the pin setters and by `_VCL_InitializeDefaults`,
    /// and are registered, unregistered and disposed with OpenWire in the VCL region.
    /// </summary>
    OpenWire.Proxy.SinkPin __m_VCL_InputPin;
    OpenWire.Proxy.SourcePin __m_VCL_ProgressPin;

    /// <summary>
    /// Value holds the combined managed delegate chain; Dispatch is the per-event dispatch object
    /// created in `_VCL_InitializeDefaults` and released in `VCL_Int_ReleaseDelegates`.
    /// </summary>
    private Vcl.VclEventStorage<Ixvotix.BasicLab.SignalProgressEvent, LocalImports.Logger.@__t_VCL_OnProgress> __m_VCL_OnProgress;
    [Description("Logging progress notification event.")]
    public new event Ixvotix.BasicLab.SignalProgressEvent Progress
    {
        add
        {
            // The dispatcher is handed the full combined chain, not just the added handler, so it
            // always sees the current set of subscribers.
            __m_VCL_OnProgress.Value = (Ixvotix.BasicLab.SignalProgressEvent)System.Delegate.Combine( __m_VCL_OnProgress.Value, value );
            __m_VCL_OnProgress.Dispatch.AddReff( Get_Own_Handle(), __m_VCL_OnProgress.Value );
        }
        remove
        {
            // When the last handler is removed, `Delegate.Remove` yields null, and that null chain
            // is what `RemoveReff` receives.
            __m_VCL_OnProgress.Value = (Ixvotix.BasicLab.SignalProgressEvent)System.Delegate.Remove( __m_VCL_OnProgress.Value, value );
            __m_VCL_OnProgress.Dispatch.RemoveReff(Get_Own_Handle(), __m_VCL_OnProgress.Value);
        }
    }

    /// <summary>
    /// Same add/remove pattern as `Progress`, using the standard `EventHandler` signature.
    /// </summary>
    private Vcl.VclEventStorage<System.EventHandler, LocalImports.Logger.@__t_VCL_OnFileClose> __m_VCL_OnFileClose;
    [Description("Occurs when the file is closed.")]
    public new event System.EventHandler FileClose
    {
        add
        {
            __m_VCL_OnFileClose.Value = (System.EventHandler)System.Delegate.Combine( __m_VCL_OnFileClose.Value, value );
            __m_VCL_OnFileClose.Dispatch.AddReff( Get_Own_Handle(), __m_VCL_OnFileClose.Value );
        }
        remove
        {
            __m_VCL_OnFileClose.Value = (System.EventHandler)System.Delegate.Remove( __m_VCL_OnFileClose.Value, value );
            __m_VCL_OnFileClose.Dispatch.RemoveReff(Get_Own_Handle(), __m_VCL_OnFileClose.Value);
        }
    }

    /// <summary>
    /// Same add/remove pattern as `Progress`, for the `ErrorEvent` delegate type.
    /// </summary>
    private Vcl.VclEventStorage<Ixvotix.BasicLab.ErrorEvent, LocalImports.Logger.@__t_VCL_OnError> __m_VCL_OnError;
    [Description("Occurs on file error.")]
    public new event Ixvotix.BasicLab.ErrorEvent Error
    {
        add
        {
            __m_VCL_OnError.Value = (Ixvotix.BasicLab.ErrorEvent)System.Delegate.Combine( __m_VCL_OnError.Value, value );
            __m_VCL_OnError.Dispatch.AddReff( Get_Own_Handle(), __m_VCL_OnError.Value );
        }
        remove
        {
            __m_VCL_OnError.Value = (Ixvotix.BasicLab.ErrorEvent)System.Delegate.Remove( __m_VCL_OnError.Value, value );
            __m_VCL_OnError.Dispatch.RemoveReff(Get_Own_Handle(), __m_VCL_OnError.Value);
        }
    }

    /// <summary>
    /// One slot per buffered property; each slot tracks whether it was assigned, so unassigned
    /// slots fall back to the native value or the getter's default.
    /// </summary>
    private  class __T_VCL_TMP_STORAGE__
    {
        public Vcl.VclTmpStorage<String> FileName;
        public Vcl.VclTmpStorage<bool> Enabled;
        public Vcl.VclTmpStorage<long> Ceiling;
        public Vcl.VclTmpStorage<bool> SaveBufferSizes;
    };

    /// <summary>
    /// Null means property writes go straight to the native handle; non-null means writes are
    /// buffered here until `VCL_PopulateFromStorage` applies them.
    /// </summary>
    private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
	
    static Logger()
    {
        // Maps the native class name to this .NET type name in the global map; a static
        // constructor runs once, before the type is first used.
        Vcl.TGlobalMap.RegisterVclName( "TSLLogger", "Ixvotix.SignalLab.Logger" );
    }

    /// <summary>
    /// Empty by design of its body; calling it touches the type and so forces the static
    /// constructor to run.
    /// </summary>
    public static void ____ForceInit____()
    {
    }

    #region Properties
    [Category("OpenWire")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(true)]
    [Description("The Input Pin of the Logger.")]
    public virtual OpenWire.Proxy.SinkPin InputPin
    {
        get
        {
            return __m_VCL_InputPin;
        }
        
        set
        {
            // The previous pin is kept so it can be disposed only after its replacement has been
            // built and registered.
            OpenWire.Proxy.SinkPin OldPin = __m_VCL_InputPin;
            
            Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>(ref __m_VCL_InputPin);

            // The replacement pin is built with the assigned pin passed as its third argument and
            // registered under the same name.
            __m_VCL_InputPin = new OpenWire.Proxy.SinkPin(this, "InputPin", value);
            OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPin );

            OldPin.Dispose();
        }
    }

    [Category("OpenWire")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(true)]
    [Description("The logging Progress Pin of the logger.")]
    public virtual OpenWire.Proxy.SourcePin ProgressPin
    {
        get
        {
            return __m_VCL_ProgressPin;
        }
        
        set
        {
            // Mirrors the `InputPin` setter, reading the old pin through the property getter
            // rather than the field.
            OpenWire.Proxy.SourcePin OldPin = ProgressPin;
            
            Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>(ref __m_VCL_ProgressPin);

            __m_VCL_ProgressPin = new OpenWire.Proxy.SourcePin(this, "ProgressPin", value);
            OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_ProgressPin );

            OldPin.Dispose();
        }
    }

    [DefaultValue("")]
    [Description("Name of the file to be Recorded.")]
    [Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(UITypeEditor))]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public virtual string FileName
    {
        get
        {
            return __VCL_Getter_FileName("");
        }
        
        set
        {
            // With no handle yet, storage is created on first write; whenever storage exists, even
            // with a handle, the value stays buffered and never reaches the native side here.
            // Example: set `FileName` before the handle opens, and it is stored; later
            // `VCL_PopulateFromStorage` nulls the storage and reassigns it, so this setter then
            // takes the native call below.
            if( ( Get_Own_Handle() == IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ) )
                __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

            if( __VCL_TMP_Storage__ != null )
            {
                __VCL_TMP_Storage__.FileName.Set(value);
                return;
            }          
            
            LocalImports.Logger.SLLogger_o_TSLLogger_o_SetProperty_o_FileName( Get_Own_Handle(), value );
        }
    }

    /// <summary>
    /// Lookup order: an assigned storage slot, then the native value if a handle exists, then the
    /// caller's default. Example: storage exists with `FileName` unassigned and the handle is zero,
    /// so the result is "".
    /// </summary>
    protected string __VCL_Getter_FileName(string _default_value_)
    {
        if( ( __VCL_TMP_Storage__ != null ) && __VCL_TMP_Storage__.FileName.IsAssigned() )
            return __VCL_TMP_Storage__.FileName.Get();

	    if( Get_Own_Handle() != IntPtr.Zero )
	    {
		    // The native getter's result is converted to a managed string by the `Vcl.Imports`
		    // helper.
		    return Vcl.Imports.VCL_GetStringFromInstance_Release( LocalImports.Logger.SLLogger_o_TSLLogger_o_GetProperty_o_FileName( Get_Own_Handle() ) );
	    }

	    return _default_value_;
    }

    [Description("Enables or disables the Logger.")]
    [DefaultValue(true)]
    [Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(UITypeEditor))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(true)]
    public virtual bool Enabled
    {
        get
        {
            // The fallback of true matches the `DefaultValue` attribute, so an unbuffered,
            // unopened component reports itself enabled.
            return __VCL_Getter_Enabled(true);
        }
        
        set
        {
            if( ( Get_Own_Handle() == IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ) )
                __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

            if( __VCL_TMP_Storage__ != null )
            {
                __VCL_TMP_Storage__.Enabled.Set(value);
                return;
            }          
            
            LocalImports.Logger.SLLogger_o_TSLLogger_o_SetProperty_o_Enabled( Get_Own_Handle(), value );
        }
    }

    protected bool __VCL_Getter_Enabled(bool _default_value_)
    {
        if( ( __VCL_TMP_Storage__ != null ) && __VCL_TMP_Storage__.Enabled.IsAssigned() )
            return __VCL_TMP_Storage__.Enabled.Get();

	    if( Get_Own_Handle() != IntPtr.Zero )
	    {
		    return LocalImports.Logger.SLLogger_o_TSLLogger_o_GetProperty_o_Enabled( Get_Own_Handle() );
	    }

	    return _default_value_;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Description("The maximum number of samples to be recorded.")]
    [DefaultValue(0)]
    [Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(UITypeEditor))]
    [Browsable(true)]
    public virtual long Ceiling
    {
        get
        {
            // The fallback of 0 matches the `DefaultValue` attribute; the value is a long passed
            // unchanged to and from the native side.
            return __VCL_Getter_Ceiling(0);
        }
        
        set
        {
            if( ( Get_Own_Handle() == IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ) )
                __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

            if( __VCL_TMP_Storage__ != null )
            {
                __VCL_TMP_Storage__.Ceiling.Set(value);
                return;
            }          
            
            LocalImports.Logger.SLLogger_o_TSLLogger_o_SetProperty_o_Ceiling( Get_Own_Handle(), value );
        }
    }

    protected long __VCL_Getter_Ceiling(long _default_value_)
    {
        if( ( __VCL_TMP_Storage__ != null ) && __VCL_TMP_Storage__.Ceiling.IsAssigned() )
            return __VCL_TMP_Storage__.Ceiling.Get();

	    if( Get_Own_Handle() != IntPtr.Zero )
	    {
		    return LocalImports.Logger.SLLogger_o_TSLLogger_o_GetProperty_o_Ceiling( Get_Own_Handle() );
	    }

	    return _default_value_;
    }

    [Browsable(true)]
    [Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(UITypeEditor))]
    [DefaultValue(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Description("Specifies if the buffer size information will be saved in the file before each buffer")]
    public virtual bool SaveBufferSizes
    {
        get
        {
            // The fallback of false matches the `DefaultValue` attribute on this property.
            return __VCL_Getter_SaveBufferSizes(false);
        }
        
        set
        {
            if( ( Get_Own_Handle() == IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ) )
                __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

            if( __VCL_TMP_Storage__ != null )
            {
                __VCL_TMP_Storage__.SaveBufferSizes.Set(value);
                return;
            }          
            
            LocalImports.Logger.SLLogger_o_TSLLogger_o_SetProperty_o_SaveBufferSizes( Get_Own_Handle(), value );
        }
    }

    protected bool __VCL_Getter_SaveBufferSizes(bool _default_value_)
    {
        if( ( __VCL_TMP_Storage__ != null ) && __VCL_TMP_Storage__.SaveBufferSizes.IsAssigned() )
            return __VCL_TMP_Storage__.SaveBufferSizes.Get();

	    if( Get_Own_Handle() != IntPtr.Zero )
	    {
		    return LocalImports.Logger.SLLogger_o_TSLLogger_o_GetProperty_o_SaveBufferSizes( Get_Own_Handle() );
	    }

	    return _default_value_;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [Description("Count of logged samples.")]
    public virtual long Logged
    {
        get
        {
		    // Read-only and never buffered: it is always queried from the native instance, and it
		    // is hidden from the designer and from serialization.
		    return LocalImports.Logger.SLLogger_o_TSLLogger_o_GetProperty_o_Logged( Get_Own_Handle() );
	    }
    }

    #endregion Properties
    #region Methods
    public void Log( GenericBuffer AInBuffer )
    {
        // The buffer is passed as its native proxy; a null `AInBuffer` throws
        // `NullReferenceException` at the `GetDelphiProxy` call.
        LocalImports.Logger.SLLogger_o_TSLLogger_o_Method_o_Log_o_ISLGenericBuffer( Get_Own_Handle(), AInBuffer.GetDelphiProxy() );
    }

    #endregion Methods

    #region VCL

    /// <summary>
    /// Reports whether property writes are currently being buffered instead of sent to the native
    /// instance.
    /// </summary>
    public override bool Get_Has_Storage()
    {
        return ( __VCL_TMP_Storage__ != null );
    }

    /// <summary>
    /// Snapshots settings only if no storage exists yet; an existing storage is left untouched.
    /// With a handle, the four getters read native values, since the field is still null at that
    /// point, and copy them into the new storage. Without a handle the storage is installed empty,
    /// so later getters fall back to defaults.
    /// </summary>
    public override void VCL_PopulateStorage( bool InvalidateHandle )
    {
        if( __VCL_TMP_Storage__ == null )
        {
            __T_VCL_TMP_STORAGE__ TmpStorage = new __T_VCL_TMP_STORAGE__();
            if( Get_Own_Handle() != IntPtr.Zero )
            {
                TmpStorage.FileName.Set(FileName);
                TmpStorage.Enabled.Set(Enabled);
                TmpStorage.Ceiling.Set(Ceiling);
                TmpStorage.SaveBufferSizes.Set(SaveBufferSizes);
            }

            __VCL_TMP_Storage__ = TmpStorage;
        }

        base.VCL_PopulateStorage(InvalidateHandle);
    }

    /// <summary>
    /// Does nothing locally without a handle, so buffered values survive until one exists.
    /// </summary>
    public override void VCL_PopulateFromStorage()
    {
        IntPtr Handle = Get_Own_Handle();
        if( Handle != IntPtr.Zero )
        {
            if( __VCL_TMP_Storage__ != null )
            {
                __T_VCL_TMP_STORAGE__ TmpStorage = __VCL_TMP_Storage__;
                // Storage is detached before reassigning so each setter below sees null storage
                // and a live handle and therefore writes natively; only assigned slots are
                // written.
                __VCL_TMP_Storage__ = null;
                if( TmpStorage.FileName.IsAssigned() )
                    FileName = TmpStorage.FileName.Get();
                if( TmpStorage.Enabled.IsAssigned() )
                    Enabled = TmpStorage.Enabled.Get();
                if( TmpStorage.Ceiling.IsAssigned() )
                    Ceiling = TmpStorage.Ceiling.Get();
                if( TmpStorage.SaveBufferSizes.IsAssigned() )
                    SaveBufferSizes = TmpStorage.SaveBufferSizes.Get();
            }

            // Runs whenever a handle exists, even with no storage, so each dispatcher re-syncs its
            // current delegate chain with this handle.
            __m_VCL_OnProgress.Dispatch.CheckReff(Handle, __m_VCL_OnProgress.Value);
            __m_VCL_OnFileClose.Dispatch.CheckReff(Handle, __m_VCL_OnFileClose.Value);
            __m_VCL_OnError.Dispatch.CheckReff(Handle, __m_VCL_OnError.Value);
        }

        base.VCL_PopulateFromStorage();
    }

    public override void _VCL_RegisterPins()
    {
        // `_VCL_UnRegisterPins` mirrors this with `OWPinDeleted` on the same two pins before its
        // base call.
        OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPin );
        OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_ProgressPin );
        base._VCL_RegisterPins();
    }

    public override void _VCL_UnRegisterPins()
    {
        OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_InputPin );
        OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_ProgressPin );
        base._VCL_UnRegisterPins();
    }

    public override void VCL_DestroyIntStorage()
    {
        // Drops any buffered settings without applying them to the native instance.
        __VCL_TMP_Storage__ = null;
        base.VCL_DestroyIntStorage();
    }

    public override void MakeVCLInstance( bool FromAddRange )
    {
        // Acts only outside a constructor update (`m_InUpdate` zero): it reinitializes, and unless
        // called from AddRange, it also discards buffered settings.
        if (m_InUpdate == 0)
        {
            _VCL_InitializeDefaults(false, false);

            if( ! FromAddRange )
                VCL_DestroyIntStorage();
        }
    }

    /// <summary>
    /// The only public constructor that passes true as the base class's third argument.
    /// </summary>
    public Logger() : base(null, null, true)
    {
        _VCL_InitializeDefaults(false, false);
    }

    public Logger(System.ComponentModel.IComponent root) : base(null, root, false)
    {
        // Raising `m_InUpdate` during initialization makes the third `OpenVcl` argument false
        // unless `m_FromDesignMode` is set.
        ++m_InUpdate;
        _VCL_InitializeDefaults(root != null, false);
        --m_InUpdate;
    }

    public Logger(System.ComponentModel.IContainer container) : base(container, null, false)
    {
        ++m_InUpdate;
        _VCL_InitializeDefaults(container != null, false);
        --m_InUpdate;
    }

    public Logger(bool FormInitSection) : base(null, null, false)
    {
        _VCL_InitializeDefaults(FormInitSection, false);
    }

    public Logger(System.ComponentModel.IComponent root, bool FormInitSection) : base(null, root, false)
    {
        // Raises `m_InLayerUpdate` instead of `m_InUpdate`, so the `OpenVcl` flag is not affected
        // by this counter.
        ++m_InLayerUpdate;
        _VCL_InitializeDefaults(root != null, false);
        --m_InLayerUpdate;
    }

    /// <summary>
    /// Performs no initialization of its own; a derived class using it must arrange for
    /// `_VCL_InitializeDefaults` to run.
    /// </summary>
    protected Logger(System.ComponentModel.IContainer container, System.ComponentModel.IComponent root, bool from_default) : base(container, root, from_default)
    {
    }

    static IntPtr _LoadVCLLibrary_()
    {
        // Returns the package handle; `_VCL_InitializeDefaults` calls this but does not use the
        // result.
        return Package.Get_Package();
    }

    /// <summary>
    /// Order matters: open the native instance (skipped when `Opened`), run base initialization
    /// with `Opened` true so the base does not reopen it, create the three dispatchers, then
    /// recreate both pins.
    /// </summary>
    protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
    {
        if( ! Opened )
        {
            _LoadVCLLibrary_();
            // The third argument is true in design mode or when no constructor update is in
            // progress. Example: `Logger(container)` has `m_InUpdate` at 1 here, so it is false
            // unless `m_FromDesignMode` is set.
            OpenVcl("TSLLogger", FormInitSection, ( m_FromDesignMode || ( m_InUpdate == 0 ) ), false );
        }
        
        base._VCL_InitializeDefaults(FormInitSection, true);

        __m_VCL_OnProgress.Dispatch = new LocalImports.Logger.@__t_VCL_OnProgress(this);
        __m_VCL_OnFileClose.Dispatch = new LocalImports.Logger.@__t_VCL_OnFileClose(this);
        __m_VCL_OnError.Dispatch = new LocalImports.Logger.@__t_VCL_OnError(this);

        // Pins are rebuilt on every call, so any existing pin is disposed first to avoid keeping a
        // stale registration.
        Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>(ref __m_VCL_InputPin);
        __m_VCL_InputPin = new OpenWire.Proxy.SinkPin(this, "InputPin");
        OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_InputPin );        

        Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>(ref __m_VCL_ProgressPin);
        __m_VCL_ProgressPin = new OpenWire.Proxy.SourcePin(this, "ProgressPin");
        OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_ProgressPin );        
    }

    /// <summary>
    /// Each dispatcher is cleared for the current handle, disposed and nulled; the null checks make
    /// repeat calls skip dispatchers already released.
    /// </summary>
    private void VCL_Int_ReleaseDelegates()
    {
        IntPtr Handle = Get_Own_Handle();
        if(__m_VCL_OnProgress.Dispatch != null) 
        {
            __m_VCL_OnProgress.Dispatch.ClearReff(Handle);
            __m_VCL_OnProgress.Dispatch.Dispose();
            __m_VCL_OnProgress.Dispatch = null;
        }
        if(__m_VCL_OnFileClose.Dispatch != null) 
        {
            __m_VCL_OnFileClose.Dispatch.ClearReff(Handle);
            __m_VCL_OnFileClose.Dispatch.Dispose();
            __m_VCL_OnFileClose.Dispatch = null;
        }
        if(__m_VCL_OnError.Dispatch != null) 
        {
            __m_VCL_OnError.Dispatch.ClearReff(Handle);
            __m_VCL_OnError.Dispatch.Dispose();
            __m_VCL_OnError.Dispatch = null;
        }
    }

    protected override void VCL_ReleaseDelegates()
    {
        // Local dispatchers are released before the base class releases its own.
        VCL_Int_ReleaseDelegates();
        base.VCL_ReleaseDelegates();
    }

    ~Logger()
    {
        // The finalizer path passes false, so `__INT_Disposed` skips dispatcher release but still
        // disposes both pins.
        Dispose(false);
    }

    protected override void __INT_Disposed( bool disposing )
    {
        if ( disposing ) 
        {
            VCL_Int_ReleaseDelegates();
        }

        // Pins are first reported to OpenWire as disposed, then disposed through the fields, and
        // only then is the base disposal run.
        OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_InputPin );
        OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_ProgressPin );

        Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SinkPin>(ref __m_VCL_InputPin);
        Vcl.VclProperty.DisposeElement<OpenWire.Proxy.SourcePin>(ref __m_VCL_ProgressPin);

        base.__INT_Disposed(disposing);
    }
    #endregion VCL

    #endregion Vcl Interface
}
}
// ------------------------------------------------------------------------------
