/*
 * Checks SignalLab filters by pushing buffers through a Rig and comparing the outputs with
 * closed-form results. It also checks the tap designs chosen by FilterType, WindowType, Order and
 * IIRFilterType before any stream arrives. Tone builds the cosine inputs, Amplitude measures one
 * component of an output, Near compares arrays sample by sample, and Through wires a buffer into a
 * filter and returns its sink.
 */
using System;
using System.Linq;
using Ixvotix.BasicLab;
using Ixvotix.SignalLab;
using OpenWire.Proxy;
using Xunit;

namespace Scientific.Tests.SignalLabTests
{
	// The filters run on buffers made here (sampled at the rig's 1 MHz).
	public class FilterTests
	{
		internal static double[] Tone( int n, double hz, double amplitude = 1, double phase = 0 )
		{
			// Sample i is amplitude·cos(2π·hz·i/1e6 + phase), so a 10 kHz tone repeats every 100
			// samples.
			return Enumerable.Range( 0, n ).Select( i => amplitude * Math.Cos( 2 * Math.PI * hz * i / 1e6 + phase ) ).ToArray();
		}

		// The amplitude of the hz component over the last 2000 samples (whole periods for the tones used here).
		internal static double Amplitude( double[] x, double hz )
		{
			var tail = x.Skip( x.Length - 2000 ).ToArray();
			// Correlates the tail with a cosine and a sine at hz, takes the length of that pair
			// and scales it by 2/N. For a unit cosine with whole periods in the 2000 samples, this
			// gives 1.
			return 2 * Math.Sqrt( Math.Pow( tail.Select( ( v, i ) => v * Math.Cos( 2 * Math.PI * hz * i / 1e6 ) ).Sum(), 2 )
				+ Math.Pow( tail.Select( ( v, i ) => v * Math.Sin( 2 * Math.PI * hz * i / 1e6 ) ).Sum(), 2 ) ) / tail.Length;
		}

		internal static void Near( double[] expected, double[] actual, double tolerance = 1e-6 )
		{
			Assert.Equal( expected.Length, actual.Length );
			for( int i = 0; i < expected.Length; i++ )
				Assert.True( Math.Abs( expected[ i ] - actual[ i ] ) <= tolerance, $"[{i}] expected {expected[ i ]}, got {actual[ i ]}" );
		}

		// Runs x through the filter (input and output pins) and gives what came out.
		internal static Sink<double> Through( Rig rig, double[] x, SinkPin input, SourcePin output )
		{
			// Each call adds its own source and sink, so several filters can share one rig and a
			// single Start.
			rig.Real( x ).Item1.Connect( input );
			return rig.RealSink( output );
		}

		[Fact]
		public void FiltersPassStopAndApplyTheirTaps()
		{
			using var rig = new Rig();
			var two = Tone( 4000, 10e3 ).Zip( Tone( 4000, 300e3 ), ( a, b ) => a + b ).ToArray();
			var lowPass = rig.Add( new LowPass { Frequency = 100e3 } );
			var bandStop = rig.Add( new BandStop { FreqLow = 100e3, FreqHigh = 200e3, FilterType = FilterType.BiquadIIR, Order = 4 } );
			var fir = rig.Add( new Fir() );
			var iir = rig.Add( new Iir() );
			fir.Taps.Add( 0.5 );
			fir.Taps.Add( 0.5 );
			iir.Taps.Add( 1, 1 ); // a0, b0
			iir.Taps.Add( -0.5, 0 ); // a1, b1: y[n] = x[n] + 0.5 y[n-1]
			var copy = rig.Add( new Fir { InternalData = fir.InternalData } ); // the taps travel in InternalData
			var forward = rig.Add( new CombFilter { Delay = 2, Coefficient = 0.5 } );
			var back = rig.Add( new CombFilter { Delay = 2, Coefficient = 0.5, Feed = CombFeed.Back } );
			var removeDC = rig.Add( new RemoveDC() );
			var median = rig.Add( new Median() );
			var window = rig.Add( new ApplyWindow { WindowType = ExtendedWindowType.wtHann } );
			double gain = 0;
			window.WindowCalculated += ( s, v ) => gain = v;
			// Fed an impulse, each recursive or comb filter outputs its impulse response: 1, 0.5,
			// 0.25 and so on for the IIR, a single 0.5 echo two samples later for the feed-forward
			// comb, and repeated echoes every two samples for the feedback comb.
			var impulse = new double[] { 1, 0, 0, 0, 0 };
			var low = Through( rig, two, lowPass.InputPin, lowPass.OutputPin );
			var stopped = Through( rig, two.Zip( Tone( 4000, 150e3 ), ( a, b ) => a + b ).ToArray(), bandStop.InputPin, bandStop.OutputPin );
			var averaged = Through( rig, new double[] { 1, 3, 5, 7 }, fir.InputPin, fir.OutputPin );
			var copied = Through( rig, new double[] { 1, 3, 5, 7 }, copy.InputPin, copy.OutputPin );
			var recursive = Through( rig, impulse, iir.InputPin, iir.OutputPin );
			var combed = Through( rig, impulse, forward.InputPin, forward.OutputPin );
			var fedBack = Through( rig, impulse, back.InputPin, back.OutputPin );
			var centred = Through( rig, Tone( 4000, 10e3 ).Select( v => v + 3 ).ToArray(), removeDC.InputPin, removeDC.OutputPin );
			var despiked = Through( rig, new double[] { 1, 1, 9, 1, 2, 2, 2 }, median.InputPin, median.OutputPin );
			var windowed = Through( rig, new double[] { 2, 2, 2, 2, 2 }, window.InputPin, window.OutputPin );
			rig.Start();

			// The linear-phase FIR of 41 taps delays by 20 samples and keeps only the tone under its cut-off.
			Near( Tone( 4000, 10e3, 1, -2 * Math.PI * 10e3 * 20 / 1e6 ).Skip( 41 ).ToArray(), low.First().Skip( 41 ).ToArray(), 1e-3 );
			// The added 150 kHz tone lies in the stop band and must drop below 0.01, while 10 kHz
			// and 300 kHz pass at near unit amplitude.
			var notched = stopped.First();
			Assert.InRange( Amplitude( notched, 10e3 ), 0.99, 1.01 );
			Assert.InRange( Amplitude( notched, 150e3 ), 0, 0.01 );
			Assert.InRange( Amplitude( notched, 300e3 ), 0.99, 1.01 );
			// Two taps of 0.5 average each sample with the one before it, starting from 0: 0.5,
			// then (1+3)/2 = 2, (3+5)/2 = 4 and (5+7)/2 = 6.
			Near( new[] { 0.5, 2, 4, 6 }, averaged.First() );
			Near( new[] { 0.5, 2, 4, 6 }, copied.First() );
			Near( new[] { 1, 0.5, 0.25, 0.125, 0.0625 }, recursive.First() );
			Near( new[] { 1, 0, 0.5, 0, 0 }, combed.First() );
			Near( new[] { 1, 0, 0.5, 0, 0.25 }, fedBack.First() );
			// The first 2000 samples are skipped so that only settled output is checked: the
			// offset of 3 is gone and the tone keeps its amplitude.
			var tail = centred.First().Skip( 2000 ).ToArray();
			Assert.InRange( tail.Average(), -0.01, 0.01 );
			Assert.InRange( Amplitude( tail, 10e3 ), 0.99, 1.01 );
			Assert.DoesNotContain( 9.0, despiked.First() );
			// A five-point Hann window is 0, 0.5, 1, 0.5, 0, so a constant 2 becomes 0, 1, 2, 1,
			// 0; the reported 0.4 equals the window's mean, 2/5.
			Near( new[] { 0, 1, 2, 1, 0.0 }, windowed.First() );
			Assert.Equal( 0.4, gain, 6 );
		}

		// Taps are designed for 44.1 kHz until a stream brings its own rate.
		[Fact]
		public void FilterTypeWindowAndIirKindChooseTheDesignAndWindow()
		{
			using var rig = new Rig();
			double[] Taps( SimpleFilter f ) => Enumerable.Range( 0, f.TapsCount ).Select( f.get_Taps ).ToArray();
			// A default LowPass has 41 taps that sum to 1 with a first tap of 0, while a
			// Rectangular window gives a nonzero first tap.
			var blackman = Taps( rig.Add( new LowPass() ) );
			Assert.Equal( 41, blackman.Length );
			Assert.Equal( 1, blackman.Sum(), 9 ); // unit gain at DC
			Assert.Equal( 0, blackman[ 0 ], 9 );
			Assert.NotEqual( 0, rig.Add( new LowPass { WindowType = WindowType.Rectangular } ).get_Taps( 0 ), 3 );
			// The sum of the taps is each design's gain at DC: 0 for the high pass and band pass,
			// 1 for the band stop.
			Assert.Equal( 0, Taps( rig.Add( new HighPass { Frequency = 10e3 } ) ).Sum(), 9 );
			Assert.Equal( 0, Taps( rig.Add( new BandPass { FreqHigh = 15e3 } ) ).Sum(), 4 );
			Assert.Equal( 1, Taps( rig.Add( new BandStop { FreqHigh = 15e3 } ) ).Sum(), 9 );
			// IIR: b0..b4 then a0..a4; as biquads two sections of b0..b2, a0..a2; each kind its own design.
			var butterworth = Taps( rig.Add( new LowPass { FilterType = FilterType.IIR, Order = 4 } ) );
			Assert.Equal( 10, butterworth.Length );
			// For a 4th-order IIR the first five taps are b and the last five are a, so the DC
			// gain is the ratio of their sums, 1; the biquad form holds two sections of six.
			Assert.Equal( 1, butterworth.Take( 5 ).Sum() / butterworth.Skip( 5 ).Sum(), 9 );
			Assert.Equal( 12, rig.Add( new LowPass { FilterType = FilterType.BiquadIIR, Order = 4 } ).TapsCount );
			var bessel = Taps( rig.Add( new LowPass { FilterType = FilterType.IIR, Order = 4, IIRFilterType = IIRFilterType.Bessel } ) );
			var chebyshev = Taps( rig.Add( new LowPass { FilterType = FilterType.IIR, Order = 4, IIRFilterType = IIRFilterType.Chebyshev } ) );
			Assert.NotEqual( butterworth, bessel );
			Assert.NotEqual( butterworth, chebyshev );
			Assert.NotEqual( bessel, chebyshev );
			// ApplyWindow: a cosine sum of one term is flat; the default (Kaiser) narrows as Alpha grows.
			var ones = Enumerable.Repeat( 1.0, 5 ).ToArray();
			var flat = rig.Add( new ApplyWindow { WindowType = ExtendedWindowType.wtCosineSum, NumberTerms = 1 } );
			var wide = rig.Add( new ApplyWindow() );
			var narrow = rig.Add( new ApplyWindow { Alpha = 6 } );
			var flatOut = Through( rig, ones, flat.InputPin, flat.OutputPin );
			var wideOut = Through( rig, ones, wide.InputPin, wide.OutputPin );
			var narrowOut = Through( rig, ones, narrow.InputPin, narrow.OutputPin );
			rig.Start();
			Near( ones, flatOut.First() );
			// The first output sample of an all-ones input is the window's edge value: 0.75 to 0.8
			// at the default Alpha and 0.01 to 0.02 at Alpha 6.
			Assert.InRange( wideOut.First()[ 0 ], 0.75, 0.8 );
			Assert.InRange( narrowOut.First()[ 0 ], 0.01, 0.02 );
		}
	}
}
