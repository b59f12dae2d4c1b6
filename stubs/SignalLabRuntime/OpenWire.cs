// Stand-in for the maker's OpenWire pin library: pins are named proxies, links are kept by the owning components.
using System.Collections.Generic;
using Vcl;

namespace OpenWire
{
	public class DisposableBase : System.IDisposable
	{
		public virtual void Dispose() { }
	}
}

namespace OpenWire.Proxy
{
	/// <summary>A named pin of a component. Re-creating a pin under the same name keeps its links.</summary>
	public class Pin : DisposableBase
	{
		public readonly VclComponent Owner;
		public readonly string Name;

		protected Pin( IPinContainer owner, string pinName ) { Owner = (VclComponent)owner; Name = pinName; }

		public static void OWPinRegister( Pin pin ) { }
		public static void OWPinDeleted( Pin pin ) { }
		public static void OWPinDispose( Pin pin ) { }
	}

	public class SourcePin : Pin
	{
		public SourcePin( IPinContainer owner, string pinName ) : base( owner, pinName ) { }
		public SourcePin( IPinContainer owner, string pinName, SourcePin other ) : base( owner, pinName ) { }

		public void Connect( SinkPin sink )
		{
			lock( Ixvotix.Engine.SignalEngine.Sync )
			{
				if( !Owner.Links.TryGetValue( Name, out var list ) )
					Owner.Links[ Name ] = list = new List<KeyValuePair<VclComponent, string>>();
				list.Add( new KeyValuePair<VclComponent, string>( sink.Owner, sink.Name ) );
				sink.Owner.Inbound.TryGetValue( sink.Name, out int n );
				sink.Owner.Inbound[ sink.Name ] = n + 1;
			}
		}
	}

	public class SinkPin : Pin
	{
		public SinkPin( IPinContainer owner, string pinName ) : base( owner, pinName ) { }
		public SinkPin( IPinContainer owner, string pinName, SinkPin other ) : base( owner, pinName ) { }
	}

	public class MultiSinkPin : SinkPin
	{
		public MultiSinkPin( IPinContainer owner, string pinName ) : base( owner, pinName ) { }
		public MultiSinkPin( IPinContainer owner, string pinName, MultiSinkPin other ) : base( owner, pinName ) { }
	}

	public class StatePin : SourcePin
	{
		public StatePin( IPinContainer owner, string pinName ) : base( owner, pinName ) { }
		public StatePin( IPinContainer owner, string pinName, StatePin other ) : base( owner, pinName ) { }
	}

	/// <summary>A growing list of input pins named "Name[i]".</summary>
	public class PinListOwner : Pin
	{
		readonly List<SinkPin> m_Pins = new List<SinkPin>();

		public PinListOwner( IPinContainer owner, string pinName ) : base( owner, pinName ) { }
		public PinListOwner( IPinContainer owner, string pinName, PinListOwner other ) : base( owner, pinName )
		{
			if( other != null )
				for( int i = 0; i < other.Count; i++ )
					Add();
		}

		public int Count { get { return m_Pins.Count; } }

		public SinkPin Add()
		{
			var pin = new SinkPin( Owner, Name + "[" + m_Pins.Count + "]" );
			m_Pins.Add( pin );
			return pin;
		}
	}
}
