// Stand-in for the maker's Ixvotix.BasicLab package: component bases with their standard pins and run settings,
// enums, event delegates and native-event handler bases.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using OpenWire.Proxy;
using Vcl;

namespace Ixvotix.BasicLab
{
	public enum WindowType { Rectangular, Hamming, Hann, Blackman }
	public enum ExtendedWindowType { wtRectangular, wtHamming, wtHann, wtBlackman, wtCosineSum, NOVEL_B = 5 }
	public enum FilterType { FIR, IIR, BiquadIIR }
	public enum IIRFilterType { Bessel, Butterworth, Chebyshev }
	public enum FourierNormalization { None, Unitary }
	public enum SynchronizeType { None = 0, Threads = 1 }
	public enum CombFeed { Forward, Back }

	public delegate void RealNotifyEvent( object Sender, double Value );
	public delegate void RealRangeNotifyEvent( object Sender, double Min, double Max );
	public delegate void SignalProgressEvent( object Sender, long Position );
	public delegate void ErrorEvent( object Sender, string Message );

	public class Package { public static void ____ForceInit____() { } }

	public class CommonFilter : VclComponent
	{
		protected CommonFilter( IContainer container, IComponent root, bool from_default ) : base( container, root, from_default ) { }
	}

	public class BasicThreadedFilter : VclComponent
	{
		protected BasicThreadedFilter( IContainer container, IComponent root, bool from_default ) : base( container, root, from_default ) { }
	}

	public class BasicThreadedEnableFilter : BasicThreadedFilter
	{
		protected BasicThreadedEnableFilter( IContainer container, IComponent root, bool from_default ) : base( container, root, from_default ) { }
	}

	/// <summary>A filter with one input and one output pin.</summary>
	public class CommonRealFilter : CommonFilter
	{
		public SinkPin InputPin { get; }
		public SourcePin OutputPin { get; }
		protected CommonRealFilter( IContainer container, IComponent root, bool from_default ) : base( container, root, from_default )
		{
			InputPin = new SinkPin( this, "InputPin" );
			OutputPin = new SourcePin( this, "OutputPin" );
		}
	}

	public class CommonComplexFilter : CommonRealFilter
	{
		protected CommonComplexFilter( IContainer container, IComponent root, bool from_default ) : base( container, root, from_default ) { }
	}

	public class CommonIntegerFilter : CommonRealFilter
	{
		protected CommonIntegerFilter( IContainer container, IComponent root, bool from_default ) : base( container, root, from_default ) { }
	}

	public class CommonTapsFilter : CommonRealFilter
	{
		protected CommonTapsFilter( IContainer container, IComponent root, bool from_default ) : base( container, root, from_default ) { }
	}

	public class CommonIirFilter : CommonRealFilter
	{
		protected CommonIirFilter( IContainer container, IComponent root, bool from_default ) : base( container, root, from_default ) { }
	}

	public class BasicDelphiGenericComplex : CommonRealFilter
	{
		protected BasicDelphiGenericComplex( IContainer container, IComponent root, bool from_default ) : base( container, root, from_default ) { }
	}

	public class BasicDelphiGenericInt : CommonRealFilter
	{
		protected BasicDelphiGenericInt( IContainer container, IComponent root, bool from_default ) : base( container, root, from_default ) { }
	}

	public class MultiInput : VclComponent
	{
		protected MultiInput( IContainer container, IComponent root, bool from_default ) : base( container, root, from_default ) { }
	}

	/// <summary>Inputs come from the subclass; the result leaves through OutputPin.</summary>
	public class RealMultiInput : MultiInput
	{
		public SourcePin OutputPin { get; }
		protected RealMultiInput( IContainer container, IComponent root, bool from_default ) : base( container, root, from_default )
		{
			OutputPin = new SourcePin( this, "OutputPin" );
		}
	}

	public class ComplexMultiInput : RealMultiInput
	{
		protected ComplexMultiInput( IContainer container, IComponent root, bool from_default ) : base( container, root, from_default ) { }
	}

	/// <summary>A source: while Enabled and connected it sends buffers of BufferSize samples at SampleRate.</summary>
	public class CommonBaseRealGen : VclComponent
	{
		protected CommonBaseRealGen( IContainer container, IComponent root, bool from_default ) : base( container, root, from_default ) { }

		[DefaultValue( 44100.0 )]
		public double SampleRate { get { return GetSetting( "SampleRate", 44100.0 ); } set { SetSetting( "SampleRate", value ); } }

		[DefaultValue( 1024 )]
		public int BufferSize { get { return GetSetting( "BufferSize", 1024 ); } set { SetSetting( "BufferSize", value ); } }

		[DefaultValue( true )]
		public bool Enabled { get { return GetSetting( "Enabled", true ); } set { SetSetting( "Enabled", value ); } }
	}

	public class CommonRealGen : CommonBaseRealGen
	{
		public SourcePin OutputPin { get; }
		protected CommonRealGen( IContainer container, IComponent root, bool from_default ) : base( container, root, from_default )
		{
			OutputPin = new SourcePin( this, "OutputPin" );
		}
	}

	public class CommonIntGen : CommonRealGen
	{
		protected CommonIntGen( IContainer container, IComponent root, bool from_default ) : base( container, root, from_default ) { }
	}

	public class CommonComplexGen : CommonRealGen
	{
		protected CommonComplexGen( IContainer container, IComponent root, bool from_default ) : base( container, root, from_default ) { }
	}

	/// <summary>DelayLine's delay in samples, kept by the owning component.</summary>
	public class DelayValue : VclProperty
	{
		readonly VclComponent m_Owner;

		public DelayValue( IVclContainer container, string property_name ) : base( container, property_name ) { m_Owner = (VclComponent)container; }
		public DelayValue( IVclContainer container, string property_name, DelayValue other ) : this( container, property_name )
		{
			if( other != null )
				Samples = other.Samples;
		}

		[DefaultValue( 0 )]
		public int Samples
		{
			get { return m_Owner.GetSetting( m_PropertyName + ".Samples", 0 ); }
			set { m_Owner.SetSetting( m_PropertyName + ".Samples", value ); }
		}
	}

	public abstract class _TSLRealNotifyEvent_EventHandler_ : _VCLBasicEventHandler_<RealNotifyEvent>
	{
		CallbackDelegateType m_Delegate;
		protected _TSLRealNotifyEvent_EventHandler_( object aOwner ) : base( aOwner ) { }
		protected delegate void CallbackDelegateType( IntPtr __Handler__Instance__, IntPtr __Instance__, IntPtr P1, double P2 );
		protected abstract void RegisterDelegate( IntPtr aVCLHandle, CallbackDelegateType aDelegate, IntPtr aInstance );
		static void StaticDispatch( IntPtr h, IntPtr __Instance__, IntPtr P1, double P2 )
		{
			var This = (_TSLRealNotifyEvent_EventHandler_)GCHandle.FromIntPtr( __Instance__ ).Target;
			This.mCallBack( This.mOwner, P2 );
		}
		protected override void IntClearDelegate() { m_Delegate = null; }
		protected override void AddReffInt( IntPtr aHandle )
		{
			if( m_Delegate == null && aHandle != IntPtr.Zero )
				RegisterDelegate( aHandle, m_Delegate = StaticDispatch, (IntPtr)GCHandle );
		}
	}

	public abstract class _TSLRealRangeNotifyEvent_EventHandler_ : _VCLBasicEventHandler_<RealRangeNotifyEvent>
	{
		CallbackDelegateType m_Delegate;
		protected _TSLRealRangeNotifyEvent_EventHandler_( object aOwner ) : base( aOwner ) { }
		protected delegate void CallbackDelegateType( IntPtr __Handler__Instance__, IntPtr __Instance__, IntPtr P1, double P2, double P3 );
		protected abstract void RegisterDelegate( IntPtr aVCLHandle, CallbackDelegateType aDelegate, IntPtr aInstance );
		static void StaticDispatch( IntPtr h, IntPtr __Instance__, IntPtr P1, double P2, double P3 )
		{
			var This = (_TSLRealRangeNotifyEvent_EventHandler_)GCHandle.FromIntPtr( __Instance__ ).Target;
			This.mCallBack( This.mOwner, P2, P3 );
		}
		protected override void IntClearDelegate() { m_Delegate = null; }
		protected override void AddReffInt( IntPtr aHandle )
		{
			if( m_Delegate == null && aHandle != IntPtr.Zero )
				RegisterDelegate( aHandle, m_Delegate = StaticDispatch, (IntPtr)GCHandle );
		}
	}

	public abstract class _TSLSignalProgressEvent_EventHandler_ : _VCLBasicEventHandler_<SignalProgressEvent>
	{
		CallbackDelegateType m_Delegate;
		protected _TSLSignalProgressEvent_EventHandler_( object aOwner ) : base( aOwner ) { }
		protected delegate void CallbackDelegateType( IntPtr __Handler__Instance__, IntPtr __Instance__, IntPtr P1, long P2 );
		protected abstract void RegisterDelegate( IntPtr aVCLHandle, CallbackDelegateType aDelegate, IntPtr aInstance );
		static void StaticDispatch( IntPtr h, IntPtr __Instance__, IntPtr P1, long P2 )
		{
			var This = (_TSLSignalProgressEvent_EventHandler_)GCHandle.FromIntPtr( __Instance__ ).Target;
			This.mCallBack( This.mOwner, P2 );
		}
		protected override void IntClearDelegate() { m_Delegate = null; }
		protected override void AddReffInt( IntPtr aHandle )
		{
			if( m_Delegate == null && aHandle != IntPtr.Zero )
				RegisterDelegate( aHandle, m_Delegate = StaticDispatch, (IntPtr)GCHandle );
		}
	}

	public abstract class _TSLErrorEvent_EventHandler_ : _VCLBasicEventHandler_<ErrorEvent>
	{
		CallbackDelegateType m_Delegate;
		protected _TSLErrorEvent_EventHandler_( object aOwner ) : base( aOwner ) { }
		protected delegate void CallbackDelegateType( IntPtr __Handler__Instance__, IntPtr __Instance__, IntPtr P1, [MarshalAs( UnmanagedType.LPWStr )] string P2 );
		protected abstract void RegisterDelegate( IntPtr aVCLHandle, CallbackDelegateType aDelegate, IntPtr aInstance );
		static void StaticDispatch( IntPtr h, IntPtr __Instance__, IntPtr P1, string P2 )
		{
			var This = (_TSLErrorEvent_EventHandler_)GCHandle.FromIntPtr( __Instance__ ).Target;
			This.mCallBack( This.mOwner, P2 );
		}
		protected override void IntClearDelegate() { m_Delegate = null; }
		protected override void AddReffInt( IntPtr aHandle )
		{
			if( m_Delegate == null && aHandle != IntPtr.Zero )
				RegisterDelegate( aHandle, m_Delegate = StaticDispatch, (IntPtr)GCHandle );
		}
	}
}
