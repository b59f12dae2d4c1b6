// Stand-in for the maker's native SignalLab engine: the filters (LowPass, HighPass, BandPass, BandStop, Fir, Iir, CombFilter,
// RemoveDC, Median, ApplyWindow), designed and run by NWaves.
using System;
using System.Collections.Generic;
using System.Linq;
using NWaves.Filters;
using NWaves.Filters.Base;
using NWaves.Filters.Base64;
using NWaves.Filters.Bessel;
using NWaves.Filters.Butterworth;
using NWaves.Filters.ChebyshevI;
using NWaves.Filters.Fda;
using NWaves.Windows;

namespace Ixvotix.Engine
{
	/// <summary>Filters the stream sample by sample through a step designed from the settings and the sample rate;
	/// a changed setting or rate designs it anew.</summary>
	abstract class Stepper : Processor
	{
		Func<double, double> m_Step;
		protected double Rate = 44100;

		public override void Changed( string name ) { m_Step = null; }
		protected abstract Func<double, double> Design( double rate );

		protected void Ready( double rate )
		{
			if( m_Step == null || rate != Rate )
				m_Step = Design( Rate = rate );
		}

		public override void Receive( string pin, Packet p )
		{
			Ready( p.Rate );
			Send( p.Real.Select( m_Step ).ToArray(), p.Rate );
		}
	}

	/// <summary>A Stepper whose design is a function of the instance's settings and the sample rate.</summary>
	sealed class Online : Stepper
	{
		readonly Func<Node, double, Func<double, double>> m_Design;
		public Online( Func<Node, double, Func<double, double>> design ) { m_Design = design; }
		protected override Func<double, double> Design( double rate ) { return m_Design( N, rate ); }
	}

	/// <summary>LowPass, HighPass, BandPass, BandStop with SimpleFilter's settings: a windowed FIR of Order, or a Bessel,
	/// Butterworth or Chebyshev (Alpha dB ripple) IIR of Order, whole or as biquads. Taps: the FIR kernel, else b then a of each section.</summary>
	sealed class Simple : Stepper
	{
		readonly int m_Band; // 0 low, 1 high, 2 band pass, 3 band stop
		double[] m_Taps;

		public Simple( int band ) { m_Band = band; }

		protected override Func<double, double> Design( double rate )
		{
			int order = N.I( "Order" );
			double f1 = N.D( m_Band < 2 ? "Frequency" : "FreqLow" ) / rate, f2 = m_Band < 2 ? 0 : N.D( "FreqHigh" ) / rate;
			if( N.I( "FilterType" ) == 0 )
			{
				var w = Kinds.Windows[ N.I( "WindowType" ) ];
				// NWaves 0.9.6's FirWinHp makes no high-pass: the low-pass is inverted instead.
				m_Taps = m_Band == 0 ? DesignFilter.FirWinLp( order, f1, w ) : m_Band == 1 ? DesignFilter.FirLpToHp( DesignFilter.FirWinLp( order, f1, w ) )
					: m_Band == 2 ? DesignFilter.FirWinBp( order, f1, f2, w ) : DesignFilter.FirWinBs( order, f1, f2, w );
				return new FirFilter64( m_Taps ).Process;
			}
			int kind = N.I( "IIRFilterType" );
			var poles = kind == 0 ? PrototypeBessel.Poles( order ) : kind == 1 ? PrototypeButterworth.Poles( order ) : PrototypeChebyshevI.Poles( order, N.D( "Alpha" ) );
			var tf = m_Band == 0 ? DesignFilter.IirLpTf( f1, poles, null ) : m_Band == 1 ? DesignFilter.IirHpTf( f1, poles, null )
				: m_Band == 2 ? DesignFilter.IirBpTf( f1, f2, poles, null ) : DesignFilter.IirBsTf( f1, f2, poles, null );
			var sections = N.I( "FilterType" ) == 2 ? DesignFilter.TfToSos( tf ) : new[] { tf };
			m_Taps = sections.SelectMany( s => s.Numerator.Concat( s.Denominator ) ).ToArray();
			return new FilterChain64( sections ).Process;
		}

		public override bool TryGet( string name, out object value )
		{
			value = null;
			if( !name.StartsWith( "Taps" ) )
				return false;
			Ready( Rate );
			value = name == "TapsCount" ? m_Taps.Length : m_Taps[ int.Parse( name.Substring( 5, name.Length - 6 ) ) ];
			return true;
		}
	}

	/// <summary>Reals and DualReals, the Taps child of Fir and Iir: Count and Values[i] (AValues[i], BValues[i]) are its settings.</summary>
	sealed class TapList : Processor
	{
		public int Version, Updating;

		public override void Changed( string name ) { Version++; }

		public override object Method( string name, object[] args )
		{
			switch( name )
			{
				case "BeginUpdate": Updating++; break;
				case "EndUpdate": Updating--; Version++; break;
				case "Clear": N.Props.Clear(); Version++; break;
				default: // Add_Real (Reals), Add_Real_Real (DualReals)
					int i = N.I( "Count" );
					if( args.Length > 2 )
					{
						N.Set( "AValues[" + i + "]", args[ 1 ] );
						N.Set( "BValues[" + i + "]", args[ 2 ] );
					}
					else
						N.Set( "Values[" + i + "]", args[ 1 ] );
					N.Set( "Count", i + 1 );
					break;
			}
			return null;
		}

		public double[] Get( string name ) { return Enumerable.Range( 0, N.I( "Count" ) ).Select( i => N.D( name + "[" + i + "]" ) ).ToArray(); }
	}

	/// <summary>Fir (Taps: the kernel) and Iir (Taps: b numerator and a denominator pairs); without taps the signal passes unchanged.</summary>
	sealed class TapsFilter : Stepper
	{
		readonly bool m_Iir;
		int m_Version = -1;

		public TapsFilter( bool iir ) { m_Iir = iir; }

		TapList Taps { get { return N.Children.TryGetValue( "Taps", out var c ) ? c.Proc as TapList : null; } }

		public override void Receive( string pin, Packet p )
		{
			var taps = Taps;
			if( taps != null && taps.Updating == 0 && taps.Version != m_Version )
			{
				m_Version = taps.Version;
				Changed( "Taps" );
			}
			base.Receive( pin, p );
		}

		protected override Func<double, double> Design( double rate )
		{
			var taps = Taps;
			if( taps == null || taps.N.I( "Count" ) == 0 )
				return x => x;
			if( !m_Iir )
				return new FirFilter64( taps.Get( "Values" ) ).Process;
			var f = new IirFilter64( taps.Get( "BValues" ), taps.Get( "AValues" ) );
			f.Normalize();
			return f.Process;
		}
	}

	/// <summary>ApplyWindow: multiplies each buffer by the window; it is calculated anew, and WindowCalculated raised with its
	/// mean (coherent gain), when a setting or the buffer length changes.</summary>
	sealed class Windowing : Processor
	{
		double[] m_Window;

		public override void Changed( string name ) { m_Window = null; }

		public override void Receive( string pin, Packet p )
		{
			var x = p.Real;
			if( m_Window == null || m_Window.Length != x.Length )
			{
				m_Window = Kinds.Window( N.I( "WindowType" ), x.Length, N.I( "NumberTerms" ), N.D( "Alpha" ) );
				N.Raise( "OnWindowCalculated", m_Window.Average() );
			}
			Send( x.Select( ( v, i ) => v * m_Window[ i ] ).ToArray(), p.Rate );
		}
	}

	static partial class Kinds
	{
		public static readonly WindowType[] Windows = { WindowType.Rectangular, WindowType.Hamming, WindowType.Hann, WindowType.Blackman };

		/// <summary>Window types 0-3 rectangular, Hamming, Hann, Blackman; 4 a cosine sum of terms terms (periodic sine to the power
		/// 2 (terms - 1): 1 rectangular, 2 Hann); 5 Kaiser of alpha.</summary>
		public static double[] Window( int type, int length, int terms, double alpha )
		{
			var w = type < 4 ? NWaves.Windows.Window.OfType( Windows[ type ], length )
				: type == 4 ? NWaves.Windows.Window.PowerOfSine( length, 2 * ( terms - 1 ) ) : NWaves.Windows.Window.Kaiser( length, alpha );
			return w.Select( v => (double)v ).ToArray();
		}

		static Online Float( Func<Node, IOnlineFilter> make )
		{
			return new Online( ( n, rate ) =>
			{
				var f = make( n );
				return x => f.Process( (float)x );
			} );
		}

		static readonly Dictionary<string, Func<Processor>> s_Filters = new Dictionary<string, Func<Processor>>
		{
			[ "TSLLowPass" ] = () => new Simple( 0 ),
			[ "TSLHighPass" ] = () => new Simple( 1 ),
			[ "TSLBandPass" ] = () => new Simple( 2 ),
			[ "TSLBandStop" ] = () => new Simple( 3 ),
			[ "TSLFir" ] = () => new TapsFilter( false ),
			[ "TSLIir" ] = () => new TapsFilter( true ),
			[ "TSLFir.Taps" ] = () => new TapList(),
			[ "TSLIir.Taps" ] = () => new TapList(),
			[ "TSLCombFilter" ] = () => Float( n => n.I( "Feed" ) == 0 ? (IOnlineFilter)new CombFeedforwardFilter( n.I( "Delay" ), 1, n.D( "Coefficient" ), false )
				: new CombFeedbackFilter( n.I( "Delay" ), 1, -n.D( "Coefficient" ) ) ),
			[ "TSLRemoveDC" ] = () => Float( n => new DcRemovalFilter( 0.995 ) ),
			[ "TSLMedian" ] = () => Float( n => new MedianFilter( n.I( "Mask" ) ) ),
			[ "TSLApplyWindow" ] = () => new Windowing(),
		};
	}
}
