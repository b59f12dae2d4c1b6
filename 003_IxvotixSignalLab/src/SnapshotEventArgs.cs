/*
 * Carries the generic buffer from a snapshot callback to event handlers through a read-only Buffer
 * property.
 */
using System;
using Vcl;
using Ixvotix.Imports;

namespace Ixvotix.SignalLab
{
public class SnapshotEventArgs : System.EventArgs
{
	private GenericBuffer _m_Buffer;
	public GenericBuffer Buffer
	{
		get{ return _m_Buffer; }
	}

	public SnapshotEventArgs( GenericBuffer _a_Buffer ) 
	{ 
		this._m_Buffer = _a_Buffer;
	}
}
}
