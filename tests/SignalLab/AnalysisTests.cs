using System;
using System.Linq;
using System.Numerics;
using System.Threading;
using Ixvotix.SignalLab;
using Xunit;

namespace Scientific.Tests.SignalLabTests
{
	// NoiseStats, RMSMeter, Mean and MinMax on buffers made here.
	public class AnalysisTests
	{
		// A tone of amplitude 10000 on bin 50 of 1024 and Gaussian noise of deviation 10 (SNR 10*log10(5e7/100) = 57 dB),
		// plus a spur of amplitude 1000 on bin 77 when asked.
		static double[] Tone( bool spur )
		{
			var random = new Random( 7 );
			return Enumerable.Range( 0, 1024 ).Select( n => 10000 * Math.Sin( 2 * Math.PI * 50 * n / 1024 ) + ( spur ? 1000 * Math.Sin( 2 * Math.PI * 77 * n / 1024 ) : 0 )
				+ 10 * Math.Sqrt( -2 * Math.Log( 1 - random.NextDouble() ) ) * Math.Cos( 2 * Math.PI * random.NextDouble() ) ).ToArray();
		}

		// The figures of one NoiseStats run (SNR, SFDR bin, fundamental bin and dBFS, ENOB, SINAD, mean) with the bins of
		// mask; a BinMaskOpportunity handler, if enable is given, flags bin 'flag' Masked, enables the mask or not and
		// keeps the first two harmonic bins.
		static double[] Stats( double[] data, int[] mask = null, bool? enable = null, int flag = -1, int[] harmonicBins = null )
		{
			using var rig = new Rig();
			var stats = rig.Add( new NoiseStats() );
			foreach( int bin in mask ?? new int[ 0 ] )
				stats.BinMask.Add( bin );
			if( enable != null )
				stats.BinMaskOpportunity += ( s, e ) =>
				{
					for( uint i = 0; harmonicBins != null && i < 2; i++ )
						harmonicBins[ i ] = (int)e.Harmonics.get_HarmonicBin( i );
					if( flag >= 0 )
						stats.set_Masked( (uint)flag, true );
					e.EnableBinMask = enable.Value;
				};
			double[] result = null;
			var done = new ManualResetEventSlim();
			stats.StatsAvailable += ( s, e ) =>
			{
				result = new[] { e.Stats.SNR, e.Stats.SFDRBin, e.Stats.FundBin, e.Stats.Fundamental, e.Stats.ENOB, e.Stats.SINAD, e.Stats.DataMean };
				done.Set();
			};
			rig.Real( data ).Item1.Connect( stats.InputPin );
			rig.Start();
			Assert.True( done.Wait( 5000 ) );
			return result;
		}

		[Fact]
		public void NoiseStatsFindsTheToneAndItsNoise()
		{
			var data = Tone( false );
			double noise = Enumerable.Range( 0, 1024 ).Select( n => data[ n ] - 10000 * Math.Sin( 2 * Math.PI * 50 * n / 1024 ) ).Select( v => v * v ).Average();
			var r = Stats( data );
			Assert.Equal( 10 * Math.Log10( 5e7 / noise ), r[ 0 ], 0 );
			Assert.Equal( 50, r[ 2 ] );
			Assert.Equal( 20 * Math.Log10( 10000 / 32767.0 ), r[ 3 ], 1 );
			Assert.Equal( ( r[ 5 ] - 1.76 ) / 6.02, r[ 4 ], 9 );
			Assert.Equal( data.Average(), r[ 6 ], 9 );

			// The spectrum it computes goes out as Dft's does: rectangular window, unitary scaling, the first half's magnitudes.
			using var rig = new Rig();
			var stats = rig.Add( new NoiseStats() );
			rig.Real( data ).Item1.Connect( stats.InputPin );
			var sink = rig.RealSink( stats.SpectrumOutputPin );
			rig.Start();
			var spectrum = sink.First();
			Assert.Equal( 512, spectrum.Length );
			foreach( int k in new[] { 0, 50, 77 } )
				Assert.Equal( Enumerable.Range( 0, 1024 ).Aggregate( Complex.Zero, ( sum, n ) => sum + data[ n ] * Complex.FromPolarCoordinates( 1, -2 * Math.PI * k * n / 1024 ) ).Magnitude / 32, spectrum[ k ], 6 );
		}

		[Fact]
		public void BinMaskTakesBinsOutOfTheNoise()
		{
			var data = Tone( true );
			var spur = Stats( data );
			Assert.Equal( 77, spur[ 1 ] );
			Assert.InRange( spur[ 0 ], 19, 21 ); // the spur counts as noise: 10*log10(5e7/5e5) = 20 dB
			var masked = Stats( data, new[] { 77 } );
			Assert.InRange( masked[ 0 ], 55, 59 );
			Assert.NotEqual( 77, masked[ 1 ] );
			var bins = new int[ 2 ];
			Assert.InRange( Stats( data, new[] { 77 }, false, -1, bins )[ 0 ], 19, 21 );
			Assert.Equal( new[] { 50, 100 }, bins );
			Assert.InRange( Stats( data, null, true, 77 )[ 0 ], 55, 59 );
		}

		[Fact]
		public void MetersGiveRmsMeanAndExtremes()
		{
			using var rig = new Rig();
			// 10 periods of a sine of amplitude 1000 around 250
			var data = Enumerable.Range( 0, 1000 ).Select( n => 250 + 1000 * Math.Sin( 2 * Math.PI * n / 100 ) ).ToArray();
			var rms = rig.Add( new RMSMeter() );
			var mean = rig.Add( new Mean() );
			var minMax = rig.Add( new MinMax() );
			double r = 0, m = 0, lo = 0, hi = 0;
			var done = new CountdownEvent( 3 );
			rms.ValueChange += ( s, v ) => { r = v; done.Signal(); };
			mean.ValueChange += ( s, v ) => { m = v; done.Signal(); };
			minMax.ValueChange += ( s, a, b ) => { lo = a; hi = b; done.Signal(); };
			var input = rig.Real( data ).Item1;
			input.Connect( rms.InputPin );
			input.Connect( mean.InputPin );
			input.Connect( minMax.InputPin );
			var max = rig.RealSink( minMax.MaxOutputPin );
			rig.Start();
			Assert.True( done.Wait( 5000 ) );
			Assert.Equal( Math.Sqrt( 1000 * 1000 / 2.0 + 250 * 250 ), r, 6 );
			Assert.Equal( 250, m, 6 );
			Assert.Equal( data.Min(), lo );
			Assert.Equal( data.Max(), hi );
			Assert.Equal( new[] { data.Max() }, max.First() );
			Assert.Equal( Ixvotix.BasicLab.SynchronizeType.Threads, rms.SynchronizeType );
		}
	}
}
