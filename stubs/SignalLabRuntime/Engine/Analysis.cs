// Stand-in for the maker's native SignalLab engine: the analysis kinds (NoiseStats, RMSMeter, Mean, MinMax), the
// property objects they own, and the table entries of the analysis, capture and recording kinds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Ixvotix.Engine
{
	static class Notify
	{
		/// <summary>The UI thread's context where the instance is made, where SynchronizeType Threads delivers its events.</summary>
		public static SynchronizationContext Ui()
		{
			var c = SynchronizationContext.Current;
			return c?.GetType().Name == "WindowsFormsSynchronizationContext" ? c : null;
		}

		/// <summary>Raises an event in the processing thread, or posts it to the UI thread with SynchronizeType Threads.</summary>
		public static void Raise( Node n, SynchronizationContext ui, string evt, params object[] args )
		{
			if( ui != null && n.I( "SynchronizeType" ) == 1 )
				ui.Post( _ => { lock( SignalEngine.Sync ) n.Raise( evt, args ); }, null );
			else
				n.Raise( evt, args );
		}

		/// <summary>A native object handed to event handlers (results, trigger data), living as long as the instance.</summary>
		public static Node Results( string className ) { return SignalEngine.Node( SignalEngine.Open( className, null ) ); }
	}

	/// <summary>RMSMeter, Mean, MinMax: one value per buffer (or Min and Max) to the output pins and OnValueChange.</summary>
	sealed class Statistic : Processor
	{
		readonly Func<double[], double[]> m_Of;
		readonly string[] m_Pins;
		readonly SynchronizationContext m_Ui = Notify.Ui();
		public Statistic( Func<double[], double[]> of, params string[] pins ) { m_Of = of; m_Pins = pins; }

		public override void Receive( string pin, Packet p )
		{
			var x = p.Real;
			if( x.Length == 0 )
				return;
			var v = m_Of( x );
			for( int i = 0; i < v.Length; i++ )
				Send( new[] { v[ i ] }, p.Rate / x.Length, m_Pins[ i ] );
			Notify.Raise( N, m_Ui, "OnValueChange", v.Cast<object>().ToArray() );
		}
	}

	/// <summary>A property object whose settings have defaults other than zero.</summary>
	sealed class Settings : Processor
	{
		readonly Dictionary<string, object> m_Defaults = new Dictionary<string, object>();
		public Settings( params object[] pairs ) { for( int i = 0; i < pairs.Length; i += 2 ) m_Defaults[ (string)pairs[ i ] ] = pairs[ i + 1 ]; }
		public override bool TryGet( string name, out object value ) { return !N.Props.ContainsKey( name ) & m_Defaults.TryGetValue( name, out value ); }
		public T Get<T>( string name ) { return TryGet( name, out var v ) ? (T)Convert.ChangeType( v, typeof( T ) ) : N.Get<T>( name ); }
	}

	/// <summary>BinMask: a list of integers kept as Count and Values[i].</summary>
	sealed class IntList : Processor
	{
		public IEnumerable<int> Values { get { return Enumerable.Range( 0, N.I( "Count" ) ).Select( i => N.I( "Values[" + i + "]" ) ); } }

		public override object Method( string name, object[] args )
		{
			int count = N.I( "Count" );
			if( name == "Add_Integer" )
			{
				N.Props[ "Values[" + count + "]" ] = args[ 1 ];
				N.Props[ "Count" ] = count + 1;
			}
			else if( name == "Clear" )
			{
				for( int i = 0; i < count; i++ )
					N.Props.Remove( "Values[" + i + "]" );
				N.Props[ "Count" ] = 0;
			}
			return null;
		}
	}

	/// <summary>NoiseStats: FFT of 2^Order samples; locates the fundamental and its harmonics, offers the bin mask
	/// (OnBinMaskOpportunity), then gives the ADC figures in dBFS of the MinDataVal..MaxDataVal range (OnStatsAvailable);
	/// the block's spectrum goes out as Dft's does.</summary>
	sealed class NoiseAnalysis : Processor
	{
		readonly SynchronizationContext m_Ui = Notify.Ui();
		Array m_Rest;
		Node m_Stats;

		public override void Receive( string pin, Packet p )
		{
			int n = 1 << Math.Max( 2, Math.Min( 20, N.I( "Order" ) ) );
			m_Rest = Buffers.Blocks( m_Rest, p.Real, n, b => Analyse( (double[])b, p.Rate ) );
		}

		static double Db( double ratio ) { return 10 * Math.Log10( ratio ); }

		void Analyse( double[] x, double rate )
		{
			int n = x.Length, half = n / 2, dc = (int)N.Get<uint>( "DCBinWidth" ), hw = (int)N.Get<uint>( "HarmonicBinWidth" ) / 2;
			int nh = Math.Max( 1, (int)N.Get<uint>( "NumHarmonics" ) );
			var w = Kinds.Window( N.I( "WindowType" ), n, N.I( "NumberTerms" ), N.D( "Alpha" ) );
			double sw = w.Sum(), enbw = n * w.Sum( v => v * v ) / ( sw * sw ), scale = N.I( "Normalization" ) == 1 ? 2 * Math.Sqrt( n ) / sw : 1;
			double range = ( N.D( "MaxDataVal" ) - N.D( "MinDataVal" ) ) / 2, full = range * range / 2, mean = x.Average();
			// one FFT, sent out as Dft's; under Normalization 1 it comes scaled by 1/sqrt(n), which the power scale undoes
			var spectrum = Kinds.Spectrum( N, x.Select( ( v, i ) => v * w[ i ] ).ToArray(), rate );
			var pw = Enumerable.Range( 0, half + 1 ).Select( k => Math.Pow( spectrum[ k ].Magnitude * scale, 2 ) / 2 ).ToArray();
			Func<int, IEnumerable<int>> lobe = k => Enumerable.Range( k - hw, 2 * hw + 1 ).Where( b => b >= 0 && b <= half );
			Func<int, double> power = k => lobe( k ).Sum( b => pw[ b ] ) / enbw;

			int fund = Enumerable.Range( dc, Math.Max( 1, half + 1 - dc ) ).Aggregate( ( a, b ) => pw[ b ] > pw[ a ] ? b : a );
			double frac = lobe( fund ).Sum( b => b * pw[ b ] ) / lobe( fund ).Sum( b => pw[ b ] );
			var bins = Enumerable.Range( 1, nh ).Select( h => { int b = (int)Math.Round( h * frac ) % n; return b > half ? n - b : b; } ).ToArray();
			bins[ 0 ] = fund;
			m_Stats = m_Stats ?? Notify.Results( "TSLNoiseStatResults" );
			var s = m_Stats.Props;
			s[ "NumHarmonics" ] = nh;
			s[ "FundBin" ] = (uint)fund;
			s[ "FundBinFractional" ] = frac;
			for( int h = 0; h < nh; h++ )
				s[ "HarmonicBin[" + h + "]" ] = (uint)bins[ h ];

			// the bins of BinMask and those flagged Masked[X] (the handler may flag more) leave the figures when enabled
			Func<HashSet<int>> mask = () =>
			{
				var m = new HashSet<int>( N.Children.TryGetValue( "BinMask", out var bm ) ? ( (IntList)bm.Proc ).Values : new int[ 0 ] );
				m.UnionWith( N.Props.Where( i => i.Key.StartsWith( "Masked[" ) && (bool)i.Value ).Select( i => int.Parse( i.Key.Substring( 7 ).TrimEnd( ']' ) ) ) );
				return m;
			};
			bool enable = mask().Count > 0;
			var a = N.Raise( "OnBinMaskOpportunity", m_Stats.Handle, enable );
			var masked = ( a == null ? enable : (bool)a[ 4 ] ) ? mask() : new HashSet<int>();

			var signal = new HashSet<int>( bins.SelectMany( lobe ) );
			var noise = Enumerable.Range( dc, half + 1 - dc ).Where( k => !signal.Contains( k ) && !masked.Contains( k ) ).ToList();
			double avg = noise.Count == 0 ? 0 : noise.Sum( k => pw[ k ] ) / noise.Count / enbw, pNoise = avg * ( half + 1 - dc );
			double pFund = power( fund ), pHarm = bins.Skip( 1 ).Sum( power );
			int spur = Enumerable.Range( dc, half + 1 - dc ).Where( k => !lobe( fund ).Contains( k ) && !masked.Contains( k ) ).DefaultIfEmpty( fund ).Aggregate( ( i, k ) => pw[ k ] > pw[ i ] ? k : i );
			for( int h = 0; h < nh; h++ )
				s[ "Harmonic[" + h + "]" ] = Db( power( bins[ h ] ) / full );
			s[ "Fundamental" ] = Db( pFund / full );
			s[ "SNR" ] = Db( pFund / pNoise );
			s[ "THD" ] = Db( pHarm / pFund );
			s[ "SINAD" ] = Db( pFund / ( pNoise + pHarm ) );
			s[ "ENOB" ] = ( (double)s[ "SINAD" ] - 1.76 ) / 6.02;
			s[ "SFDRBin" ] = (uint)spur;
			s[ "SFDR" ] = Db( pw[ fund ] / pw[ spur ] );
			s[ "AvgNoise" ] = Db( avg / full );
			s[ "IntNoiseFloor" ] = (double)s[ "Fundamental" ] - (double)s[ "SNR" ];
			s[ "DataMean" ] = mean;
			s[ "DCDataOffset" ] = mean - ( N.D( "MaxDataVal" ) + N.D( "MinDataVal" ) ) / 2;
			Notify.Raise( N, m_Ui, "OnStatsAvailable", m_Stats.Handle );
		}
	}

	static partial class Kinds
	{
		static readonly Dictionary<string, Func<Processor>> s_Analysis = new Dictionary<string, Func<Processor>>
		{
			[ "TSLNoiseStats" ] = () => new NoiseAnalysis(),
			[ "TSLNoiseStats.BinMask" ] = () => new IntList(),
			[ "TSLRMSMeter" ] = () => new Statistic( x => new[] { Math.Sqrt( x.Average( v => v * v ) ) }, "OutputPin" ),
			[ "TSLMean" ] = () => new Statistic( x => new[] { x.Average() }, "OutputPin" ),
			[ "TSLMinMax" ] = () => new Statistic( x => new[] { x.Min(), x.Max() }, "MinOutputPin", "MaxOutputPin" ),
			[ "TSLSnippetTrigger" ] = () => new SnippetCut(),
			[ "TSLSnippetTrigger.Trigger" ] = () => new Settings( "MinimalDistance", 100, "SynchronizeTollerance", 5 ),
			[ "TSLSnippetTrigger.Snippet" ] = () => new Settings( "Size", 1024, "SamplesBefore", 512 ),
			[ "TSLPatternDetector" ] = () => new PatternMatch(),
			[ "TSLSnapshot" ] = () => new Snap(),
			[ "TSLLogger" ] = () => new Recorder(),
			[ "TSLPlayer" ] = () => new Playback(),
		};
	}
}
