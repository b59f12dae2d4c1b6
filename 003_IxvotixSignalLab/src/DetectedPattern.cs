/*
 * Wraps a native detected-pattern list and its items for .NET, and routes native pattern-detected
 * callbacks to managed handlers. When a handler is first attached with a non-zero native handle,
 * the event-handler base registers a static callback and the handler's GCHandle-derived instance
 * pointer with native code. On each callback that pointer is turned back into the handler, the
 * pointer argument is wrapped as a DetectedPattern, and the owner's delegate is raised with
 * PatternDetectedEventArgs. DetectedPatternItem reads Max, Min and Sample straight from native
 * getters, and both wrapper types map their native class names in static constructors.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Vcl;
using Ixvotix.SignalLab.LocalImports;

namespace Ixvotix.SignalLab
{
	/// <summary>
	/// Carries the DetectedPattern that StaticDispatch builds from the native pointer to managed
	/// subscribers.
	/// </summary>
	public class PatternDetectedEventArgs : EventArgs
	{
		DetectedPattern _m_APattern;
		public DetectedPattern Pattern { get { return _m_APattern; } }

		public PatternDetectedEventArgs(  DetectedPattern _a_APattern)
		{
			_m_APattern = _a_APattern;
		}
	}
	public abstract class _TSLPatternDetectedEvent_EventHandler_ : _VCLBasicEventHandler_<PatternDetectedEvent>
	{
		/// <summary>
		/// Kept in a field so the delegate handed to native code stays reachable while it is
		/// registered. Being non-null also marks that registration happened, so AddReffInt
		/// registers at most once until IntClearDelegate resets it.
		/// </summary>
		CallbackDelegateType m_Delegate = null;
		protected delegate void CallbackDelegateType( IntPtr __Handler__Instance__, IntPtr __Instance__, IntPtr P1, IntPtr P2);
		public _TSLPatternDetectedEvent_EventHandler_(Object aOwner) : base(aOwner) {}
		/// <summary>
		/// Each concrete event class implements this by passing the callback and the instance
		/// pointer to its own native setter.
		/// </summary>
		protected abstract void RegisterDelegate(IntPtr aVCLHandle, CallbackDelegateType aDelegate, IntPtr aInstance);

		/// <summary>
		/// The first argument is not forwarded; subscribers always receive mOwner as sender, with
		/// the pattern wrapped in event args.
		/// </summary>
		void Dispatch( Object P1, DetectedPattern P2)
		{
			mCallBack( mOwner, new PatternDetectedEventArgs( P2 ));
		}

		/// <summary>
		/// Static, so one entry point serves every handler instance. The instance pointer is the
		/// value registered in AddReffInt, and GCHandle.FromIntPtr turns it back into the handler
		/// object. A new DetectedPattern wrapper is created on every call.
		/// </summary>
		static void StaticDispatch( IntPtr __Handler__Instance__, IntPtr __Instance__, IntPtr P1, IntPtr P2)
		{
			_TSLPatternDetectedEvent_EventHandler_ Inst = (_TSLPatternDetectedEvent_EventHandler_)System.Runtime.InteropServices.GCHandle.FromIntPtr( __Instance__ ).Target;
			Inst.Dispatch(P1, new DetectedPattern( P2 ));
		}

		/// <summary>
		/// Dropping the reference lets the next AddReffInt with a valid handle register a fresh
		/// callback.
		/// </summary>
		protected override void IntClearDelegate()
		{
			m_Delegate = null;
		}

		/// <summary>
		/// Registration is skipped when a delegate already exists or when the handle is zero. A
		/// component with no native instance yet therefore gets registered only on a later call
		/// that has a real handle.
		/// </summary>
		protected override void AddReffInt( IntPtr aHandle)
		{
			if( ( m_Delegate == null ) && ( aHandle != IntPtr.Zero ))
			{
				m_Delegate = new CallbackDelegateType( StaticDispatch );
				IntPtr AInstance = (IntPtr)GCHandle;
				RegisterDelegate( aHandle, m_Delegate, AInstance );
			}
		}
	}

	[Description("Detected pattern item class.")]
	[ToolboxItem(false)]
	public class DetectedPatternItem : VclProperty
	{
		/// <summary>
		/// Maps the native class name to this wrapper type. The empty ____ForceInit____ exists so
		/// that calling it forces this static constructor to run.
		/// </summary>
		static DetectedPatternItem()
		{
			TGlobalMap.RegisterVclName( "TSLDetectedPatternItem", "Ixvotix.SignalLab.DetectedPatternItem");
		}
		public static void ____ForceInit____() {}

		/// <summary>
		/// Each getter reads live from native code through the item's handle. Nothing is cached or
		/// settable here, and the properties are hidden from the designer and from serialization.
		/// </summary>
		[Description("Returns the maximal value of the pattern item.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual double Max { get { return LocalImports.DetectedPatternItem.SLPatternDetector_o_TSLDetectedPatternItem_o_GetProperty_o_Max( Get_Own_Handle() ); } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Description("Returns the minimal value of the pattern item.")]
		public virtual double Min { get { return LocalImports.DetectedPatternItem.SLPatternDetector_o_TSLDetectedPatternItem_o_GetProperty_o_Min( Get_Own_Handle() ); } }

		[Browsable(false)]
		[Description("Returns the sample position of the pattern item.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual double Sample { get { return LocalImports.DetectedPatternItem.SLPatternDetector_o_TSLDetectedPatternItem_o_GetProperty_o_Sample( Get_Own_Handle() ); } }

		/// <summary>
		/// The constructors add no logic; they pass the container, property name, handle or copy
		/// source straight to VclProperty.
		/// </summary>
		public DetectedPatternItem() {}
		public DetectedPatternItem( IVclContainer container ) : base( container ) {}
		public DetectedPatternItem( IVclContainer container, String property_name ) : base( container, property_name ) {}
		public DetectedPatternItem( IVclContainer container, String property_name, DetectedPatternItem other ) : base( container, property_name, other) {}
		public DetectedPatternItem( IVclContainer container, IntPtr handle ) : base( container, handle ) {}
		public DetectedPatternItem( IVclContainer container, IntPtr handle, DetectedPatternItem other ) : base( container, handle, other) {}
		public DetectedPatternItem( IntPtr handle ) : base( handle ) {}
	}
}


namespace Ixvotix.SignalLab.LocalImports
{
	/// <summary>
	/// Native entry points for the read-only detected-item properties; each takes the item's native
	/// instance pointer and returns a double.
	/// </summary>
	internal class DetectedPatternItem
	{
		[DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern double SLPatternDetector_o_TSLDetectedPatternItem_o_GetProperty_o_Max( IntPtr _Instance);

		[DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern double SLPatternDetector_o_TSLDetectedPatternItem_o_GetProperty_o_Min( IntPtr _Instance);

		[DllImport("VSSignalLabPkg260.bpl", SetLastError=true)]
		public static extern double SLPatternDetector_o_TSLDetectedPatternItem_o_GetProperty_o_Sample( IntPtr _Instance);

	}
}


namespace Ixvotix.SignalLab
{
	/// <summary>
	/// List property over DetectedPatternItem whose contents live on the native side.
	/// StaticDispatch creates an instance from the callback pointer through the IntPtr constructor.
	/// </summary>
	[Description("Detected pattern class.")]
	[ToolboxItem(false)]
	public class DetectedPattern : VclGenericObjectListProperty< DetectedPatternItem >
	{
		static DetectedPattern()
		{
			TGlobalMap.RegisterVclName( "TSLDetectedPattern", "Ixvotix.SignalLab.DetectedPattern");
		}
		public static void ____ForceInit____() {}

		public DetectedPattern() {}
		public DetectedPattern( IVclContainer container ) : base( container ) {}
		public DetectedPattern( IVclContainer container, String property_name ) : base( container, property_name ) {}
		public DetectedPattern( IVclContainer container, String property_name, DetectedPattern other ) : base( container, property_name, other) {}
		public DetectedPattern( IVclContainer container, IntPtr handle ) : base( container, handle ) {}
		public DetectedPattern( IVclContainer container, IntPtr handle, DetectedPattern other ) : base( container, handle, other) {}
		public DetectedPattern( IntPtr handle ) : base( handle ) {}
	}
}
