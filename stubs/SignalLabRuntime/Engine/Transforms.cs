// Stand-in for the maker's native SignalLab engine: the transforms (Dft and its inverses, Dct, Haar, Hilbert, PowerSpectrum,
// GoertzOne), computed by NWaves.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using NWaves.Transforms;
using NWaves.Transforms.Wavelets;

namespace Ixvotix.Engine
{
	static partial class Kinds
	{
		/// <summary>FFT of x zero-padded to a power of two; Normalization 1 (unitary) scales by 1/sqrt(N) both ways, else the inverse by 1/N.</summary>
		static Complex[] Fft( Node n, Complex[] x, bool inverse )
		{
			int size = 1;
			while( size < x.Length )
				size <<= 1;
			var re = new double[ size ];
			var im = new double[ size ];
			for( int i = 0; i < x.Length; i++ )
			{
				re[ i ] = x[ i ].Real;
				im[ i ] = x[ i ].Imaginary;
			}
			if( inverse )
				new Fft64( size ).Inverse( re, im );
			else
				new Fft64( size ).Direct( re, im );
			double scale = n.I( "Normalization" ) == 1 ? 1 / Math.Sqrt( size ) : inverse ? 1.0 / size : 1;
			return re.Select( ( r, i ) => new Complex( r, im[ i ] ) * scale ).ToArray();
		}

		static void Dft( Map m, Packet p )
		{
			var w = Window( m.N.I( "WindowType" ), p.Data.Length, 0, m.N.D( "Alpha" ) );
			Spectrum( m.N, p.Real.Select( ( v, i ) => v * w[ i ] ).ToArray(), p.Rate );
		}

		/// <summary>Dft and NoiseStats: the windowed samples' spectrum (OutputPin), magnitudes of its first half (SpectrumOutputPin, DC
		/// zeroed by IgnoreDC), the dominant frequency (FrequencyOutputPin and FrequencyResult with the Nyquist frequency as MaxFrequency);
		/// returns the spectrum.</summary>
		internal static Complex[] Spectrum( Node n, double[] windowed, double rate )
		{
			var spectrum = Fft( n, windowed.Select( v => new Complex( v, 0 ) ).ToArray(), false );
			var magnitude = spectrum.Take( Math.Max( 1, spectrum.Length / 2 ) ).Select( c => c.Magnitude ).ToArray();
			if( n.Get<bool>( "IgnoreDC" ) )
				magnitude[ 0 ] = 0;
			double f = Array.IndexOf( magnitude, magnitude.Max() ) * rate / spectrum.Length;
			n.Raise( "OnFrequencyResult", f, rate / 2 );
			n.Emit( "OutputPin", new Packet( spectrum, rate ) );
			n.Emit( "SpectrumOutputPin", new Packet( magnitude, rate ) );
			n.Emit( "FrequencyOutputPin", new Packet( new[] { f }, rate ) );
			return spectrum;
		}

		/// <summary>Works on each buffer, or on blocks of the size setting's samples gathered across buffers when it is above zero.</summary>
		static Map Blocks( string size, Action<Map, Packet> work )
		{
			Array rest = null;
			return new Map( ( m, p ) =>
			{
				int n = m.N.I( size );
				if( n <= 0 )
					work( m, p );
				else
					rest = Buffers.Blocks( rest, p.Data, n, b => work( m, new Packet( b, p.Rate ) ) );
			} );
		}

		static double[] ViaFloat( IEnumerable<double> x, Action<float[], float[]> transform )
		{
			var i = x.Select( v => (float)v ).ToArray();
			var o = new float[ i.Length ];
			transform( i, o );
			return o.Select( v => (double)v ).ToArray();
		}

		/// <summary>Haar: one level of the Haar wavelet over an even number of samples, coarse (low) and detail (high) halves.</summary>
		static void Haar( Map m, Packet p )
		{
			int h = p.Data.Length / 2;
			var c = ViaFloat( p.Real.Take( 2 * h ), ( i, o ) => new Fwt( 2 * h, new Wavelet( "haar" ) ).Direct( i, o, 1 ) );
			m.Out( c.Take( h ).ToArray(), p.Rate, "CoarseOutputPin" );
			m.Out( c.Skip( h ).ToArray(), p.Rate, "DetailOutputPin" );
		}

		/// <summary>Hilbert: the analytic signal (input + j Hilbert transform) on OutputPin, the 90 degree shifted signal on ShiftedOutputPin.</summary>
		static void Hilbert( Map m, Packet p )
		{
			var x = p.Real;
			var h = new double[ x.Length ];
			new HilbertTransform64( x.Length ).DirectNorm( x, h );
			m.Out( x.Select( ( v, i ) => new Complex( v, h[ i ] ) ).ToArray(), p.Rate );
			m.Out( h, p.Rate, "ShiftedOutputPin" );
		}

		/// <summary>GoertzOne: the DFT of the buffer (real or complex) at Frequency by the Goertzel recursion, scaled by 2/N so that a
		/// tone gives its amplitude (NWaves' Goertzel takes whole bins only).</summary>
		static void Goertzel( Map m, Packet p )
		{
			double w = 2 * Math.PI * m.N.D( "Frequency" ) / p.Rate;
			Complex s1 = 0, s2 = 0;
			foreach( var x in p.Cplx )
			{
				var s = x + 2 * Math.Cos( w ) * s1 - s2;
				s2 = s1;
				s1 = s;
			}
			int n = p.Data.Length;
			var r = ( s1 - Complex.FromPolarCoordinates( 1, -w ) * s2 ) * Complex.FromPolarCoordinates( 2.0 / n, -w * ( n - 1 ) );
			m.N.Raise( "OnCalculate", r.Real, r.Imaginary, r.Magnitude );
			m.Out( new[] { r }, p.Rate );
			m.Out( new[] { r.Magnitude }, p.Rate, "SpectrumOutputPin" );
		}

		static readonly Dictionary<string, Func<Processor>> s_Transforms = new Dictionary<string, Func<Processor>>
		{
			[ "TSLDft" ] = () => Blocks( "BufferSize", Dft ),
			[ "TSLInverseDft" ] = () => new Map( ( m, p ) => m.Out( Fft( m.N, p.Cplx, true ).Select( c => c.Real ).ToArray(), p.Rate ) ),
			[ "TSLInverseComplexDft" ] = () => new Map( ( m, p ) => m.Out( Fft( m.N, p.Cplx, true ), p.Rate ) ),
			[ "TSLDct" ] = () => new Map( ( m, p ) => m.Out( ViaFloat( p.Real, new Dct2( p.Data.Length ).DirectNorm ), p.Rate ) ),
			[ "TSLInverseDct" ] = () => new Map( ( m, p ) => m.Out( ViaFloat( p.Real, new Dct2( p.Data.Length ).InverseNorm ), p.Rate ) ),
			[ "TSLHaar" ] = () => new Map( Haar ),
			[ "TSLInverseHaar" ] = () => new Combine( new[] { "CoarseInputPin", "DetailInputPin" }, ( a, n ) =>
				ViaFloat( a.SelectMany( x => x.Take( n ).Select( c => c.Real ) ), ( i, o ) => new Fwt( 2 * n, new Wavelet( "haar" ) ).Inverse( i, o, 1 ) ) ),
			[ "TSLHilbert" ] = () => Blocks( "BufferSize", Hilbert ),
			[ "TSLPowerSpectrum" ] = () => new Map( ( m, p ) =>
			{
				bool magnitude = m.N.Get<bool>( "Magnitude" );
				m.Out( p.Cplx.Take( m.N.Get<bool>( "ProcessHalf" ) ? p.Data.Length / 2 : p.Data.Length ).Select( c => magnitude ? c.Magnitude : c.Magnitude * c.Magnitude ).ToArray(), p.Rate );
			} ),
			[ "TSLGoertzOne" ] = () => new Map( Goertzel ),
		};
	}
}
