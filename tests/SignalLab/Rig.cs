using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Numerics;
using System.Threading;
using Ixvotix.SignalLab;
using OpenWire.Proxy;
using Xunit;

namespace Scientific.Tests.SignalLabTests
{
	// Wires SignalLab components for a test: sources that send given buffers through the user-code generators,
	// sinks that collect what arrives through the user-code filters. Disposing stops and frees every component.
	public sealed class Rig : IDisposable
	{
		readonly Container m_Parts = new Container();
		readonly List<Ixvotix.BasicLab.CommonBaseRealGen> m_Sources = new List<Ixvotix.BasicLab.CommonBaseRealGen>();

		public T Add<T>( T part ) where T : IComponent
		{
			m_Parts.Add( part );
			return part;
		}

		// A complex source sending the given buffers once; started by Start so that nothing is lost while wiring.
		public SourcePin Complex( params Complex[][] buffers )
		{
			var gen = Add( new GenericComplexGen { Enabled = false, SampleRate = 1e6, BufferSize = buffers[ 0 ].Length } );
			int next = 0;
			gen.Generate += ( s, e ) =>
			{
				var b = buffers[ next++ ];
				e.OutBuffer.Size = b.Length;
				for( int i = 0; i < b.Length; i++ )
					e.OutBuffer[ i ] = b[ i ];
				e.Populated = true;
				e.Finished = next == buffers.Length;
			};
			m_Sources.Add( gen );
			return gen.OutputPin;
		}

		// Two real streams from one complex source: the real parts on the first pin, the imaginary parts on the second.
		public (SourcePin, SourcePin) Real( double[] a, double[] b = null )
		{
			var split = Add( new ComplexToReal() );
			Complex( a.Select( ( x, i ) => new Complex( x, b == null ? 0 : b[ i ] ) ).ToArray() ).Connect( split.InputPin );
			return (split.RealOutputPin, split.ImagOutputPin);
		}

		public SourcePin Int( params int[][] buffers )
		{
			var gen = Add( new GenericIntGen { Enabled = false, SampleRate = 1e6, BufferSize = buffers[ 0 ].Length } );
			int next = 0;
			gen.Generate += ( s, e ) =>
			{
				for( int i = 0; i < buffers[ next ].Length; i++ )
					e.OutBuffer[ i ] = buffers[ next ][ i ];
				e.Populated = true;
				e.Finished = ++next == buffers.Length;
			};
			m_Sources.Add( gen );
			return gen.OutputPin;
		}

		public Sink<Complex> ComplexSink( SourcePin from )
		{
			var sink = new Sink<Complex>();
			var user = Add( new GenericComplex() );
			user.ProcessData += ( s, e ) => sink.Put( Enumerable.Range( 0, e.InBuffer.Size ).Select( i => e.InBuffer[ i ] ).ToArray() );
			from.Connect( user.InputPin );
			return sink;
		}

		public Sink<int> IntSink( SourcePin from )
		{
			var sink = new Sink<int>();
			var user = Add( new GenericInt() );
			user.ProcessData += ( s, e ) => sink.Put( Enumerable.Range( 0, e.InBuffer.Size ).Select( i => e.InBuffer[ i ] ).ToArray() );
			from.Connect( user.InputPin );
			return sink;
		}

		// Real samples arrive as the real parts of RealToComplex's output.
		public Sink<double> RealSink( SourcePin from )
		{
			var sink = new Sink<double>();
			var join = Add( new RealToComplex() );
			from.Connect( join.RealInputPin );
			var user = Add( new GenericComplex() );
			user.ProcessData += ( s, e ) => sink.Put( Enumerable.Range( 0, e.InBuffer.Size ).Select( i => e.InBuffer[ i ].Real ).ToArray() );
			join.OutputPin.Connect( user.InputPin );
			return sink;
		}

		public void Start()
		{
			foreach( var s in m_Sources )
				s.Enabled = true;
		}

		public void Dispose() { m_Parts.Dispose(); }
	}

	public sealed class Sink<T>
	{
		readonly List<T[]> m_Buffers = new List<T[]>();

		public void Put( T[] buffer ) { lock( m_Buffers ) { m_Buffers.Add( buffer ); Monitor.PulseAll( m_Buffers ); } }

		// The first n buffers, waiting up to 5 s for them.
		public T[][] Take( int n )
		{
			lock( m_Buffers )
			{
				var until = DateTime.UtcNow.AddSeconds( 5 );
				while( m_Buffers.Count < n && DateTime.UtcNow < until )
					Monitor.Wait( m_Buffers, 100 );
				Assert.True( m_Buffers.Count >= n, "got " + m_Buffers.Count + " of " + n + " buffers" );
				return m_Buffers.Take( n ).ToArray();
			}
		}

		public T[] First() { return Take( 1 )[ 0 ]; }

		public int Count { get { lock( m_Buffers ) return m_Buffers.Count; } }
	}
}
