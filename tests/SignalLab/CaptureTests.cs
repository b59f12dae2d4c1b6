/*
 * Pushes synthetic integer pulse buffers through IntToReal into SignalLab capture components
 * inside a Rig. It checks SnippetTrigger crossings and snippets on both edges and through the
 * external trigger pin, and Snapshot taken on trigger clocks and on demand, with every snapshot
 * logged to a temp file. It also checks that PatternDetector splits buffers between its accepted
 * and rejected pins. Each test wires the sources, components and sinks first, starts the rig, and
 * then reads the sinks and the event logs.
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
	// SnippetTrigger, PatternDetector and Snapshot on buffers made here.
	public class CaptureTests
	{
		// Pulses of one sample (1000) at 200, 500, 800... in buffers of 256 samples.
		static int[][] Pulses( int buffers ) { return Enumerable.Range( 0, buffers ).Select( b => Enumerable.Range( b * 256, 256 ).Select( i => i % 300 == 200 ? 1000 : 0 ).ToArray() ).ToArray(); }

		[Fact]
		public void TriggerCutsSnippetsAroundCrossings()
		{
			using var rig = new Rig();
			var toReal = rig.Add( new IntToReal() );
			// Eight buffers of 256 give 2048 samples, with pulses at 200, 500, and so on up to
			// 2000.
			rig.Int( Pulses( 8 ) ).Connect( toReal.InputPin );
			var fired = new List<long[]>();
			// a trigger's crossings: position, sample in buffer, samples before, external; and its snippets
			Sink<double> Trigger( TriggerEdge edge, int distance, List<long[]> log )
			{
				var trigger = rig.Add( new SnippetTrigger() );
				trigger.Trigger.Level = 500;
				trigger.Trigger.Edge = edge;
				trigger.Trigger.MinimalDistance = distance;
				trigger.Snippet.Size = 16;
				trigger.Snippet.SamplesBefore = 4;
				trigger.Triggered += ( s, e ) => { lock( log ) log.Add( new[] { e.TriggerData.TriggerPosition, e.TriggerData.SampleInBuffer, e.TriggerData.SamplesBefore, e.TriggerData.WasTriggeredExternally ? 1 : 0 } ); };
				toReal.OutputPin.Connect( trigger.InputPin );
				return rig.RealSink( trigger.OutputPin );
			}
			var rising = Trigger( TriggerEdge.Rising, 400, fired );
			var falling = new List<long[]>();
			var fallingSnippets = Trigger( TriggerEdge.Falling, 100, falling );
			rig.Start();
			var snippets = rising.Take( 3 );
			Assert.Equal( new[] { 200L, 800, 1400 }, fired.Take( 3 ).Select( f => f[ 0 ] ) ); // 500 and 1100 are closer than 400 to the last
			Assert.Equal( new long[] { 200, 4, 0 }, fired[ 0 ].Skip( 1 ) );
			// Positions count across the whole stream, but SampleInBuffer is local: 800 lies in
			// the buffer spanning 768 to 1023, so its index there is 800 % 256 = 32.
			Assert.Equal( new long[] { 800 % 256, 4, 0 }, fired[ 1 ].Skip( 1 ) );
			// With Size 16 and SamplesBefore 4, the one-sample pulse sits at index 4 of every
			// rising snippet.
			foreach( var s in snippets )
				Assert.Equal( Enumerable.Range( 0, 16 ).Select( i => i == 4 ? 1000.0 : 0 ), s );
			// A falling crossing is seen one sample after each pulse, at 201, 501 and so on, so
			// the pulse sits one slot earlier at index 3. A MinimalDistance of 100 lets every
			// pulse fire.
			Assert.Equal( Enumerable.Range( 0, 16 ).Select( i => i == 3 ? 1000.0 : 0 ), fallingSnippets.Take( 6 )[ 1 ] );
			Assert.Equal( new[] { 201L, 501, 801, 1101, 1401, 1701 }, falling.Take( 6 ).Select( f => f[ 0 ] ) );
		}

		[Fact]
		public void TriggerPinAndSnapshots()
		{
			using var rig = new Rig();
			var toReal = rig.Add( new IntToReal() );
			rig.Int( Pulses( 4 ) ).Connect( toReal.InputPin );
			var trigger = rig.Add( new SnippetTrigger() );
			trigger.Trigger.Level = 500;
			var external = rig.Add( new SnippetTrigger() );
			var data = new List<bool>();
			external.Triggered += ( s, e ) => { lock( data ) data.Add( e.TriggerData.WasTriggeredExternally ); };
			// the trigger clocks the snapshot too, at the pulses at 200, 500 and 800: the last 300 samples so far, the
			// first two clocks making one once 300 have come
			var snap = rig.Add( new Snapshot { SnapShotSize = 300 } );
			var taken = new List<double[]>();
			var logger = rig.Add( new Logger { FileName = Path.GetTempFileName() } );
			snap.SnapshotTaken += ( s, e ) =>
			{
				// The handler copies the event buffer's doubles through its engine proxy and also
				// hands the same buffer to the logger.
				lock( taken ) taken.Add( (double[])( (Ixvotix.Engine.Buffer)e.Buffer.GetDelphiProxy() ).Data );
				logger.Log( e.Buffer );
			};
			toReal.OutputPin.Connect( trigger.InputPin );
			toReal.OutputPin.Connect( external.InputPin );
			toReal.OutputPin.Connect( snap.InputPin );
			// One trigger output feeds both the second trigger's input pin and the snapshot clock.
			trigger.TriggerOutputPin.Connect( external.TriggerInputPin );
			trigger.TriggerOutputPin.Connect( snap.SnapshotPin );
			var snapped = rig.RealSink( snap.OutputPin );
			var cut = rig.RealSink( external.OutputPin );
			rig.Start();
			var stream = Pulses( 4 ).SelectMany( b => b ).Select( v => (double)v ).ToArray();
			var clocked = snapped.Take( 2 );
			// The two clocked snapshots cover samples 212 to 511 and 468 to 767, each ending on a
			// buffer boundary.
			Assert.Equal( stream.Skip( 212 ).Take( 300 ), clocked[ 0 ] );
			Assert.Equal( stream.Skip( 468 ).Take( 300 ), clocked[ 1 ] );
			Assert.Equal( 1024, cut.First().Length );
			Assert.True( data[ 0 ] );
			snap.TakeSnapshot(); // after the end: the last 300 samples of the stream
			// The stream holds 1024 samples, so skipping 724 leaves the final 300.
			Assert.Equal( stream.Skip( 724 ), snapped.Take( 3 )[ 2 ] );
			Assert.Equal( taken[ 2 ], snapped.Take( 3 )[ 2 ] );
			logger.Enabled = false;
			var logged = File.ReadAllBytes( logger.FileName );
			File.Delete( logger.FileName );
			// The log holds the three snapshot buffers back to back as 8-byte doubles, in the
			// order they were taken.
			Assert.Equal( taken.SelectMany( t => t ), Enumerable.Range( 0, logged.Length / 8 ).Select( i => BitConverter.ToDouble( logged, i * 8 ) ) );
		}

		[Fact]
		public void PatternDetectorSortsBuffers()
		{
			using var rig = new Rig();
			var toReal = rig.Add( new IntToReal() );
			// The first and third buffers have sample 1 within 90 to 110 and sample 2 within 190
			// to 210, while the second has 250 at sample 2, outside its range.
			rig.Int( new[] { 0, 100, 200, 100 }, new[] { 0, 100, 250, 100 }, new[] { 5, 95, 205, 0 } ).Connect( toReal.InputPin );
			var detector = rig.Add( new PatternDetector() );
			foreach( var (sample, min, max) in new[] { (1.0, 90.0, 110.0), (2.0, 190.0, 210.0) } )
			{
				var item = detector.Patterns.Add();
				item.Sample = sample;
				item.Min = min;
				item.Max = max;
			}
			var found = new List<double[]>();
			detector.PatternDetected += ( s, e ) => { lock( found ) found.Add( Enumerable.Range( 0, e.Pattern.Count ).SelectMany( i => new[] { e.Pattern[ i ].Sample, e.Pattern[ i ].Min, e.Pattern[ i ].Max } ).ToArray() ); };
			toReal.OutputPin.Connect( detector.InputPin );
			var detected = rig.RealSink( detector.OutputPin );
			var rejected = rig.RealSink( detector.RejectedOutputPin );
			rig.Start();
			// Matching buffers leave on OutputPin and the others on RejectedOutputPin.
			// PatternDetected fires once per match and reports the patterns as sample, min, max
			// triples.
			Assert.Equal( new[] { new double[] { 0, 100, 200, 100 }, new double[] { 5, 95, 205, 0 } }, detected.Take( 2 ) );
			Assert.Equal( new double[] { 0, 100, 250, 100 }, rejected.First() );
			Assert.Equal( new double[] { 1, 90, 110, 2, 190, 210 }, found[ 0 ] );
			Assert.Equal( 2, found.Count );
		}
	}
}
