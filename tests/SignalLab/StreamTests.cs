/*
 * Builds small streams in a Rig, connects sources to components and sinks, and compares each
 * output buffer with values computed in the test. The waveform generators are checked sample by
 * sample and the random ones statistically. GenericInt and GenericComplex show how ProcessData can
 * edit, hold back or replace a buffer. The arithmetic, constant-apply, conversion and routing
 * components get short fixed buffers. Everything is wired before rig.Start and read from the sinks
 * after it; SignalGen instances start disabled and are enabled once their sink is attached.
 */
using System;
using System.Linq;
using System.Numerics;
using System.Threading;
using Ixvotix.SignalLab;
using Xunit;

namespace Scientific.Tests.SignalLabTests
{
	// Streams built from the wrappers run through the native package stand-in.
	public class StreamTests
	{
		/// <summary>
		/// Real buffers are compared with a fixed 1e-9 tolerance.
		/// </summary>
		static void Near( double[] expected, double[] actual ) { FilterTests.Near( expected, actual, 1e-9 ); }

		/// <summary>
		/// Complex buffers are compared part by part, real parts first, then imaginary parts.
		/// </summary>
		static void Near( Complex[] expected, Complex[] actual )
		{
			Near( expected.Select( c => c.Real ).ToArray(), actual.Select( c => c.Real ).ToArray() );
			Near( expected.Select( c => c.Imaginary ).ToArray(), actual.Select( c => c.Imaginary ).ToArray() );
		}

		/// <summary>
		/// Shorthand for new Complex(re, im).
		/// </summary>
		static Complex C( double re, double im ) { return new Complex( re, im ); }

		[Fact]
		public void GeneratorsMakeTheirSignals()
		{
			using var rig = new Rig();
			// 125 Hz at 1 kHz: 8 samples a period, amplitude 2 around offset 1.
			Sink<double> Gen( SignalType type, double phase = 0, double asymmetry = 0 )
			{
				// 125 Hz at 1000 Hz with BufferSize 8 puts exactly one period in each buffer.
				// Amplitude 2 around offset 1 spans -1 to 3.
				var gen = rig.Add( new SignalGen { Enabled = false, SignalType = type, Frequency = 125, Amplitude = 2, Offset = 1, Phase = phase, Asymmetry = asymmetry, SampleRate = 1000, BufferSize = 8 } );
				var sink = rig.RealSink( gen.OutputPin );
				gen.Enabled = true;
				return sink;
			}
			// The fraction of a period reached at each of the 8 samples.
			var wave = Enumerable.Range( 0, 8 ).Select( n => n / 8.0 ).ToArray();
			var tone = Gen( SignalType.Tone, 90 );
			var triangle = Gen( SignalType.Triangle );
			var skewed = Gen( SignalType.Triangle, 0, 0.5 );
			var square = Gen( SignalType.Square );
			var dc = Gen( SignalType.Dc );
			var up = Gen( SignalType.SawToothUp );
			var down = Gen( SignalType.SawToothDown );
			var jaehne = Gen( SignalType.Jaehne );
			// Two generators with the same seed 5 must give identical buffers. Samples stay in
			// [-1, 3), and the mean of 4000 is expected within 0.1 of 1.
			var random = rig.Add( new RandomGen { Low = -1, High = 3, Seed = 5, SampleRate = 1e6, BufferSize = 4000 } );
			var random2 = rig.Add( new RandomGen { Low = -1, High = 3, Seed = 5, SampleRate = 1e6, BufferSize = 4000 } );
			// The measured mean must fall within 0.05 of 2, and the standard deviation within 0.05
			// of 0.5.
			var gauss = rig.Add( new GaussGen { Mean = 2, StdDev = 0.5, SampleRate = 1e6, BufferSize = 4000 } );
			var uniform = rig.RealSink( random.OutputPin ).First();
			var normal = rig.RealSink( gauss.OutputPin ).First();

			// A 90 degree phase moves the sine a quarter period ahead, hence c + 0.25. With one
			// period per buffer, the second buffer starts at the same phase as the first.
			Near( wave.Select( c => 1 + 2 * Math.Sin( 2 * Math.PI * ( c + 0.25 ) ) ).ToArray(), tone.Take( 2 )[ 1 ] );
			// The triangle starts at the minimum -1, climbs 1 per sample to 3 at n = 4, then falls
			// back.
			Near( new double[] { -1, 0, 1, 2, 3, 2, 1, 0 }, triangle.First() );
			// Asymmetry 0.5 moves the peak to n = 6. The wave rises 2/3 per sample from -1 to 3,
			// then falls 2 per sample to 1 at n = 7.
			Near( new[] { -1, -1 / 3.0, 1 / 3.0, 1, 5 / 3.0, 7 / 3.0, 3, 1 }, skewed.First() );
			// High (3) for the first half period, low (-1) for the second.
			Near( new double[] { 3, 3, 3, 3, -1, -1, -1, -1 }, square.First() );
			// Dc holds offset plus amplitude, 1 + 2 = 3.
			Near( Enumerable.Repeat( 3.0, 8 ).ToArray(), dc.First() );
			// The rising saw goes from -1 at n = 0 to 2.5 at n = 7, reaching 3 only at the next
			// period.
			Near( wave.Select( c => 1 + 2 * ( 2 * c - 1 ) ).ToArray(), up.First() );
			// The falling saw mirrors the rising one, starting at 3.
			Near( wave.Select( c => 1 + 2 * ( 1 - 2 * c ) ).ToArray(), down.First() );
			// The phase grows with n squared: sample 4 is 1 + 2 sin(pi * 16 / 64) = 1 + 2
			// sin(pi/4).
			Near( Enumerable.Range( 0, 8 ).Select( n => 1 + 2 * Math.Sin( Math.PI * n * n / 64.0 ) ).ToArray(), jaehne.First() );
			// A new SignalGen reports its configured Phase as CurrentPhase, to 9 digits.
			Assert.Equal( 90, rig.Add( new SignalGen { Phase = 90 } ).CurrentPhase, 9 );

			Assert.True( uniform.All( x => x >= -1 && x < 3 ) );
			Assert.InRange( uniform.Average(), 0.9, 1.1 );
			Assert.Equal( uniform, rig.RealSink( random2.OutputPin ).First() );
			double mean = normal.Average();
			Assert.InRange( mean, 1.95, 2.05 );
			// This is the population standard deviation around the measured mean.
			Assert.InRange( Math.Sqrt( normal.Average( x => ( x - mean ) * ( x - mean ) ) ), 0.45, 0.55 );
		}

		[Fact]
		public void UserCodeGeneratesAndProcesses()
		{
			using var rig = new Rig();
			// ProcessData runs once per buffer and writes twice each input sample into OutBuffer.
			var doubler = rig.Add( new GenericInt() );
			int calls = 0;
			doubler.ProcessData += ( s, e ) =>
			{
				for( int i = 0; i < e.OutBuffer.Size; i++ )
					e.OutBuffer[ i ] = 2 * e.InBuffer[ i ];
				// The buffer 4, 5, 6 gets SendOutputData false, so the sink receives only 2, 4, 6
				// and 14, 16, 18.
				e.SendOutputData = ++calls != 2; // the second buffer is held back
			};
			rig.Int( new[] { 1, 2, 3 }, new[] { 4, 5, 6 }, new[] { 7, 8, 9 } ).Connect( doubler.InputPin );
			var ints = rig.IntSink( doubler.OutputPin );

			var conjugate = rig.Add( new GenericComplex() );
			conjugate.ProcessData += ( s, e ) =>
			{
				for( int i = 0; i < e.InBuffer.Size; i++ )
					e.InBuffer[ i ] = Complex.Conjugate( e.InBuffer[ i ] );
				// The handler conjugates in place and assigns InBuffer as OutBuffer; the sink
				// still receives the conjugates.
				e.OutBuffer = e.InBuffer; // hands back another buffer than the one offered
			};
			rig.Complex( new[] { C( 1, 2 ), C( -3, 4 ) } ).Connect( conjugate.InputPin );
			var complex = rig.ComplexSink( conjugate.OutputPin );
			rig.Start();

			var got = ints.Take( 2 );
			Assert.Equal( new[] { 2, 4, 6 }, got[ 0 ] );
			Assert.Equal( new[] { 14, 16, 18 }, got[ 1 ] );
			Near( new[] { C( 1, -2 ), C( -3, -4 ) }, complex.First() );
			Thread.Sleep( 100 ); // Finished stopped both generators
			// Checked after the pause, so any later extra buffer would raise these counts.
			Assert.Equal( 2, ints.Count );
			Assert.Equal( 1, complex.Count );
		}

		[Fact]
		public void RealArithmetic()
		{
			using var rig = new Rig();
			double[] a = { 1, -2, 3, -4 }, b = { 2, 4, -1, 0.5 };
			var (pa, pb) = rig.Real( a, b );
			var add = rig.Add( new Add() );
			// pa feeds two of Add's three inputs, so it sums a + b + a, e.g. -4 + 0.5 - 4 = -7.5.
			pa.Connect( add.InputPins.Add() );
			pb.Connect( add.InputPins.Add() );
			pa.Connect( add.InputPins.Add() );
			var sub = rig.Add( new Subtract() );
			pa.Connect( sub.PositiveInputPin );
			pb.Connect( sub.NegativeInputPin );
			var mul = rig.Add( new Multiply() );
			pa.Connect( mul.InputPins.Add() );
			pb.Connect( mul.InputPins.Add() );
			var div = rig.Add( new Divide() );
			pa.Connect( div.DivisibleInputPin );
			pb.Connect( div.DividerInputPin );
			var abs = rig.Add( new Abs() );
			pa.Connect( abs.InputPin );
			Sink<double> Const( RealApplyOperation op )
			{
				var k = rig.Add( new ApplyRealConst { ApplyOperation = op, Value = 2 } );
				pa.Connect( k.InputPin );
				return rig.RealSink( k.OutputPin );
			}
			// Indexes 0 to 4 are the two-input operations and Abs; indexes 5 to 11 apply the
			// constant 2 in the listed order.
			var sinks = new[] { rig.RealSink( add.OutputPin ), rig.RealSink( sub.OutputPin ), rig.RealSink( mul.OutputPin ), rig.RealSink( div.OutputPin ), rig.RealSink( abs.OutputPin ),
				Const( RealApplyOperation.Add ), Const( RealApplyOperation.Subtract ), Const( RealApplyOperation.SubtractConst ), Const( RealApplyOperation.Multiply ),
				Const( RealApplyOperation.Divide ), Const( RealApplyOperation.DivideConst ), Const( RealApplyOperation.Set ) };
			rig.Start();

			Near( new double[] { 4, 0, 5, -7.5 }, sinks[ 0 ].First() );
			Near( new double[] { -1, -6, 4, -4.5 }, sinks[ 1 ].First() );
			Near( new double[] { 2, -8, -3, -2 }, sinks[ 2 ].First() );
			Near( new double[] { 0.5, -0.5, -3, -8 }, sinks[ 3 ].First() );
			Near( new double[] { 1, 2, 3, 4 }, sinks[ 4 ].First() );
			Near( new double[] { 3, 0, 5, -2 }, sinks[ 5 ].First() );
			// Subtract takes the constant from the sample (1 - 2 = -1); SubtractConst takes the
			// sample from the constant (2 - 1 = 1).
			Near( new double[] { -1, -4, 1, -6 }, sinks[ 6 ].First() );
			Near( new double[] { 1, 4, -1, 6 }, sinks[ 7 ].First() );
			Near( new double[] { 2, -4, 6, -8 }, sinks[ 8 ].First() );
			// Divide is sample over constant (-4 / 2 = -2); DivideConst is constant over sample (2
			// / -4 = -0.5).
			Near( new double[] { 0.5, -1, 1.5, -2 }, sinks[ 9 ].First() );
			Near( new double[] { 2, -1, 2 / 3.0, -0.5 }, sinks[ 10 ].First() );
			Near( new double[] { 2, 2, 2, 2 }, sinks[ 11 ].First() );
		}

		[Fact]
		public void ComplexAndIntegerArithmetic()
		{
			using var rig = new Rig();
			Complex[] a = { C( 1, 2 ), C( 3, -1 ) }, b = { C( 0, 1 ), C( 2, 2 ) };
			var pa = rig.Complex( a );
			var pb = rig.Complex( b );
			var add = rig.Add( new AddComplex() );
			pa.Connect( add.InputPins.Add() );
			pb.Connect( add.InputPins.Add() );
			var sub = rig.Add( new SubtractComplex() );
			pa.Connect( sub.PositiveInputPin );
			pb.Connect( sub.NegativeInputPin );
			var mul = rig.Add( new MultiplyComplex() );
			pa.Connect( mul.InputPins.Add() );
			pb.Connect( mul.InputPins.Add() );
			var div = rig.Add( new DivideComplex() );
			pa.Connect( div.DivisibleInputPin );
			pb.Connect( div.DividerInputPin );
			// Multiplying by i rotates each sample 90 degrees: (1 + 2i)i = -2 + i.
			var rotate = rig.Add( new ApplyComplexConst { ApplyOperation = ComplexApplyOperation.Multiply, RealValue = 0, ImagValue = 1 } );
			pa.Connect( rotate.InputPin );
			// The expected output is the conjugates in reverse order: (1, 2) and (3, -1) become
			// (3, 1) then (1, -2).
			var conj = rig.Add( new Conjugate { Flip = true } );
			pa.Connect( conj.InputPin );
			var sinks = new[] { add.OutputPin, sub.OutputPin, mul.OutputPin, div.OutputPin, rotate.OutputPin, conj.OutputPin }.Select( rig.ComplexSink ).ToArray();

			var ints = rig.Int( new[] { 12, -7, 5 } );
			Sink<int> Const( IntApplyOperation op, int value )
			{
				var k = rig.Add( new ApplyIntConst { ApplyOperation = op, Value = value } );
				ints.Connect( k.InputPin );
				return rig.IntSink( k.OutputPin );
			}
			var intSinks = new[] { Const( IntApplyOperation.Add, 3 ), Const( IntApplyOperation.SubtractConst, 3 ), Const( IntApplyOperation.Divide, 2 ),
				Const( IntApplyOperation.And, 6 ), Const( IntApplyOperation.Xor, 1 ), Const( IntApplyOperation.LShift, 2 ), Const( IntApplyOperation.RShift, 1 ), Const( IntApplyOperation.Set, 9 ) };
			rig.Start();

			Near( new[] { C( 1, 3 ), C( 5, 1 ) }, sinks[ 0 ].First() );
			Near( new[] { C( 1, 1 ), C( 1, -3 ) }, sinks[ 1 ].First() );
			// (1 + 2i)(i) = -2 + i and (3 - i)(2 + 2i) = 6 + 4i + 2 = 8 + 4i.
			Near( new[] { C( -2, 1 ), C( 8, 4 ) }, sinks[ 2 ].First() );
			// (1 + 2i) / i = (1 + 2i)(-i) = 2 - i.
			Near( new[] { C( 2, -1 ), C( 0.5, -1 ) }, sinks[ 3 ].First() );
			Near( new[] { C( -2, 1 ), C( 1, 3 ) }, sinks[ 4 ].First() );
			Near( new[] { C( 3, 1 ), C( 1, -2 ) }, sinks[ 5 ].First() );
			Assert.Equal( new[] { 15, -4, 8 }, intSinks[ 0 ].First() );
			// SubtractConst is constant minus sample: 3 - 12 = -9 and 3 - (-7) = 10.
			Assert.Equal( new[] { -9, 10, -2 }, intSinks[ 1 ].First() );
			// Division truncates toward zero: -7 / 2 gives -3 and 5 / 2 gives 2.
			Assert.Equal( new[] { 6, -3, 2 }, intSinks[ 2 ].First() );
			// In two's complement -7 ends in ...1001, so AND with 6 (0110) is 0.
			Assert.Equal( new[] { 4, 0, 4 }, intSinks[ 3 ].First() );
			Assert.Equal( new[] { 13, -8, 4 }, intSinks[ 4 ].First() );
			Assert.Equal( new[] { 48, -28, 20 }, intSinks[ 5 ].First() );
			// Unlike Divide, the right shift rounds -3.5 down to -4.
			Assert.Equal( new[] { 6, -4, 2 }, intSinks[ 6 ].First() );
			Assert.Equal( new[] { 9, 9, 9 }, intSinks[ 7 ].First() );
		}

		[Fact]
		public void ConversionsAndRouting()
		{
			using var rig = new Rig();
			// a mixes signs, a value above 1, one below it and a half; b holds phases in radians.
			double[] a = { 2, -0.5, 100, 0.26 }, b = { 0, Math.PI / 2, Math.PI, 1 };
			var (pa, pb) = rig.Real( a, b );
			var toComplex = rig.Add( new RealToComplex() );
			pa.Connect( toComplex.RealInputPin );
			pb.Connect( toComplex.ImagInputPin );
			var polar = rig.Add( new PolarToCart() );
			pa.Connect( polar.MagnInputPin );
			pb.Connect( polar.PhaseInputPin );
			var complexSinks = new[] { toComplex.OutputPin, polar.OutputPin }.Select( rig.ComplexSink ).ToArray();
			var truncate = rig.Add( new RealToInt() );
			// Truncation turns -0.5 into 0, while Round gives -1, i.e. halves go away from zero.
			var round = rig.Add( new RealToInt { Round = true } );
			pa.Connect( truncate.InputPin );
			pa.Connect( round.InputPin );
			// Power mode is 10 log10 |x|; Amplitude mode is 20 log10 |x|, so 100 gives 40.
			var power = rig.Add( new RealTodB() );
			var amplitude = rig.Add( new RealTodB { Mode = LdBMode.Amplitude } );
			// With Level 1, samples above it become 5 and the rest -5: 2 and 100 go high, -0.5 and
			// 0.26 go low.
			var square = rig.Add( new ToSquare { Level = 1, High = 5, Low = -5 } );
			var on = rig.Add( new Switch() );
			var off = rig.Add( new Switch { Enabled = false } );
			foreach( var k in new Ixvotix.BasicLab.CommonRealFilter[] { power, amplitude, square } )
				pa.Connect( k.InputPin );
			pa.Connect( on.InputPin );
			pa.Connect( off.InputPin );
			var realSinks = new[] { power.OutputPin, amplitude.OutputPin, square.OutputPin, on.OutputPin, off.OutputPin }.Select( rig.RealSink ).ToArray();
			var intSinks = new[] { truncate.OutputPin, round.OutputPin }.Select( rig.IntSink ).ToArray();
			var toReal = rig.Add( new IntToReal() );
			rig.Int( new[] { 3, -4 } ).Connect( toReal.InputPin );
			var fromInt = rig.RealSink( toReal.OutputPin );

			var stream = rig.Add( new ComplexToReal() );
			rig.Complex( new[] { C( 1, 0 ), C( 2, 0 ), C( 3, 0 ) }, new[] { C( 4, 0 ), C( 5, 0 ), C( 6, 0 ) } ).Connect( stream.InputPin );
			// Regroups the two 3-sample buffers into three 2-sample buffers.
			var repack = rig.Add( new Repack { BufferSize = 2 } );
			var delay = rig.Add( new DelayLine() );
			// Two leading zeros shift the stream while keeping 3-sample buffers: 0, 0, 1 and then
			// 2, 3, 4.
			delay.DelayValue.Samples = 2;
			stream.RealOutputPin.Connect( repack.InputPin );
			stream.RealOutputPin.Connect( delay.InputPin );
			var repacked = rig.RealSink( repack.OutputPin );
			var delayed = rig.RealSink( delay.OutputPin );
			rig.Start();

			Near( a.Zip( b, ( x, y ) => C( x, y ) ).ToArray(), complexSinks[ 0 ].First() );
			// Magnitude a and phase b match Complex.FromPolarCoordinates; for example -0.5 at pi/2
			// gives -0.5i.
			Near( a.Zip( b, Complex.FromPolarCoordinates ).ToArray(), complexSinks[ 1 ].First() );
			Assert.Equal( new[] { 2, 0, 100, 0 }, intSinks[ 0 ].First() );
			Assert.Equal( new[] { 2, -1, 100, 0 }, intSinks[ 1 ].First() );
			Near( a.Select( x => 10 * Math.Log10( Math.Abs( x ) ) ).ToArray(), realSinks[ 0 ].First() );
			Near( new[] { 20 * Math.Log10( 2 ), 20 * Math.Log10( 0.5 ), 40, 20 * Math.Log10( 0.26 ) }, realSinks[ 1 ].First() );
			Near( new double[] { 5, -5, 5, -5 }, realSinks[ 2 ].First() );
			Near( a, realSinks[ 3 ].First() );
			Near( new double[] { 3, -4 }, fromInt.First() );
			var packs = repacked.Take( 3 );
			Near( new double[] { 1, 2 }, packs[ 0 ] );
			Near( new double[] { 3, 4 }, packs[ 1 ] );
			Near( new double[] { 5, 6 }, packs[ 2 ] );
			var late = delayed.Take( 2 );
			Near( new double[] { 0, 0, 1 }, late[ 0 ] );
			Near( new double[] { 2, 3, 4 }, late[ 1 ] );
			// The disabled Switch never delivers a buffer.
			Assert.Equal( 0, realSinks[ 4 ].Count );
		}
	}
}
