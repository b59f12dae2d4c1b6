/*
 * Presents a native signal player as a .NET component: its file name, play mode, buffer-size flag
 * and sample position become properties, and it also exposes two OpenWire pins and progress and
 * error events. The native instance is reached through the handle from Get_Own_Handle. While that
 * handle is zero, property writes are held in a private temporary storage object, and
 * VCL_PopulateFromStorage later pushes any assigned values to the native side and re-checks the
 * event links. The constructors and MakeVCLInstance run _VCL_InitializeDefaults, which opens the
 * native instance by class name, builds the event dispatchers and recreates the pins. The nested
 * LocalImports.Player class holds the P/Invoke entry points that the property accessors and both
 * event dispatchers call.
 */
using System;

namespace Ixvotix.SignalLab
{
	[global::System.ComponentModel.TypeConverter(typeof(global::Vcl.VCLCopmonentConverter))]
	[global::System.ComponentModel.ToolboxItem(true)]
	[global::System.Drawing.ToolboxBitmap(typeof(global::LPResFinder), "Ixvotix.SignalLab.Player.bmp")]
	[global::System.ComponentModel.Designer("Ixvotix.Design.SignalLab.LocalComponentDesigner, Ixvotix.SignalLab.Design")]
	[global::System.ComponentModel.Description("Plays signal from file.")]
	public class Player : global::Ixvotix.BasicLab.CommonBaseRealGen
	{
		/// <summary>
		/// Runs once, before the type is first used, and pairs the native class name with this
		/// type's full name in the global name map.
		/// </summary>
		static Player()
		{
			global::Vcl.TGlobalMap.RegisterVclName( "TSLPlayer", "Ixvotix.SignalLab.Player" );
		}

		/// <summary>
		/// Empty on purpose: calling any static method of the type makes the runtime run the static
		/// constructor above first.
		/// </summary>
		public static void ____ForceInit____()
		{
		}

		#region Temporary Storage
		/// <summary>
		/// Non-null while property values live on the managed side. It is created on demand by a
		/// setter when there is no handle, or by VCL_PopulateStorage. VCL_PopulateFromStorage and
		/// VCL_DestroyIntStorage set it back to null.
		/// </summary>
		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

		public override bool Get_Has_Storage()
		{
			return ( __VCL_TMP_Storage__ != null );
		}

		/// <summary>
		/// Acts only when no storage exists yet. With a live handle, the four stored properties are
		/// read from the native side before the new object is assigned, because once it is assigned
		/// the getters would read the storage instead. With a zero handle the storage is created
		/// empty. The base call runs in both cases, even when storage already existed.
		/// </summary>
		public override void VCL_PopulateStorage( bool InvalidateHandle )
		{
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ AStorage = new __T_VCL_TMP_STORAGE__();
				if( this.Get_Own_Handle() != global::System.IntPtr.Zero )
				{
					AStorage.FileName.Set( FileName );
					AStorage.Mode.Set( Mode );
					AStorage.SavedBufferSizes.Set( SavedBufferSizes );
					AStorage.CurrentSample.Set( CurrentSample );
				}

				__VCL_TMP_Storage__ = AStorage;
			}

			base.VCL_PopulateStorage( InvalidateHandle );
		}

		public override void VCL_PopulateFromStorage()
		{
			// With a zero handle nothing is applied, and the storage stays in place for a later
			// call.
			global::System.IntPtr AInstance = this.Get_Own_Handle();
			if( AInstance != global::System.IntPtr.Zero )
			{
				if( __VCL_TMP_Storage__ != null  )
				{
					// The field is cleared before the writes below, so each setter sees no storage
					// and, with the live handle, forwards to the native instance instead of
					// writing back into the storage.
					__T_VCL_TMP_STORAGE__ __VCL_Copy = __VCL_TMP_Storage__;
					__VCL_TMP_Storage__ = null;
					// Only slots that were actually set are applied; a property never written
					// keeps whatever the native instance already holds.
					if( __VCL_Copy.FileName.IsAssigned() )
						FileName = __VCL_Copy.FileName.Get();
					if( __VCL_Copy.Mode.IsAssigned() )
						Mode = __VCL_Copy.Mode.Get();
					if( __VCL_Copy.SavedBufferSizes.IsAssigned() )
						SavedBufferSizes = __VCL_Copy.SavedBufferSizes.Get();
					if( __VCL_Copy.CurrentSample.IsAssigned() )
						CurrentSample = __VCL_Copy.CurrentSample.Get();
				}

				// Runs whether or not storage existed. It hands each event's current delegate,
				// possibly null, to its dispatcher together with the live handle, which covers
				// handlers added while the handle was still zero.
				__m_VCL_OnProgress.Dispatch.CheckReff( AInstance, __m_VCL_OnProgress.Value );
				__m_VCL_OnError.Dispatch.CheckReff( AInstance, __m_VCL_OnError.Value );
			}
	
			base.VCL_PopulateFromStorage();
		}

		/// <summary>
		/// Throws away held values without applying them. MakeVCLInstance calls this unless it came
		/// from an add-range path.
		/// </summary>
		public override void VCL_DestroyIntStorage()
		{
			__VCL_TMP_Storage__ = null;
			base.VCL_DestroyIntStorage();
		}

		/// <summary>
		/// One slot per writable stored property. Each slot records whether it was assigned, so an
		/// explicit false, 0 or empty string is told apart from a value that was never set.
		/// </summary>
		class __T_VCL_TMP_STORAGE__
		{
			public global::Vcl.VclTmpStorage< string > FileName;
			public global::Vcl.VclTmpStorage< global::Ixvotix.SignalLab.PlayerMode > Mode;
			public global::Vcl.VclTmpStorage< bool > SavedBufferSizes;
			public global::Vcl.VclTmpStorage< long > CurrentSample;
		}
		#endregion Temporary Storage

		#region Properties
		/// <summary>
		/// Created in _VCL_InitializeDefaults and replaced by the setter. It is registered,
		/// unregistered and disposed together with the component's other pin.
		/// </summary>
		private global::OpenWire.Proxy.SourcePin		__m_VCL_OutputPin;
        [global::System.ComponentModel.Category("OpenWire")]
        [global::System.ComponentModel.DesignerSerializationVisibility( global::System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[global::System.ComponentModel.Browsable(true)]
		[global::System.ComponentModel.Description("The output pin of the player.")]
		public virtual global::OpenWire.Proxy.SourcePin OutputPin
		{
			get
			{
				return __m_VCL_OutputPin;
			}

			// The assigned value is not kept as-is. A new SourcePin owned by this component and
			// named "OutputPin" is built from it and registered, and the previous pin is disposed.
			set
            {
                global::OpenWire.Proxy.SourcePin OldValue = OutputPin;
				global::Vcl.VclProperty.DisposeElement( ref __m_VCL_OutputPin );
                __m_VCL_OutputPin = new global::OpenWire.Proxy.SourcePin( this,  "OutputPin", value );
                global::OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_OutputPin );
                OldValue.Dispose();
			}
		}

		/// <summary>
		/// Handled like the output pin, but holds a StatePin named "ProgressPin".
		/// </summary>
		private global::OpenWire.Proxy.StatePin		__m_VCL_ProgressPin;
        [global::System.ComponentModel.Category("OpenWire")]
        [global::System.ComponentModel.Browsable(true)]
		[global::System.ComponentModel.Description("The Play Progress Pin of the player.")]
		[global::System.ComponentModel.DesignerSerializationVisibility( global::System.ComponentModel.DesignerSerializationVisibility.Visible )]
		public virtual global::OpenWire.Proxy.StatePin ProgressPin
		{
			get
			{
				return __m_VCL_ProgressPin;
			}

			// Same replace-and-register pattern as OutputPin, using a StatePin.
			set
            {
                global::OpenWire.Proxy.StatePin OldValue = ProgressPin;
				global::Vcl.VclProperty.DisposeElement( ref __m_VCL_ProgressPin );
                __m_VCL_ProgressPin = new global::OpenWire.Proxy.StatePin( this,  "ProgressPin", value );
                global::OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_ProgressPin );
                OldValue.Dispose();
			}
		}

        [global::System.ComponentModel.Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(global::System.Drawing.Design.UITypeEditor))]
        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.ComponentModel.DesignerSerializationVisibility( global::System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[global::System.ComponentModel.Description("Name of the file to be Played.")]
        public virtual string FileName
        {
            get
            {
			   return __VCL_Getter_FileName( "" );
            }

            // Write routing shared by all four writable properties. With no handle, storage is
            // created on demand and the value is held there. While storage exists, writes go to it
            // even if a handle is live. Only when there is no storage does the native setter run.
            // Example: a name set before the handle exists sits in storage until
            // VCL_PopulateFromStorage applies it.
            set
            {
				if( ( Get_Own_Handle() == global::System.IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ) )
        			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			   	if( __VCL_TMP_Storage__ != null )
			   		__VCL_TMP_Storage__.FileName.Set( value );

			   	else
	                LocalImports.Player.SLPlayer_o_TSLPlayer_o_SetProperty_o_FileName(Get_Own_Handle(), value );
            }
        }
		/// <summary>
		/// Reads in priority order: an assigned storage slot, then the native instance, then the
		/// caller's default. The native getter returns a pointer, which the import helper turns
		/// into a managed string.
		/// </summary>
		protected string __VCL_Getter_FileName( string _default_value_ )
		{
			if( ( __VCL_TMP_Storage__ != null ) && ( __VCL_TMP_Storage__.FileName.IsAssigned() ) )
				return __VCL_TMP_Storage__.FileName.Get();

		    if (Get_Own_Handle() != global::System.IntPtr.Zero)
                return global::Vcl.Imports.VCL_GetStringFromInstance_Release(LocalImports.Player.SLPlayer_o_TSLPlayer_o_GetProperty_o_FileName(Get_Own_Handle()));

			// Reached only with a zero handle and no assigned slot, for example when storage was
			// created by a write to another property.
			return _default_value_;
		}

        /// <summary>
        /// Hidden from designer serialization. Its value travels instead in the integer array built
        /// by GetEnumsData and read back by SetEnumsData.
        /// </summary>
        [global::System.ComponentModel.Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(global::System.Drawing.Design.UITypeEditor))]
        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DefaultValue(global::Ixvotix.SignalLab.PlayerMode.Stop)]
        [global::System.ComponentModel.DesignerSerializationVisibility( global::System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		[global::System.ComponentModel.Description("Specifies the player mode - pmStop, pmRepeat, pmZero.")]
        public virtual global::Ixvotix.SignalLab.PlayerMode Mode
        {
            get
            {
			   return __VCL_Getter_Mode( global::Ixvotix.SignalLab.PlayerMode.Stop );
            }

            set
            {
				if( ( Get_Own_Handle() == global::System.IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ) )
        			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			   	if( __VCL_TMP_Storage__ != null )
			   		__VCL_TMP_Storage__.Mode.Set( value );

			   	else
                    LocalImports.Player.SLPlayer_o_TSLPlayer_o_SetProperty_o_Mode(Get_Own_Handle(), value);
            }
        }
		/// <summary>
		/// Same lookup order as the FileName getter, with Stop as the fallback passed in by the
		/// property.
		/// </summary>
		protected global::Ixvotix.SignalLab.PlayerMode __VCL_Getter_Mode( global::Ixvotix.SignalLab.PlayerMode _default_value_ )
		{
			if( ( __VCL_TMP_Storage__ != null ) && ( __VCL_TMP_Storage__.Mode.IsAssigned() ) )
				return __VCL_TMP_Storage__.Mode.Get();

		    if (Get_Own_Handle() != global::System.IntPtr.Zero)
                return LocalImports.Player.SLPlayer_o_TSLPlayer_o_GetProperty_o_Mode(Get_Own_Handle());

			return _default_value_;
		}

        [global::System.ComponentModel.Editor("Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof(global::System.Drawing.Design.UITypeEditor))]
        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DefaultValue(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility( global::System.ComponentModel.DesignerSerializationVisibility.Visible )]
		[global::System.ComponentModel.Description("Specifies if the buffer size information is saved in the file before each buffer")]
        public virtual bool SavedBufferSizes
        {
            get
            {
			   return __VCL_Getter_SavedBufferSizes( false );
            }

            set
            {
				if( ( Get_Own_Handle() == global::System.IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ) )
        			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			   	if( __VCL_TMP_Storage__ != null )
			   		__VCL_TMP_Storage__.SavedBufferSizes.Set( value );

			   	else
                    LocalImports.Player.SLPlayer_o_TSLPlayer_o_SetProperty_o_SavedBufferSizes(Get_Own_Handle(), value);
            }
        }
		/// <summary>
		/// Same lookup order; the property passes false as the fallback.
		/// </summary>
		protected bool __VCL_Getter_SavedBufferSizes( bool _default_value_ )
		{
			if( ( __VCL_TMP_Storage__ != null ) && ( __VCL_TMP_Storage__.SavedBufferSizes.IsAssigned() ) )
				return __VCL_TMP_Storage__.SavedBufferSizes.Get();

		    if (Get_Own_Handle() != global::System.IntPtr.Zero)
                return LocalImports.Player.SLPlayer_o_TSLPlayer_o_GetProperty_o_SavedBufferSizes(Get_Own_Handle());

			return _default_value_;
		}

        /// <summary>
        /// Unlike the other getters, this has no storage or zero-handle fallback: the count is
        /// always asked of the native instance with the current handle.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility( global::System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		[global::System.ComponentModel.Description("Returns the total number of data samples in the file.")]
        public virtual long SamplesCount
        {
            get
            {
                return LocalImports.Player.SLPlayer_o_TSLPlayer_o_GetProperty_o_SamplesCount(Get_Own_Handle());
            }
        }

        /// <summary>
        /// Not browsable and not serialized, yet VCL_PopulateStorage still captures it, so the
        /// position survives a round trip through storage.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility( global::System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		[global::System.ComponentModel.Description("Current data sample being played.")]
        public virtual long CurrentSample
        {
            get
            {
			   return __VCL_Getter_CurrentSample( (long) 0 );
            }

            set
            {
				if( ( Get_Own_Handle() == global::System.IntPtr.Zero ) && ( __VCL_TMP_Storage__ == null ) )
        			__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

			   	if( __VCL_TMP_Storage__ != null )
			   		__VCL_TMP_Storage__.CurrentSample.Set( value );

			   	else
                    LocalImports.Player.SLPlayer_o_TSLPlayer_o_SetProperty_o_CurrentSample(Get_Own_Handle(), value);
            }
        }
		/// <summary>
		/// Same lookup order; the property passes 0 as the fallback.
		/// </summary>
		protected long __VCL_Getter_CurrentSample( long _default_value_ )
		{
			if( ( __VCL_TMP_Storage__ != null ) && ( __VCL_TMP_Storage__.CurrentSample.IsAssigned() ) )
				return __VCL_TMP_Storage__.CurrentSample.Get();

		    if (Get_Own_Handle() != global::System.IntPtr.Zero)
                return LocalImports.Player.SLPlayer_o_TSLPlayer_o_GetProperty_o_CurrentSample(Get_Own_Handle());

			return _default_value_;
		}

		/// <summary>
		/// Hidden from the property grid but serialized. The getter returns the base value, and the
		/// setter goes through the base class's binary-data helper.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DefaultValue((string)null)]
		[global::System.ComponentModel.DesignerSerializationVisibility( global::System.ComponentModel.DesignerSerializationVisibility.Visible )]

		public override global::Vcl.VclBinaryData InternalData
		{
			get
			{
				return base.InternalData;
			}

			set
			{
				base.__VCL_SetBinaryDataProperty( value );
			}
		}

		#endregion Properties

		#region Enums Data
		/// <summary>
		/// Puts this class's enum value first and the base class's values after it. Example: base
		/// returns [2, 0] and Mode is 1, giving [1, 2, 0]. If the base returns null, the result is
		/// [Mode] when Mode is nonzero and null when Mode is 0, so an all-default state stores
		/// nothing.
		/// </summary>
		public override int[] GetEnumsData()
		{
			int[] ABaseData = base.GetEnumsData();
			int ACount = 1;
			if( ABaseData != null )
				ACount += ABaseData.Length;

			int[] AResult = new int[ ACount ];
			bool AAllDefault = true;
			AResult[ 0 ] = (int)Mode;
			if( (int)Mode != 0 )
				AAllDefault = false;

			if( ABaseData == null )
			{
				if( AAllDefault )
					return null;
			}

			else
			{
				for( int i = 0; i < ABaseData.Length; ++i )
					AResult[ i + 1 ] = ABaseData[ i ];
			}

			return AResult;
		}

		/// <summary>
		/// Reads in the same order GetEnumsData writes: Mode comes from start_index, then the base
		/// reads from start_index + 1. Example: [1, 2, 0] with start 0 sets Mode to 1 and the base
		/// starts at 1. When start_index is past the end, neither Mode nor the base is touched.
		/// </summary>
		public override void SetEnumsData( int[] enums, int start_index )
		{
			if( start_index >= enums.Length )
				return;

			Mode = (global::Ixvotix.SignalLab.PlayerMode)enums[ start_index ];
			base.SetEnumsData( enums, start_index + 1 );
		}
		#endregion Enums Data

		#region Pins
		/// <summary>
		/// Registers this class's two pins before the base class registers its own; unregistration
		/// below follows the same order.
		/// </summary>
		public override void _VCL_RegisterPins()
		{
			global::OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_OutputPin );
			global::OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_ProgressPin );
			base._VCL_RegisterPins();
		}

		public override void _VCL_UnRegisterPins()
		{
			global::OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_OutputPin );
			global::OpenWire.Proxy.Pin.OWPinDeleted( __m_VCL_ProgressPin );
			base._VCL_UnRegisterPins();
		}
		#endregion Pins

		#region Events
		[global::System.ComponentModel.Description("Player progress notification event.")]
		public event global::Ixvotix.BasicLab.SignalProgressEvent Progress
		{
			// The new handler is first combined into the managed multicast delegate. The whole
			// combined delegate then goes to the dispatcher with the current handle, which can
			// still be zero before a native instance exists.
			add
			{
				__m_VCL_OnProgress.Value = (global::Ixvotix.BasicLab.SignalProgressEvent) global::System.Delegate.Combine( __m_VCL_OnProgress.Value, value );
				__m_VCL_OnProgress.Dispatch.AddReff( this.Get_Own_Handle(), __m_VCL_OnProgress.Value );
			}
			// Delegate.Remove returns null when the last handler goes, so RemoveReff may receive a
			// null delegate.
			remove
			{
				__m_VCL_OnProgress.Value = (global::Ixvotix.BasicLab.SignalProgressEvent) global::System.Delegate.Remove( __m_VCL_OnProgress.Value , value );
				__m_VCL_OnProgress.Dispatch.RemoveReff( this.Get_Own_Handle(), __m_VCL_OnProgress.Value );
			}
		}

		[global::System.ComponentModel.Description("Occurs on file error.")]
		public event global::Ixvotix.BasicLab.ErrorEvent Error
		{
			add
			{
				__m_VCL_OnError.Value = (global::Ixvotix.BasicLab.ErrorEvent) global::System.Delegate.Combine( __m_VCL_OnError.Value, value );
				__m_VCL_OnError.Dispatch.AddReff( this.Get_Own_Handle(), __m_VCL_OnError.Value );
			}
			remove
			{
				__m_VCL_OnError.Value = (global::Ixvotix.BasicLab.ErrorEvent) global::System.Delegate.Remove( __m_VCL_OnError.Value , value );
				__m_VCL_OnError.Dispatch.RemoveReff( this.Get_Own_Handle(), __m_VCL_OnError.Value );
			}
		}

		/// <summary>
		/// Each storage pairs the managed delegate (Value) with a dispatcher (Dispatch) that links
		/// it to the native callback. Dispatch is created in _VCL_InitializeDefaults and set to
		/// null in VCL_Int_ReleaseDelegates.
		/// </summary>
		global::Vcl.VclEventStorage< global::Ixvotix.BasicLab.SignalProgressEvent, global::Ixvotix.SignalLab.LocalImports.Player.__t_VCL_OnProgress> __m_VCL_OnProgress;
		global::Vcl.VclEventStorage< global::Ixvotix.BasicLab.ErrorEvent, global::Ixvotix.SignalLab.LocalImports.Player.__t_VCL_OnError> __m_VCL_OnError;
		#endregion Events

		#region Make Instance
		/// <summary>
		/// Does nothing while m_InUpdate is nonzero, as it is inside the root and container
		/// constructors. Otherwise it reruns initialization and, unless called from an add-range
		/// path, discards held storage values.
		/// </summary>
		public override void MakeVCLInstance( bool FromAddRange )
		{
			if( m_InUpdate == 0 )
			{
				_VCL_InitializeDefaults( false, false );
				if( ! FromAddRange )
					VCL_DestroyIntStorage();
			}
		}
		#endregion Make Instance

		#region Default Constructor
		/// <summary>
		/// Passes true as from_default to the base, then initializes with FormInitSection false and
		/// without raising any update counter.
		/// </summary>
		public Player() : 
				base( null, null, true )
		{
			_VCL_InitializeDefaults( false, false );
		}
		#endregion Default Constructor
		#region Root Constructor
		/// <summary>
		/// m_InUpdate is raised around initialization, so OpenVcl's third argument,
		/// m_FromDesignMode || m_InUpdate == 0, is false here unless m_FromDesignMode is set. A
		/// non-null root is passed as FormInitSection.
		/// </summary>
		public Player( global::System.ComponentModel.IComponent root ) : base( null, root, false )
		{
			++m_InUpdate;
			_VCL_InitializeDefaults( (root != null), false );
			--m_InUpdate;
		}
		#endregion Root Constructor
		#region Container Constructor
		/// <summary>
		/// Same counter bracket as the root constructor, with a non-null container passed as
		/// FormInitSection.
		/// </summary>
		public Player( System.ComponentModel.IContainer container ) : base( container, null, false )
		{
			++m_InUpdate;
			_VCL_InitializeDefaults( (container != null), false );
			--m_InUpdate;
    	}
		#endregion Container Constructor
		#region Constructor
		/// <summary>
		/// No counter is raised, so m_InUpdate stays as it is and OpenVcl's third argument follows
		/// it.
		/// </summary>
		public Player( bool FormInitSection ) : base( null, null, false )
		{
   			_VCL_InitializeDefaults( FormInitSection, false );
		}
		#endregion Constructor
		#region Root Constructor
		/// <summary>
		/// Raises m_InLayerUpdate rather than m_InUpdate and passes root != null as
		/// FormInitSection.
		/// </summary>
		public Player( global::System.ComponentModel.IComponent root, bool FormInitSection) : base( null, root, false  )
		{
			++m_InLayerUpdate;
			_VCL_InitializeDefaults( (root != null), false);
			--m_InLayerUpdate;
		}
		#endregion Root Constructor

        #region Descendant Constructor
        /// <summary>
        /// Only forwards to the base; it runs none of the initialization the public constructors
        /// perform.
        /// </summary>
        protected Player( System.ComponentModel.IContainer container, global::System.ComponentModel.IComponent root, bool from_default ) : 
				base( container, root, from_default )
        {
        }
        #endregion Descendant Constructor

		/// <summary>
		/// Called for its effect before OpenVcl; the returned handle is discarded by
		/// _VCL_InitializeDefaults.
		/// </summary>
		static System.IntPtr _LoadVCLLibrary_() {
			return Package.Get_Package();
		}
		/// <summary>
		/// The order is: package call, then OpenVcl with the native class name (skipped when Opened
		/// is true), then base initialization with Opened true, then new event dispatchers, then
		/// the pins. Because this can run again through MakeVCLInstance, each pin field is disposed
		/// before a fresh pin is built and registered, and the dispatchers are replaced.
		/// </summary>
		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
		{
			_LoadVCLLibrary_();
			if( ! Opened )
				base.OpenVcl( @"TSLPlayer", FormInitSection, m_FromDesignMode || ( m_InUpdate == 0 ), false );

			base._VCL_InitializeDefaults( FormInitSection, true );
			__m_VCL_OnProgress.Dispatch = new global::Ixvotix.SignalLab.LocalImports.Player.__t_VCL_OnProgress( this );
			__m_VCL_OnError.Dispatch = new global::Ixvotix.SignalLab.LocalImports.Player.__t_VCL_OnError( this );

				global::Vcl.VclProperty.DisposeElement( ref __m_VCL_OutputPin );
				__m_VCL_OutputPin = new global::OpenWire.Proxy.SourcePin( this, "OutputPin" );
				global::OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_OutputPin );

				global::Vcl.VclProperty.DisposeElement( ref __m_VCL_ProgressPin );
				__m_VCL_ProgressPin = new global::OpenWire.Proxy.StatePin( this, "ProgressPin" );
				global::OpenWire.Proxy.Pin.OWPinRegister( __m_VCL_ProgressPin );
		}

		#region Destructor
		/// <summary>
		/// For each event it clears the native link with the current handle, disposes the
		/// dispatcher and sets it to null. The null checks make a repeated call do nothing.
		/// </summary>
		private void VCL_Int_ReleaseDelegates()
		{
			IntPtr Temp = this.Get_Own_Handle();
			if( __m_VCL_OnProgress.Dispatch != null )
			{
				__m_VCL_OnProgress.Dispatch.ClearReff( Temp );
				__m_VCL_OnProgress.Dispatch.Dispose();
				__m_VCL_OnProgress.Dispatch = null;
			}

			if( __m_VCL_OnError.Dispatch != null )
			{
				__m_VCL_OnError.Dispatch.ClearReff( Temp );
				__m_VCL_OnError.Dispatch.Dispose();
				__m_VCL_OnError.Dispatch = null;
			}
		}

		/// <summary>
		/// Releases this class's event links before the base releases its own.
		/// </summary>
		protected override void VCL_ReleaseDelegates()
		{
			VCL_Int_ReleaseDelegates();
			base.VCL_ReleaseDelegates();			
		}	
		#region Finalizer
		/// <summary>
		/// The finalizer path passes false, so the disposal override below skips releasing the
		/// event dispatchers.
		/// </summary>
		~Player()
		{
			Dispose( false );
		}
		#endregion Finalizer

		/// <summary>
		/// Event dispatchers are released only on explicit disposal. The pins are handled on both
		/// paths: first through OWPinDispose, then DisposeElement on each field, and only then does
		/// the base clean up.
		/// </summary>
		protected override void __INT_Disposed( bool disposing )
		{
			if( disposing )
				VCL_Int_ReleaseDelegates();

			global::OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_OutputPin );
			global::OpenWire.Proxy.Pin.OWPinDispose( __m_VCL_ProgressPin );
			global::Vcl.VclProperty.DisposeElement( ref __m_VCL_OutputPin );
			global::Vcl.VclProperty.DisposeElement( ref __m_VCL_ProgressPin );
			base.__INT_Disposed( disposing );
		}
		#endregion Destructor
    }
}

namespace Ixvotix.SignalLab.LocalImports 
{
	/// <summary>
	/// Static table of native entry points, all using the Winapi calling convention with
	/// SetLastError. Each takes the instance handle as its first argument, and the names pair a get
	/// and a set per property.
	/// </summary>
	internal class Player
	{	
		#region Property Methods
		#region OutputPin
		[global::System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Winapi, SetLastError = true)]
		public static extern System.IntPtr SLPlayer_o_TSLPlayer_o_GetProperty_o_OutputPin(System.IntPtr _Instance);

		[global::System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Winapi, SetLastError = true)]
		public static extern void SLPlayer_o_TSLPlayer_o_SetProperty_o_OutputPin(System.IntPtr _Instance, System.IntPtr _Value);
		#endregion OutputPin
		#region ProgressPin
		[global::System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Winapi, SetLastError = true)]
		public static extern System.IntPtr SLPlayer_o_TSLPlayer_o_GetProperty_o_ProgressPin(System.IntPtr _Instance);

		[global::System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Winapi, SetLastError = true)]
		public static extern void SLPlayer_o_TSLPlayer_o_SetProperty_o_ProgressPin(System.IntPtr _Instance, System.IntPtr _Value);
		#endregion ProgressPin
		#region FileName
		[global::System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Winapi, SetLastError = true)]
		public static extern global::System.IntPtr SLPlayer_o_TSLPlayer_o_GetProperty_o_FileName(global::System.IntPtr _Instance);

		/// <summary>
		/// The file name is marshalled as a null-terminated UTF-16 string; the matching getter
		/// above returns a raw pointer instead.
		/// </summary>
		[global::System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Winapi, SetLastError = true)]
		public static extern void SLPlayer_o_TSLPlayer_o_SetProperty_o_FileName(global::System.IntPtr _Instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPWStr)]string _Value);
		#endregion FileName
		#region Mode
		[global::System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Winapi, SetLastError = true)]
		public static extern global::Ixvotix.SignalLab.PlayerMode SLPlayer_o_TSLPlayer_o_GetProperty_o_Mode(global::System.IntPtr _Instance);

		[global::System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Winapi, SetLastError = true)]
		public static extern void SLPlayer_o_TSLPlayer_o_SetProperty_o_Mode(global::System.IntPtr _Instance, global::Ixvotix.SignalLab.PlayerMode _Value);
		#endregion Mode
		#region SavedBufferSizes
		[global::System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Winapi, SetLastError = true)]
		public static extern bool SLPlayer_o_TSLPlayer_o_GetProperty_o_SavedBufferSizes(global::System.IntPtr _Instance);

		[global::System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Winapi, SetLastError = true)]
		public static extern void SLPlayer_o_TSLPlayer_o_SetProperty_o_SavedBufferSizes(global::System.IntPtr _Instance, bool _Value);
		#endregion SavedBufferSizes
		#region SamplesCount
		/// <summary>
		/// Only a getter exists for the sample count; the managed property is read-only to match.
		/// </summary>
		[global::System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Winapi, SetLastError = true)]
		public static extern long SLPlayer_o_TSLPlayer_o_GetProperty_o_SamplesCount(global::System.IntPtr _Instance);

		#endregion SamplesCount
		#region CurrentSample
		[global::System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Winapi, SetLastError = true)]
		public static extern long SLPlayer_o_TSLPlayer_o_GetProperty_o_CurrentSample(global::System.IntPtr _Instance);

		[global::System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Winapi, SetLastError = true)]
		public static extern void SLPlayer_o_TSLPlayer_o_SetProperty_o_CurrentSample(global::System.IntPtr _Instance, long _Value);
		#endregion CurrentSample
		#endregion Property Methods

		#region Events Support

		/// <summary>
		/// Dispatcher for Progress: the base handler's register and clear hooks are mapped onto the
		/// native set and clear calls for this event. The pointer returned by the set call is
		/// discarded.
		/// </summary>
		internal class __t_VCL_OnProgress : Ixvotix.BasicLab._TSLSignalProgressEvent_EventHandler_
		{
			[global::System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Winapi, SetLastError = true)]
			static extern IntPtr SLPlayer_o_TSLPlayer_o_SetProperty_o_OnProgress(IntPtr _Instance, global::Ixvotix.BasicLab._TSLSignalProgressEvent_EventHandler_.CallbackDelegateType CallbackFunc, IntPtr CallbackInstance);			

			[global::System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Winapi, SetLastError = true)]
			static extern void SLPlayer_o_TSLPlayer_o_ClearProperty_o_OnProgress(IntPtr _Instance);			
			
			public __t_VCL_OnProgress(object aOwner) : base( aOwner ) {}

			protected override void RegisterDelegate( IntPtr aVCLHandle, Ixvotix.BasicLab._TSLSignalProgressEvent_EventHandler_.CallbackDelegateType aDelegate, IntPtr aInstance )
			{ 
				SLPlayer_o_TSLPlayer_o_SetProperty_o_OnProgress( aVCLHandle, aDelegate, aInstance ); 
			}

			protected override void ClearDelegate( IntPtr aVCLHandle )
			{ 
				SLPlayer_o_TSLPlayer_o_ClearProperty_o_OnProgress( aVCLHandle ); 
			}
		}

		/// <summary>
		/// Same mapping as the Progress dispatcher, for the Error event.
		/// </summary>
		internal class __t_VCL_OnError : Ixvotix.BasicLab._TSLErrorEvent_EventHandler_
		{
			[global::System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Winapi, SetLastError = true)]
			static extern IntPtr SLPlayer_o_TSLPlayer_o_SetProperty_o_OnError(IntPtr _Instance, global::Ixvotix.BasicLab._TSLErrorEvent_EventHandler_.CallbackDelegateType CallbackFunc, IntPtr CallbackInstance);			

			[global::System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Winapi, SetLastError = true)]
			static extern void SLPlayer_o_TSLPlayer_o_ClearProperty_o_OnError(IntPtr _Instance);			
			
			public __t_VCL_OnError(object aOwner) : base( aOwner ) {}

			protected override void RegisterDelegate( IntPtr aVCLHandle, Ixvotix.BasicLab._TSLErrorEvent_EventHandler_.CallbackDelegateType aDelegate, IntPtr aInstance )
			{ 
				SLPlayer_o_TSLPlayer_o_SetProperty_o_OnError( aVCLHandle, aDelegate, aInstance ); 
			}

			protected override void ClearDelegate( IntPtr aVCLHandle )
			{ 
				SLPlayer_o_TSLPlayer_o_ClearProperty_o_OnError( aVCLHandle ); 
			}
		}
		#endregion Events Support

		/// <summary>
		/// All members are static or nested types, so an instance carries no state.
		/// </summary>
		public Player() {}
	}
}
