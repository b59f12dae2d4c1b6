// Stand-in for the maker's native SignalLab engine: the buffer objects handed to user events through the ISL*Buffer interfaces.
using System;
using System.Numerics;
using System.Runtime.InteropServices;
using Ixvotix.Imports;

namespace Ixvotix.Engine
{
	/// <summary>A buffer of samples; GetInstance gives the pointer a handler returns to name the buffer it keeps.</summary>
	public abstract class Buffer
	{
		public Array Data;
		GCHandle m_Handle;
		public IntPtr GetInstance()
		{
			if( !m_Handle.IsAllocated )
				m_Handle = GCHandle.Alloc( this );
			return GCHandle.ToIntPtr( m_Handle );
		}
		public int GetSize() { return Data.Length; }
		public void SetSize( int size )
		{
			var data = Array.CreateInstance( Data.GetType().GetElementType(), size );
			Array.Copy( Data, data, Math.Min( size, Data.Length ) );
			Data = data;
		}
	}

	[ComVisible( true ), ClassInterface( ClassInterfaceType.None )]
	public sealed class IntegerBufferData : Buffer, ISLIntegerBuffer
	{
		public int GetValue( int index ) { return ( (int[])Data )[ index ]; }
		public void SetValue( int index, int value ) { ( (int[])Data )[ index ] = value; }
	}

	[ComVisible( true ), ClassInterface( ClassInterfaceType.None )]
	public sealed class ComplexBufferData : Buffer, ISLComplexBuffer
	{
		public double GetReal( int index ) { return ( (Complex[])Data )[ index ].Real; }
		public double GetImag( int index ) { return ( (Complex[])Data )[ index ].Imaginary; }
		public void SetValue( int index, double real, double imag ) { ( (Complex[])Data )[ index ] = new Complex( real, imag ); }
	}

	public static class Buffers
	{
		public static Buffer Make( Array data )
		{
			return data is int[] ? (Buffer)new IntegerBufferData { Data = data } : new ComplexBufferData { Data = data };
		}

		/// <summary>The data of the buffer a handler returned (its GetInstance pointer), else of the buffer it was given.</summary>
		public static Array Take( IntPtr instance, Buffer given )
		{
			if( instance == IntPtr.Zero )
				return given.Data;
			var h = GCHandle.FromIntPtr( instance );
			var data = ( (Buffer)h.Target ).Data;
			h.Free();
			return data;
		}

		public static Array Concat( Array a, Array b )
		{
			if( a == null || a.Length == 0 )
				return b;
			var r = Array.CreateInstance( b.GetType().GetElementType(), a.Length + b.Length );
			Array.Copy( a, r, a.Length );
			Array.Copy( b, 0, r, a.Length, b.Length );
			return r;
		}

		public static Array Slice( Array a, int start, int length )
		{
			var r = Array.CreateInstance( a.GetType().GetElementType(), length );
			Array.Copy( a, start, r, 0, length );
			return r;
		}

		/// <summary>Hands on each whole block of n samples of rest followed by data; returns the samples left over.</summary>
		public static Array Blocks( Array rest, Array data, int n, Action<Array> each )
		{
			var all = Concat( rest, data );
			int at = 0;
			for( ; at + n <= all.Length; at += n )
				each( Slice( all, at, n ) );
			return Slice( all, at, all.Length - at );
		}
	}
}
