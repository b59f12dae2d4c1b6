/*
 * Checks the transform components against closed-form results on buffers built here with Tone: a
 * 64-sample unit cosine at bin 5, an 8-sample ramp 1..8 and a few hand-picked complex bins. Each
 * forward output pin is also connected to its inverse where one exists, so one rig.Start runs both
 * directions and the round trip is compared with the input. The second test changes one Dft
 * setting per instance and checks how it shapes the spectrum pins.
 */
using System;
using System.Linq;
using System.Numerics;
using Ixvotix.BasicLab;
using Ixvotix.SignalLab;
using Xunit;
using static Scientific.Tests.SignalLabTests.FilterTests;

namespace Scientific.Tests.SignalLabTests
{
	// The transforms run on buffers made here (sampled at the rig's 1 MHz).
	public class TransformTests
	{
		/// <summary>
		/// 5 * 1e6 / 64 = 78125 Hz fits exactly 5 cycles into 64 samples, so the energy lands on
		/// one bin pair.
		/// </summary>
		const double Bin5 = 5 * 1e6 / 64; // bin 5 of a 64-point transform

		static double[] Re( Complex[] c ) { return c.Select( v => v.Real ).ToArray(); }
		static double[] Im( Complex[] c ) { return c.Select( v => v.Imaginary ).ToArray(); }

		[Fact]
		public void TransformsFindTheToneAndRoundTrip()
		{
			using var rig = new Rig();
			var tone = Tone( 64, Bin5 );
			var ramp = Enumerable.Range( 1, 8 ).Select( v => (double)v ).ToArray();
			var dft = rig.Add( new Dft() );
			var inverseDft = rig.Add( new InverseDft() );
			var inverseComplex = rig.Add( new InverseComplexDft() );
			var dct = rig.Add( new Dct() );
			var inverseDct = rig.Add( new InverseDct() );
			var haar = rig.Add( new Haar() );
			var inverseHaar = rig.Add( new InverseHaar() );
			var hilbert = rig.Add( new Hilbert { BufferSize = 64 } );
			var power = rig.Add( new PowerSpectrum() );
			var magnitude = rig.Add( new PowerSpectrum { Magnitude = true, ProcessHalf = true } );
			// 400 samples at 1 MHz hold exactly 5 cycles of 12.5 kHz, so the single bin recovers
			// amplitude 2.5 and phase 0.3 exactly.
			var goertzel = rig.Add( new GoertzOne { Frequency = 12.5e3 } );
			FrequencyEventArgs found = null;
			ComplexNotifyEventArgs calculated = null;
			dft.FrequencyResult += ( s, e ) => found = e;
			goertzel.Calculate += ( s, e ) => calculated = e;

			rig.Real( tone ).Item1.Connect( dft.InputPin );
			var spectrum = rig.ComplexSink( dft.OutputPin );
			var frequency = rig.RealSink( dft.FrequencyOutputPin );
			dft.OutputPin.Connect( inverseDft.InputPin );
			var tone2 = rig.RealSink( inverseDft.OutputPin );
			// A single bin 3 of height 8 in an 8-point inverse gives the unit exponential e^(2 pi
			// i 3n/8), so the inverse divides by N.
			rig.Complex( Enumerable.Range( 0, 8 ).Select( k => new Complex( k == 3 ? 8 : 0, 0 ) ).ToArray() ).Connect( inverseComplex.InputPin );
			var exponential = rig.ComplexSink( inverseComplex.OutputPin );
			rig.Real( ramp ).Item1.Connect( dct.InputPin );
			var cosines = rig.RealSink( dct.OutputPin );
			dct.OutputPin.Connect( inverseDct.InputPin );
			var ramp2 = rig.RealSink( inverseDct.OutputPin );
			rig.Real( ramp ).Item1.Connect( haar.InputPin );
			var coarse = rig.RealSink( haar.CoarseOutputPin );
			var detail = rig.RealSink( haar.DetailOutputPin );
			haar.CoarseOutputPin.Connect( inverseHaar.CoarseInputPin );
			haar.DetailOutputPin.Connect( inverseHaar.DetailInputPin );
			var ramp3 = rig.RealSink( inverseHaar.OutputPin );
			rig.Real( tone ).Item1.Connect( hilbert.InputPin );
			var analytic = rig.ComplexSink( hilbert.OutputPin );
			var shifted = rig.RealSink( hilbert.ShiftedOutputPin );
			// Power is |z| squared: 25, 1, 0, 4. Magnitude with ProcessHalf keeps the first two
			// bins, 5 and 1.
			var bins = rig.Complex( new[] { new Complex( 3, 4 ), 1, 0, new Complex( 0, 2 ) } );
			bins.Connect( power.InputPin );
			bins.Connect( magnitude.InputPin );
			var powers = rig.RealSink( power.OutputPin );
			var magnitudes = rig.RealSink( magnitude.OutputPin );
			rig.Real( Tone( 400, 12.5e3, 2.5, 0.3 ) ).Item1.Connect( goertzel.InputPin );
			var amplitude = rig.RealSink( goertzel.SpectrumOutputPin );
			rig.Start();

			// A unit cosine at bin 5 of 64 gives 32 at bins 5 and 59, nothing elsewhere; its inverse is the cosine.
			Near( Enumerable.Range( 0, 64 ).Select( k => k == 5 || k == 59 ? 32.0 : 0 ).ToArray(), spectrum.First().Select( c => c.Magnitude ).ToArray() );
			Assert.Equal( new[] { Bin5 }, frequency.First() );
			// MaxFrequency is half the 1 MHz sample rate.
			Assert.Equal( new[] { Bin5, 5e5 }, new[] { found.Frequency, found.MaxFrequency } );
			Near( tone, tone2.First() );
			var e = exponential.First();
			Near( Enumerable.Range( 0, 8 ).Select( n => Math.Cos( 2 * Math.PI * 3 * n / 8 ) ).ToArray(), Re( e ) );
			Near( Enumerable.Range( 0, 8 ).Select( n => Math.Sin( 2 * Math.PI * 3 * n / 8 ) ).ToArray(), Im( e ) );
			// The orthonormal DCT-II and its inverse; one level of Haar: pair sums and differences over sqrt 2.
			Near( Enumerable.Range( 0, 8 ).Select( k => Math.Sqrt( ( k == 0 ? 1.0 : 2.0 ) / 8 ) * ramp.Select( ( v, n ) => v * Math.Cos( Math.PI * ( n + 0.5 ) * k / 8 ) ).Sum() ).ToArray(), cosines.First(), 1e-5 );
			Near( ramp, ramp2.First(), 1e-5 );
			// The pairs (1, 2), (3, 4), (5, 6), (7, 8) sum to 3, 7, 11, 15, and each difference is
			// -1.
			Near( new[] { 3, 7, 11, 15 }.Select( v => v / Math.Sqrt( 2 ) ).ToArray(), coarse.First(), 1e-5 );
			Near( Enumerable.Repeat( -1 / Math.Sqrt( 2 ), 4 ).ToArray(), detail.First(), 1e-5 );
			Near( ramp, ramp3.First(), 1e-5 );
			// Hilbert: the cosine and its 90 degree shifted sine.
			var sine = Tone( 64, Bin5, 1, -Math.PI / 2 );
			Near( sine, shifted.First() );
			Near( tone, Re( analytic.First() ) );
			Near( sine, Im( analytic.First() ) );
			Near( new double[] { 25, 1, 0, 4 }, powers.First() );
			Near( new double[] { 5, 1 }, magnitudes.First() );
			Assert.Equal( 2.5, amplitude.First().Single(), 9 );
			Near( new[] { 2.5 * Math.Cos( 0.3 ), 2.5 * Math.Sin( 0.3 ), 2.5 }, new[] { calculated.RealValue, calculated.ImaginaryValue, calculated.SpectrumValue }, 1e-9 );
		}

		[Fact]
		public void NormalizationWindowBufferSizeAndIgnoreDCShapeTheSpectrum()
		{
			using var rig = new Rig();
			var tone = Tone( 64, Bin5 );
			var unitary = rig.Add( new Dft { Normalization = FourierNormalization.Unitary } );
			var back = rig.Add( new InverseDft { Normalization = FourierNormalization.Unitary } );
			var hann = rig.Add( new Dft { WindowType = WindowType.Hann } );
			var halves = rig.Add( new Dft { BufferSize = 32 } );
			var ignoreDC = rig.Add( new Dft { IgnoreDC = true } );
			rig.Real( tone ).Item1.Connect( unitary.InputPin );
			var scaled = rig.RealSink( unitary.SpectrumOutputPin );
			unitary.OutputPin.Connect( back.InputPin );
			var tone2 = rig.RealSink( back.OutputPin );
			rig.Real( tone ).Item1.Connect( hann.InputPin );
			var leaked = rig.RealSink( hann.SpectrumOutputPin );
			rig.Real( tone ).Item1.Connect( halves.InputPin );
			var spectra = rig.ComplexSink( halves.OutputPin );
			rig.Real( tone.Select( v => v + 100 ).ToArray() ).Item1.Connect( ignoreDC.InputPin );
			var dominant = rig.RealSink( ignoreDC.FrequencyOutputPin );
			rig.Start();

			// Unitary: 1/sqrt(64) both ways, so the peak is 32 / 8 and the inverse gives the tone back.
			Near( Enumerable.Range( 0, 32 ).Select( k => k == 5 ? 4.0 : 0 ).ToArray(), scaled.First() );
			Near( tone, tone2.First() );
			var windowed = leaked.First();
			// The Hann window leaks the tone into bin 4, which must lie between 20 and 60 percent
			// of bin 5.
			Assert.InRange( windowed[ 4 ], 0.2 * windowed[ 5 ], 0.6 * windowed[ 5 ] );
			// BufferSize 32 splits the 64-sample tone into two 32-point spectra.
			Assert.Equal( new[] { 32, 32 }, spectra.Take( 2 ).Select( b => b.Length ) );
			// Adding 100 puts 6400 in bin 0, far above the 32 at bin 5; IgnoreDC skips that bin,
			// so the tone is still found.
			Assert.Equal( new[] { Bin5 }, dominant.First() );
		}
	}
}
