using System;
using Ixvotix.Imports;

namespace Ixvotix.SignalLab
{
	/// <summary>
	/// Managed view of a native integer buffer; event handlers read and fill it by index.
	/// </summary>
	public class IntegerBuffer
	{
		ISLIntegerBuffer	_m_Buffer;

		public IntegerBuffer( ISLIntegerBuffer _a_Buffer )
		{
			_m_Buffer = _a_Buffer;
		}

		/// <summary>
		/// Number of samples.
		/// </summary>
		public int Size
		{
			get { return _m_Buffer.GetSize(); }
		}

		public int this[ int index ]
		{
			get { return _m_Buffer.GetValue( index ); }
			set { _m_Buffer.SetValue( index, value ); }
		}

		public ISLIntegerBuffer GetDelphiProxy()
		{
			return _m_Buffer;
		}
	}
}
