// Stand-in for the maker's native SignalLab engine: the kinds of processing, one small class each, and the table that
// maps a native class name to its kind.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;

namespace Ixvotix.Engine
{
	/// <summary>A buffer travelling between pins: double[], Complex[] or int[] samples and their sample rate.</summary>
	public sealed class Packet
	{
		public readonly Array Data;
		public readonly double Rate;
		public Packet( Array data, double rate ) { Data = data; Rate = rate; }

		public double[] Real { get { return Data as double[] ?? Data.Cast<object>().Select( v => v is Complex c ? c.Real : Convert.ToDouble( v ) ).ToArray(); } }
		public Complex[] Cplx { get { return Data as Complex[] ?? Data.Cast<object>().Select( v => new Complex( Convert.ToDouble( v ), 0 ) ).ToArray(); } }
		public int[] Int { get { return Data as int[] ?? Real.Select( v => (int)v ).ToArray(); } }
	}

	/// <summary>Processing of one instance; the base does nothing (kinds not yet implemented keep their settings only).</summary>
	public class Processor
	{
		public Node N;
		public virtual void Receive( string pin, Packet p ) { }
		public virtual void Changed( string name ) { }
		public virtual bool TryGet( string name, out object value ) { value = null; return false; }
		public virtual object Method( string name, object[] args ) { return null; }
		protected void Send( Array data, double rate, string pin = "OutputPin" ) { N.Emit( pin, new Packet( data, rate ) ); }
	}

	/// <summary>Sends buffers of BufferSize samples at SampleRate while Enabled and connected.</summary>
	public abstract class Source : Processor
	{
		double m_Start = -1;
		long m_Sent;
		protected bool Finished;

		public void Tick( double now )
		{
			if( !N.Get<bool>( "Enabled" ) || Finished || !N.Connected( "OutputPin" ) )
			{
				m_Start = -1;
				return;
			}
			if( m_Start < 0 )
			{
				m_Start = now;
				m_Sent = 0;
			}
			double rate = N.D( "SampleRate" );
			int size = Math.Max( 1, N.I( "BufferSize" ) );
			for( int k = 0; k < 16 && !Finished && m_Sent <= ( now - m_Start ) * rate / size; k++, m_Sent++ )
			{
				var data = Next( size, rate );
				if( data != null )
					Send( data, rate );
			}
		}

		public override void Changed( string name ) { if( name == "Enabled" ) Finished = false; }
		protected abstract Array Next( int size, double rate );
	}

	/// <summary>SignalGen: phase-accumulating waveforms; Phase and CurrentPhase in degrees, Asymmetry in -1..1.</summary>
	sealed class Waveform : Source
	{
		double m_Cycle = double.NaN;

		public override void Changed( string name )
		{
			base.Changed( name );
			if( name == "Phase" )
				m_Cycle = double.NaN;
		}

		public override bool TryGet( string name, out object value )
		{
			value = name == "CurrentPhase" ? (object)( ( double.IsNaN( m_Cycle ) ? N.D( "Phase" ) / 360 : m_Cycle ) * 360 ) : null;
			return value != null;
		}

		protected override Array Next( int size, double rate )
		{
			if( double.IsNaN( m_Cycle ) )
				m_Cycle = N.D( "Phase" ) / 360 % 1;
			double f = N.D( "Frequency" ), a = N.D( "Amplitude" ), o = N.D( "Offset" ), peak = ( 1 + N.D( "Asymmetry" ) ) / 2;
			int type = N.I( "SignalType" );
			var r = new double[ size ];
			for( int i = 0; i < size; i++ )
			{
				double c = m_Cycle, x;
				switch( type )
				{
					case 0: x = Math.Sin( 2 * Math.PI * c ); break;
					case 1: x = c < peak ? -1 + 2 * c / peak : 1 - 2 * ( c - peak ) / ( 1 - peak ); break;
					case 2: x = c < peak ? 1 : -1; break;
					case 3: x = 1; break;
					case 4: x = Math.Sin( Math.PI * f * i * i / ( size * rate ) ); break; // Jaehne: chirp from 0 to Frequency over each buffer
					case 5: x = 2 * c - 1; break;
					default: x = 1 - 2 * c; break;
				}
				r[ i ] = o + a * x;
				m_Cycle = ( c + f / rate ) % 1;
			}
			return r;
		}
	}

	/// <summary>RandomGen (uniform in Low..High) and GaussGen (Mean, StdDev); the sequence restarts when Seed is set.</summary>
	sealed class Noise : Source
	{
		readonly bool m_Gauss;
		Random m_Random;
		public Noise( bool gauss ) { m_Gauss = gauss; }

		public override void Changed( string name )
		{
			base.Changed( name );
			if( name == "Seed" )
				m_Random = null;
		}

		protected override Array Next( int size, double rate )
		{
			m_Random = m_Random ?? new Random( (int)N.Get<uint>( "Seed" ) );
			double mean = N.D( "Mean" ), dev = N.D( "StdDev" ), low = N.D( "Low" ), high = N.D( "High" );
			var r = new double[ size ];
			for( int i = 0; i < size; i++ )
				r[ i ] = m_Gauss
					? mean + dev * Math.Sqrt( -2 * Math.Log( 1 - m_Random.NextDouble() ) ) * Math.Cos( 2 * Math.PI * m_Random.NextDouble() )
					: low + ( high - low ) * m_Random.NextDouble();
			return r;
		}
	}

	/// <summary>GenericIntGen / GenericComplexGen: the OnGenerate handler fills a zeroed buffer, sets Populated and Finished.</summary>
	sealed class UserSource : Source
	{
		readonly bool m_Complex;
		public UserSource( bool complex ) { m_Complex = complex; }

		protected override Array Next( int size, double rate )
		{
			var buf = Buffers.Make( m_Complex ? (Array)new Complex[ size ] : new int[ size ] );
			var a = N.Raise( "OnGenerate", buf, IntPtr.Zero, false, false, false );
			if( a == null )
				return null;
			Finished = (bool)a[ 7 ];
			return (bool)a[ 6 ] ? Buffers.Take( (IntPtr)a[ 4 ], buf ) : null;
		}
	}

	/// <summary>GenericInt / GenericComplex: OnProcessData gets the input and a copy to change; SendOutputData sends it on.</summary>
	sealed class UserFilter : Processor
	{
		readonly bool m_Complex;
		public UserFilter( bool complex ) { m_Complex = complex; }

		public override void Receive( string pin, Packet p )
		{
			Array input = m_Complex ? (Array)p.Cplx : p.Int;
			var inBuf = Buffers.Make( input );
			var outBuf = Buffers.Make( (Array)input.Clone() );
			var a = N.Raise( "OnProcessData", inBuf, outBuf, IntPtr.Zero, false, true );
			if( a == null )
				Send( input, p.Rate );
			else if( (bool)a[ 7 ] )
				Send( Buffers.Take( (IntPtr)a[ 5 ], outBuf ), p.Rate );
		}
	}

	/// <summary>One input, outputs computed from each buffer by a function of the instance's settings.</summary>
	sealed class Map : Processor
	{
		readonly Action<Map, Packet> m_Work;
		public Map( Action<Map, Packet> work ) { m_Work = work; }
		public override void Receive( string pin, Packet p ) { m_Work( this, p ); }
		public void Out( Array data, double rate, string pin = "OutputPin" ) { Send( data, rate, pin ); }
	}

	/// <summary>Several inputs: waits for a buffer on every connected input, then combines them sample by sample.
	/// Inputs are the named pins (an unconnected one counts as zeros, a divider as ones) or the pins of the InputPins list.</summary>
	sealed class Combine : Processor
	{
		readonly string[] m_Pins;
		readonly Func<Complex[][], int, Array> m_Op;
		readonly Dictionary<string, Queue<Packet>> m_Queues = new Dictionary<string, Queue<Packet>>();

		public Combine( string[] pins, Func<Complex[][], int, Array> op ) { m_Pins = pins; m_Op = op; }

		IEnumerable<string> Connected()
		{
			return m_Pins?.Where( N.InConnected ) ?? N.Owner.Inbound.Where( i => i.Value > 0 && i.Key.StartsWith( "InputPins[" ) ).Select( i => i.Key );
		}

		public override void Receive( string pin, Packet p )
		{
			if( !m_Queues.TryGetValue( pin, out var q ) )
				m_Queues[ pin ] = q = new Queue<Packet>();
			q.Enqueue( p );
			var pins = Connected().ToList();
			if( pins.Any( i => !m_Queues.TryGetValue( i, out var iq ) || iq.Count == 0 ) )
				return;
			var got = pins.ToDictionary( i => i, i => m_Queues[ i ].Dequeue() );
			int n = got.Values.Min( i => i.Data.Length );
			var ins = ( m_Pins ?? pins.ToArray() ).Select( i => got.TryGetValue( i, out var gp ) ? gp.Cplx
				: Enumerable.Repeat( new Complex( i == "DividerInputPin" ? 1 : 0, 0 ), n ).ToArray() ).ToArray();
			Send( m_Op( ins, n ), p.Rate );
		}

		public static Func<Complex[][], int, Array> Real( Func<double, double, double> f )
		{
			return ( a, n ) => Enumerable.Range( 0, n ).Select( i => a.Skip( 1 ).Aggregate( a[ 0 ][ i ].Real, ( v, x ) => f( v, x[ i ].Real ) ) ).ToArray();
		}

		public static Func<Complex[][], int, Array> Cplx( Func<Complex, Complex, Complex> f )
		{
			return ( a, n ) => Enumerable.Range( 0, n ).Select( i => a.Skip( 1 ).Aggregate( a[ 0 ][ i ], ( v, x ) => f( v, x[ i ] ) ) ).ToArray();
		}
	}

	/// <summary>Repack: re-blocks the stream into buffers of BufferSize samples.</summary>
	sealed class Repack : Processor
	{
		Array m_Rest;
		public override void Receive( string pin, Packet p )
		{
			m_Rest = Buffers.Blocks( m_Rest, p.Data, Math.Max( 1, N.I( "BufferSize" ) ), b => Send( b, p.Rate ) );
		}
	}

	/// <summary>DelayLine: each buffer leaves with the same length, DelayValue.Samples later (zeros first).</summary>
	sealed class Delay : Processor
	{
		Array m_Rest;
		public override void Changed( string name ) { m_Rest = null; }
		public override void Receive( string pin, Packet p )
		{
			if( m_Rest == null || m_Rest.GetType() != p.Data.GetType() )
				m_Rest = Array.CreateInstance( p.Data.GetType().GetElementType(), Math.Max( 0, N.I( "DelayValue.Samples" ) ) );
			var all = Buffers.Concat( m_Rest, p.Data );
			m_Rest = Buffers.Slice( all, p.Data.Length, all.Length - p.Data.Length );
			Send( Buffers.Slice( all, 0, p.Data.Length ), p.Rate );
		}
	}

	static partial class Kinds
	{
		/// <summary>A sample map made from the instance's settings once per buffer.</summary>
		static Map Real( Func<Node, Func<double, double>> f ) { return new Map( ( m, p ) => m.Out( p.Real.Select( f( m.N ) ).ToArray(), p.Rate ) ); }
		static Map Cplx( Func<Node, Func<Complex, Complex>> f ) { return new Map( ( m, p ) => m.Out( p.Cplx.Select( f( m.N ) ).ToArray(), p.Rate ) ); }
		static Map Int( Func<Node, Func<int, int>> f ) { return new Map( ( m, p ) => m.Out( p.Int.Select( f( m.N ) ).ToArray(), p.Rate ) ); }

		/// <summary>The seven operations of RealApplyOperation / ComplexApplyOperation (same numbering) and the first six of IntApplyOperation.</summary>
		static T Apply<T>( int op, T x, T v, Func<T, T, T> add, Func<T, T, T> sub, Func<T, T, T> mul, Func<T, T, T> div )
		{
			switch( op )
			{
				case 0: return add( x, v );
				case 1: return sub( x, v );
				case 2: return sub( v, x );
				case 3: return mul( x, v );
				case 4: return div( x, v );
				case 5: return div( v, x );
				default: return v;
			}
		}

		static int ApplyInt( int op, int x, int v )
		{
			switch( op )
			{
				case 6: return x & v;
				case 7: return x | v;
				case 8: return x ^ v;
				case 9: return x << v;
				case 10: return x >> v;
				case 11: return v;
				default: return Apply( op, x, v, ( a, b ) => a + b, ( a, b ) => a - b, ( a, b ) => a * b, ( a, b ) => b == 0 ? 0 : a / b );
			}
		}

		static readonly Dictionary<string, Func<Processor>> s_Table = new Dictionary<string, Func<Processor>>
		{
			[ "TSLSignalGen" ] = () => new Waveform(),
			[ "TSLRandomGen" ] = () => new Noise( false ),
			[ "TSLGaussGen" ] = () => new Noise( true ),
			[ "TSLGenericIntGen" ] = () => new UserSource( false ),
			[ "TSLGenericComplexGen" ] = () => new UserSource( true ),
			[ "TSLGenericInt" ] = () => new UserFilter( false ),
			[ "TSLGenericComplex" ] = () => new UserFilter( true ),
			[ "TSLAdd" ] = () => new Combine( null, Combine.Real( ( a, b ) => a + b ) ),
			[ "TSLMultiply" ] = () => new Combine( null, Combine.Real( ( a, b ) => a * b ) ),
			[ "TSLSubtract" ] = () => new Combine( new[] { "PositiveInputPin", "NegativeInputPin" }, Combine.Real( ( a, b ) => a - b ) ),
			[ "TSLDivide" ] = () => new Combine( new[] { "DivisibleInputPin", "DividerInputPin" }, Combine.Real( ( a, b ) => a / b ) ),
			[ "TSLAddComplex" ] = () => new Combine( null, Combine.Cplx( ( a, b ) => a + b ) ),
			[ "TSLMultiplyComplex" ] = () => new Combine( null, Combine.Cplx( ( a, b ) => a * b ) ),
			[ "TSLSubtractComplex" ] = () => new Combine( new[] { "PositiveInputPin", "NegativeInputPin" }, Combine.Cplx( ( a, b ) => a - b ) ),
			[ "TSLDivideComplex" ] = () => new Combine( new[] { "DivisibleInputPin", "DividerInputPin" }, Combine.Cplx( ( a, b ) => a / b ) ),
			[ "TSLRealToComplex" ] = () => new Combine( new[] { "RealInputPin", "ImagInputPin" }, Combine.Cplx( ( a, b ) => new Complex( a.Real, b.Real ) ) ),
			[ "TSLPolarToCart" ] = () => new Combine( new[] { "MagnInputPin", "PhaseInputPin" }, Combine.Cplx( ( a, b ) => Complex.FromPolarCoordinates( a.Real, b.Real ) ) ),
			[ "TSLApplyRealConst" ] = () => Real( n => { int op = n.I( "ApplyOperation" ); double v = n.D( "Value" ); return x => Apply( op, x, v, ( a, b ) => a + b, ( a, b ) => a - b, ( a, b ) => a * b, ( a, b ) => a / b ); } ),
			[ "TSLApplyComplexConst" ] = () => Cplx( n =>
			{
				int op = n.I( "ApplyOperation" );
				var v = new Complex( n.D( "RealValue" ), n.D( "ImagValue" ) );
				return x => Apply( op, x, v, ( a, b ) => a + b, ( a, b ) => a - b, ( a, b ) => a * b, ( a, b ) => a / b );
			} ),
			[ "TSLApplyIntConst" ] = () => Int( n => { int op = n.I( "ApplyOperation" ), v = n.I( "Value" ); return x => ApplyInt( op, x, v ); } ),
			[ "TSLAbs" ] = () => Real( n => Math.Abs ),
			[ "TSLConjugate" ] = () => new Map( ( m, p ) => m.Out( ( m.N.Get<bool>( "Flip" ) ? p.Cplx.Reverse() : p.Cplx ).Select( Complex.Conjugate ).ToArray(), p.Rate ) ),
			[ "TSLIntToReal" ] = () => new Map( ( m, p ) => m.Out( p.Real, p.Rate ) ),
			[ "TSLRealToInt" ] = () => new Map( ( m, p ) =>
			{
				bool round = m.N.Get<bool>( "Round" );
				m.Out( p.Real.Select( x => (int)( round ? Math.Round( x, MidpointRounding.AwayFromZero ) : x ) ).ToArray(), p.Rate );
			} ),
			[ "TSLRealTodB" ] = () => Real( n => { int k = n.I( "Mode" ) == 0 ? 10 : 20; return x => k * Math.Log10( Math.Abs( x ) ); } ),
			[ "TSLToSquare" ] = () => Real( n => { double level = n.D( "Level" ), high = n.D( "High" ), low = n.D( "Low" ); return x => x > level ? high : low; } ),
			[ "TSLComplexToReal" ] = () => new Map( ( m, p ) =>
			{
				m.Out( p.Cplx.Select( c => c.Real ).ToArray(), p.Rate, "RealOutputPin" );
				m.Out( p.Cplx.Select( c => c.Imaginary ).ToArray(), p.Rate, "ImagOutputPin" );
			} ),
			[ "TSLRepack" ] = () => new Repack(),
			[ "TSLDelayLine" ] = () => new Delay(),
			[ "TSLSwitch" ] = () => new Map( ( m, p ) => { if( m.N.Get<bool>( "Enabled" ) ) m.Out( p.Data, p.Rate ); } ),
		};

		public static Processor Create( string className )
		{
			return s_Table.TryGetValue( className, out var make ) || s_Analysis.TryGetValue( className, out make )
				|| s_Filters.TryGetValue( className, out make ) || s_Transforms.TryGetValue( className, out make ) ? make() : new Processor();
		}
	}
}
