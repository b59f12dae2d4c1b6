using System;
using System.Threading;
using Ixvotix.SignalLab;

// A 1 kHz tone sampled at 8 kHz is scaled and shifted, rounded to integers and handed to user code,
// which prints one line per buffer; then the generator is stopped.
static class Program
{
	static void Main()
	{
		var gen = new SignalGen { Frequency = 1000, Amplitude = 100, SampleRate = 8000, BufferSize = 8 };
		var scale = new ApplyRealConst { ApplyOperation = RealApplyOperation.Add, Value = 50 };
		var toInt = new RealToInt { Round = true };
		var user = new GenericInt();
		int buffers = 0;
		var done = new ManualResetEvent( false );
		user.ProcessData += ( sender, args ) =>
		{
			if( buffers == 3 )
				return;
			var line = "buffer " + buffers + ":";
			for( int i = 0; i < args.InBuffer.Size; i++ )
				line += " " + args.InBuffer[ i ];
			Console.WriteLine( line );
			if( ++buffers == 3 )
				done.Set();
		};
		gen.OutputPin.Connect( scale.InputPin );
		scale.OutputPin.Connect( toInt.InputPin );
		toInt.OutputPin.Connect( user.InputPin );
		done.WaitOne( 5000 );
		gen.Enabled = false;
		gen.Dispose();
	}
}
