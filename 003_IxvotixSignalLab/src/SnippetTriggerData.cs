/*
 * Exposes read-only trigger data from a native object and turns a native trigger callback into a
 * managed TriggerEvent. When native code calls StaticDispatch, the instance pointer is resolved
 * back to the handler object through its GCHandle. The data pointer is then wrapped in a new
 * SnippetTriggerData, and the registered callback receives the owner and a TriggerEventArgs that
 * carries it. Every SnippetTriggerData property reads its value from the native object through the
 * handle at the moment it is read.
 */
#pragma warning disable 1591

using System;

namespace Ixvotix
{
namespace SignalLab
{
		/// <summary>
		/// Holds a reference to the wrapper it was given; its property values are still read from
		/// the native object on each access.
		/// </summary>
		public class TriggerEventArgs : EventArgs 
	{
		private SnippetTriggerData _m_ATriggerData;
		public SnippetTriggerData TriggerData
		{
			get { return _m_ATriggerData; }
		}

		public TriggerEventArgs( SnippetTriggerData _a_ATriggerData ) 
			: base()
		{
			 _m_ATriggerData = _a_ATriggerData;
		}
	}
	public abstract class _TSLTriggerEvent_EventHandler_ : Vcl._VCLBasicEventHandler_<TriggerEvent>
	{
		/// <summary>
		/// Signature of the native callback: handler instance, component instance and two pointers,
		/// of which only the last carries trigger data.
		/// </summary>
		protected delegate void CallbackDelegateType(IntPtr __Handler__Instance__, IntPtr __Instance__, IntPtr P1, IntPtr P2 );
		/// <summary>
		/// Keeping the delegate in a field prevents it from being garbage collected while native
		/// code holds it; null means no callback is registered yet.
		/// </summary>
		CallbackDelegateType m_Delegate = null;
		
		/// <summary>
		/// P1 is ignored, and the owner is passed as the sender.
		/// </summary>
		void Dispatch( object P1, SnippetTriggerData P2 )
		{
			mCallBack( mOwner, new TriggerEventArgs( P2 ) );
		}
		
		/// <summary>
		/// Each callback creates a new SnippetTriggerData around P2, so handlers should not expect
		/// the same object across calls.
		/// </summary>
		static void StaticDispatch(IntPtr __Handler__Instance__, IntPtr __Instance__, IntPtr P1, IntPtr P2 )
		{
			((_TSLTriggerEvent_EventHandler_)System.Runtime.InteropServices.GCHandle.FromIntPtr(__Instance__).Target).Dispatch( P1, new SnippetTriggerData( P2 ) );
		}

		protected abstract void RegisterDelegate( IntPtr aVCLHandle, CallbackDelegateType aDelegate, IntPtr aInstance );
				
		public _TSLTriggerEvent_EventHandler_( object aOwner ) : base( aOwner ) {}

		/// <summary>
		/// Resetting to null lets AddReffInt register the callback again later.
		/// </summary>
		protected override void IntClearDelegate() { m_Delegate = null; }
		
		/// <summary>
		/// Registers at most once per delegate and only with a non-zero handle; a zero handle
		/// leaves m_Delegate null, so a later call with a real handle can still register. The
		/// GCHandle passed as the instance is what StaticDispatch converts back to this object.
		/// </summary>
		protected override void AddReffInt( IntPtr aHandle )
		{
			if( m_Delegate == null && (aHandle != IntPtr.Zero) )
			{
				m_Delegate = StaticDispatch;
				IntPtr Instance = (IntPtr)GCHandle;
				RegisterDelegate( aHandle, m_Delegate, Instance );
			}
		}
	}


    /// <summary>
    /// Wraps a native trigger data object by handle; all of its properties are read-only.
    /// </summary>
    [System.Reflection.ObfuscationAttribute(Exclude=true)]
	[System.ComponentModel.Description("Trigger data class.")]
	[System.ComponentModel.ToolboxItem(false)]
	public class SnippetTriggerData : Vcl.VclProperty
	{
		#region Properties

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Description("Returns the trigger edge.")]
		public virtual TriggerEdge Edge
		{
			get { return Ixvotix.SignalLab.LocalImports.SnippetTriggerData.SLSnippetTrigger_o_TSLSnippetTriggerData_o_GetProperty_o_Edge( Get_Own_Handle() ); }
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Description("Returns the trigger level.")]
		public virtual double Level
		{
			get { return Ixvotix.SignalLab.LocalImports.SnippetTriggerData.SLSnippetTrigger_o_TSLSnippetTriggerData_o_GetProperty_o_Level( Get_Own_Handle() ); }
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Description("Returns the number of samples in the buffer.")]
		public virtual int SampleInBuffer
		{
			get { return Ixvotix.SignalLab.LocalImports.SnippetTriggerData.SLSnippetTrigger_o_TSLSnippetTriggerData_o_GetProperty_o_SampleInBuffer( Get_Own_Handle() ); }
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Description("Returns the samples before the trigger position.")]
		public virtual int SamplesBefore
		{
			get { return Ixvotix.SignalLab.LocalImports.SnippetTriggerData.SLSnippetTrigger_o_TSLSnippetTriggerData_o_GetProperty_o_SamplesBefore( Get_Own_Handle() ); }
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Description("Returns the trigger position.")]
		public virtual long TriggerPosition
		{
			get { return Ixvotix.SignalLab.LocalImports.SnippetTriggerData.SLSnippetTrigger_o_TSLSnippetTriggerData_o_GetProperty_o_TriggerPosition( Get_Own_Handle() ); }
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Description("Returns if the trigger was triggered externally.")]
		public virtual bool WasTriggeredExternally
		{
			get { return Ixvotix.SignalLab.LocalImports.SnippetTriggerData.SLSnippetTrigger_o_TSLSnippetTriggerData_o_GetProperty_o_WasTriggeredExternally( Get_Own_Handle() ); }
		}

        #endregion Properties
		
		#region Constructor

		/// <summary>
		/// Maps the native class name to this managed type in TGlobalMap.
		/// </summary>
		static SnippetTriggerData()
		{
			Vcl.TGlobalMap.RegisterVclName( "TSLSnippetTriggerData", "Ixvotix.SignalLab.SnippetTriggerData" );
		}

		/// <summary>
		/// Calling this empty method makes the runtime run the static constructor.
		/// </summary>
		public static void ____ForceInit____()
		{
		}
		
		public SnippetTriggerData() : base()
		{
		}
		
		public SnippetTriggerData( Vcl.IVclContainer container ) : base(container)
		{
		}
		
		public SnippetTriggerData( Vcl.IVclContainer container, String property_name ) : base( container, property_name )
		{
		}
		
		public SnippetTriggerData( Vcl.IVclContainer container, String property_name, SnippetTriggerData other ) : base( container, property_name, other )
		{
		}
		
		public SnippetTriggerData( Vcl.IVclContainer container, IntPtr handle ) : base( container, handle )
		{
		}
		
		public SnippetTriggerData( Vcl.IVclContainer container, IntPtr handle, SnippetTriggerData other ) : base( container, handle, (Vcl.VclProperty)other )
		{
		}
		
		/// <summary>
		/// This overload is the one StaticDispatch uses to wrap the pointer received from the
		/// native callback.
		/// </summary>
		public SnippetTriggerData( IntPtr handle ) : base( handle )
		{
		}

        #endregion Constructor
	}
}
}
namespace Ixvotix.SignalLab.LocalImports
{
	/// <summary>
	/// Return values are marshalled directly as TriggerEdge, double, int, long and bool; bool uses
	/// the default P/Invoke marshalling of a 4-byte Win32 BOOL.
	/// </summary>
	internal class SnippetTriggerData
	{
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		static extern public Ixvotix.SignalLab.TriggerEdge SLSnippetTrigger_o_TSLSnippetTriggerData_o_GetProperty_o_Edge(IntPtr _Instance);
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		static extern public double SLSnippetTrigger_o_TSLSnippetTriggerData_o_GetProperty_o_Level(IntPtr _Instance);
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		static extern public int SLSnippetTrigger_o_TSLSnippetTriggerData_o_GetProperty_o_SampleInBuffer(IntPtr _Instance);
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		static extern public int SLSnippetTrigger_o_TSLSnippetTriggerData_o_GetProperty_o_SamplesBefore(IntPtr _Instance);
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		static extern public long SLSnippetTrigger_o_TSLSnippetTriggerData_o_GetProperty_o_TriggerPosition(IntPtr _Instance);
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", SetLastError = true)]
		static extern public bool SLSnippetTrigger_o_TSLSnippetTriggerData_o_GetProperty_o_WasTriggeredExternally(IntPtr _Instance);
	}
}
#pragma warning restore 1591
