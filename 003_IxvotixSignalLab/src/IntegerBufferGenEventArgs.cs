/*
 * Holds one integer generator callback's state: the buffer to fill plus the Populated and Finished
 * flags. All three are writable so a handler can report back to the caller.
 */
using System;
using Vcl;
using Ixvotix.BasicLab;

namespace Ixvotix.SignalLab
{
	public class IntegerBufferGenEventArgs : EventArgs
	{
		IntegerBuffer	_m_AOutBuffer = null;
		bool	_m_APopulated;
		bool	_m_AFinished = false;

		public IntegerBuffer	 OutBuffer { get { return _m_AOutBuffer; } set { _m_AOutBuffer = value; } }
		public bool	 Populated { get { return _m_APopulated; } set { _m_APopulated = value; } }
		public bool	 Finished { get { return _m_AFinished; } set { _m_AFinished = value; } }

		public IntegerBufferGenEventArgs( IntegerBuffer _a_AOutBuffer,  bool _a_APopulated,  bool _a_AFinished )
		{
			_m_AOutBuffer = _a_AOutBuffer; 
			_m_APopulated = _a_APopulated;
			_m_AFinished = _a_AFinished;
		}
	}
}
