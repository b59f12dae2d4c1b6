/*
 * Round-trips a 500-sample integer ramp through a Logger file and back through a Player. Log wires
 * the ramp through IntToReal into the Logger and blocks until FileClose or Error fires. Play
 * connects the Player to a sink and returns the first buffers, SamplesCount and the progress
 * positions. The tests check that saved buffer sizes survive, that a Ceiling cuts the file short,
 * how each PlayerMode fills past the end, and that a bad path raises Error on both sides.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Ixvotix.SignalLab;
using Xunit;

namespace Scientific.Tests.SignalLabTests
{
	// Logger writes a stream to a file, Player plays it back.
	public class RecordingTests
	{
		/// <summary>
		/// Five buffers of 100 consecutive ints, buffer b holding b*100 to b*100+99, so the stream
		/// is 0..499 and every buffer ends on a multiple of 100.
		/// </summary>
		static readonly int[][] Ramp = Enumerable.Range( 0, 5 ).Select( b => Enumerable.Range( b * 100, 100 ).ToArray() ).ToArray();

		// Logs the ramp (500 samples in buffers of 100) into a file until the Ceiling (500 if 0) closes it or an Error
		static (string, long, List<string>) Log( bool sizes, long ceiling = 0, string file = null )
		{
			using var rig = new Rig();
			file = file ?? Path.GetTempFileName();
			// A ceiling of 0 becomes 500, the whole ramp; 250 closes the file halfway through the
			// third buffer.
			var logger = rig.Add( new Logger { FileName = file, SaveBufferSizes = sizes, Ceiling = ceiling == 0 ? 500 : ceiling } );
			var events = new List<string>();
			// Set by both Error and FileClose, so the wait ends on either outcome; the events list
			// records which one it was.
			var closed = new ManualResetEventSlim();
			logger.Progress += ( s, at ) => events.Add( "progress " + at );
			logger.Error += ( s, message ) => { events.Add( "error" ); closed.Set(); };
			logger.FileClose += ( s, e ) => { events.Add( "closed" ); closed.Set(); };
			var toReal = rig.Add( new IntToReal() );
			rig.Int( Ramp ).Connect( toReal.InputPin );
			toReal.OutputPin.Connect( logger.InputPin );
			rig.Start();
			// The five-second bound turns a run that never closes into a failed assertion instead
			// of a hang.
			Assert.True( closed.Wait( 5000 ) );
			return (file, logger.Logged, events);
		}

		// Plays the file back: its first buffers (none when collecting errors), SamplesCount and the progress events
		static (double[][], long, List<long>) Play( string file, bool sizes, PlayerMode mode, int buffers, List<string> errors = null )
		{
			using var rig = new Rig();
			var player = rig.Add( new Player { Enabled = false, FileName = file, SavedBufferSizes = sizes, Mode = mode, BufferSize = 300, SampleRate = 1e6 } );
			var progress = new List<long>();
			player.Progress += ( s, at ) => { lock( progress ) progress.Add( at ); };
			player.Error += ( s, message ) => errors.Add( message );
			var sink = rig.RealSink( player.OutputPin );
			// The Player is built disabled and enabled only once its sink is connected.
			player.Enabled = true;
			if( errors != null )
			{
				// When collecting errors, waits up to 5 s for the first message and returns no
				// buffers; SamplesCount is read either way.
				SpinWait.SpinUntil( () => errors.Count > 0, 5000 );
				return (null, player.SamplesCount, progress);
			}
			return (sink.Take( buffers ), player.SamplesCount, progress);
		}

		[Fact]
		public void LoggedStreamPlaysBack()
		{
			var (file, logged, events) = Log( true );
			try
			{
				Assert.Equal( 500, logged );
				// Five buffers of 100 give progress at 100 to 500, then one close when the 500
				// ceiling is reached.
				Assert.Equal( new[] { "progress 100", "progress 200", "progress 300", "progress 400", "progress 500", "closed" }, events );
				var (played, count, progress) = Play( file, true, PlayerMode.Stop, 5 );
				// With SavedBufferSizes the stored sizes win over BufferSize 300, so five
				// 100-sample buffers come back equal to the ramp as doubles.
				Assert.Equal( Ramp.Select( b => b.Select( v => (double)v ) ), played ); // the logged buffers, sizes kept
				Assert.Equal( 500, count );
				Assert.Equal( new long[] { 100, 200, 300, 400, 500 }, progress.Take( 5 ) );
			}
			finally
			{
				File.Delete( file );
			}
		}

		[Fact]
		public void CeilingModesAndErrors()
		{
			var (file, logged, events) = Log( false, 250 );
			try
			{
				Assert.Equal( 250, logged );
				Assert.Equal( "closed", events.Last() );
				// Without saved sizes the file holds only the samples, 8 bytes each: 250 * 8 =
				// 2000.
				Assert.Equal( 250 * 8, new FileInfo( file ).Length );
				var ramp = Enumerable.Range( 0, 250 ).Select( v => (double)v );
				var (stop, count, _) = Play( file, false, PlayerMode.Stop, 1 );
				Assert.Equal( 250, count );
				// Stop: only 250 samples exist, so the first 300-sample request comes back short;
				// Take(300) yields just those 250 values.
				Assert.Equal( ramp.Take( 300 ), stop[ 0 ] ); // the short last buffer, then nothing
				var (repeat, _, _) = Play( file, false, PlayerMode.Repeat, 2 );
				// Repeat: two 300-sample buffers are 600 samples wrapping at 250, i.e. 0..249,
				// 0..249, 0..99.
				Assert.Equal( Enumerable.Range( 0, 600 ).Select( v => (double)( v % 250 ) ), repeat.SelectMany( b => b ) );
				var (zero, _, _) = Play( file, false, PlayerMode.Zero, 2 );
				// Zero: the 250 samples are followed by 350 zeros to fill the two buffers.
				Assert.Equal( ramp.Concat( new double[ 350 ] ), zero.SelectMany( b => b ) );
			}
			finally
			{
				File.Delete( file );
			}
			// A file in a missing directory makes the Logger raise Error, with no progress and no
			// close.
			Assert.Equal( new[] { "error" }, Log( false, 0, "/no/such/dir/log.bin" ).Item3 );
			var errors = new List<string>();
			// The Player on the same path reports SamplesCount 0 and at least one error message.
			Assert.Equal( 0, Play( "/no/such/dir/log.bin", false, PlayerMode.Stop, 0, errors ).Item2 );
			Assert.NotEmpty( errors );
		}
	}
}
