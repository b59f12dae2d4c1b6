using System;
using Ixvotix.Imports;

namespace Ixvotix.SignalLab
{
	/// <summary>
	/// Managed view of a native buffer of any sample type, as snapshots and loggers pass them.
	/// </summary>
	public class GenericBuffer
	{
		ISLGenericBuffer	_m_Buffer;

		public GenericBuffer( ISLGenericBuffer _a_Buffer )
		{
			_m_Buffer = _a_Buffer;
		}

		public ISLGenericBuffer GetDelphiProxy()
		{
			return _m_Buffer;
		}
	}
}
