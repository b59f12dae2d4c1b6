using System;
using System.Numerics;
using Ixvotix.Imports;

namespace Ixvotix.SignalLab
{
	/// <summary>
	/// Managed view of a native complex buffer; event handlers read and fill it by index.
	/// </summary>
	public class ComplexBuffer
	{
		ISLComplexBuffer	_m_Buffer;

		public ComplexBuffer( ISLComplexBuffer _a_Buffer )
		{
			_m_Buffer = _a_Buffer;
		}

		/// <summary>
		/// Number of samples; setting it resizes the buffer and keeps the leading samples.
		/// </summary>
		public int Size
		{
			get { return _m_Buffer.GetSize(); }
			set { _m_Buffer.SetSize( value ); }
		}

		public Complex this[ int index ]
		{
			get { return new Complex( _m_Buffer.GetReal( index ), _m_Buffer.GetImag( index ) ); }
			set { _m_Buffer.SetValue( index, value.Real, value.Imaginary ); }
		}

		public ISLComplexBuffer GetDelphiProxy()
		{
			return _m_Buffer;
		}
	}
}
