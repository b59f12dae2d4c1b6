using System;
using System.ComponentModel;
using System.Linq;
using Ixvotix.BasicLab;
using Ixvotix.SignalLab;
using Xunit;

namespace Scientific.Tests.SignalLabTests
{
	// Values set before the native part exists are stored and applied when it is
	// made (as designer code does between BeginInit and EndInit); enum data and InternalData carry the settings.
	public class SettingsTests
	{
		[Fact]
		public void SettingsBeforeTheNativePartTakeEffectAndRoundTrip()
		{
			using var parts = new Container();
			using var rig = new Rig();
			var gen = new SignalGen( parts );
			gen.BeginInit();
			gen.SignalType = SignalType.Square;
			gen.Amplitude = 3;
			gen.Frequency = 250;
			gen.SampleRate = 1000;
			gen.BufferSize = 4;
			Assert.Equal( IntPtr.Zero, gen.Get_Own_Handle() );
			Assert.True( gen.Get_Has_Storage() );
			Assert.Equal( SignalType.Square, gen.SignalType );
			gen.EndInit();
			Assert.NotEqual( IntPtr.Zero, gen.Get_Own_Handle() );
			Assert.False( gen.Get_Has_Storage() );
			Assert.Equal( 250, gen.Frequency );
			Assert.Equal( new[] { (int)SignalType.Square }, gen.GetEnumsData() );

			// What the designer persists (enum data and InternalData) makes an equal generator.
			var copy = new SignalGen( parts );
			copy.BeginInit();
			copy.SetEnumsData( gen.GetEnumsData(), 0 );
			copy.InternalData = gen.InternalData;
			copy.Offset = 1;
			copy.EndInit();
			Assert.Equal( SignalType.Square, copy.SignalType );
			Assert.Equal( 3, copy.Amplitude );
			Assert.Equal( 250, copy.Frequency );
			Assert.Equal( 4, copy.BufferSize );
			Assert.Equal( 1, copy.Offset );

			// An event handler added before EndInit is registered with the native part.
			var source = new GenericIntGen( parts );
			source.BeginInit();
			source.SampleRate = 1e6;
			source.Generate += ( s, e ) => { e.OutBuffer[ 0 ] = 7; e.Populated = e.Finished = true; };
			source.EndInit();
			var sink = rig.IntSink( source.OutputPin );
			Assert.Equal( 7, sink.First()[ 0 ] );
			Assert.Equal( new double[] { 4, 4, -2, -2 }, rig.RealSink( copy.OutputPin ).First() );
		}

		[Fact]
		public void PropertyObjectSettingsBeforeTheNativePartTakeEffect()
		{
			using var parts = new Container();
			using var rig = new Rig();
			// A sine of period 100 rises through 0.5 between samples 8 and 9 of each period.
			var sine = Enumerable.Range( 0, 1024 ).Select( n => Math.Sin( 2 * Math.PI * n / 100 ) ).ToArray();
			var (input, _) = rig.Real( sine );
			var trigger = new SnippetTrigger( parts );
			trigger.BeginInit();
			trigger.Trigger.Level = 0.5;
			trigger.Trigger.Edge = TriggerEdge.Rising;
			trigger.Snippet.Size = 64;
			trigger.Snippet.SamplesBefore = 8;
			trigger.EndInit();
			Assert.False( trigger.Trigger.Get_Has_Storage() );
			input.Connect( trigger.InputPin );
			var snippets = rig.RealSink( trigger.OutputPin );

			// Taps saved by the designer come back through the property object's InternalData.
			var made = rig.Add( new Fir() );
			made.Taps.Add( 0.5 );
			made.Taps.Add( 0.5 );
			var fir = new Fir( parts );
			fir.BeginInit();
			fir.Taps.InternalData = made.Taps.InternalData;
			fir.EndInit();
			var (steps, _) = rig.Real( new double[] { 2, 4, 6, 8 } );
			steps.Connect( fir.InputPin );
			var filtered = rig.RealSink( fir.OutputPin );

			// A Fir whose Taps are assigned from another filter's keeps them, also when they are assigned to themselves.
			var assigned = rig.Add( new Fir() );
			assigned.Taps = made.Taps;
			assigned.Taps = assigned.Taps;
			steps.Connect( assigned.InputPin );
			var copied = rig.RealSink( assigned.OutputPin );
			rig.Start();
			var cut = snippets.Take( 2 );
			Assert.Equal( sine.Skip( 1 ).Take( 64 ), cut[ 0 ] );
			Assert.Equal( sine.Skip( 101 ).Take( 64 ), cut[ 1 ] );
			Assert.Equal( new double[] { 1, 3, 5, 7 }, filtered.First() );
			Assert.Equal( new double[] { 1, 3, 5, 7 }, copied.First() );
		}

		[Fact]
		public void StorageHoldsValuesUntilPopulatedFromIt()
		{
			using var parts = new Container();
			var k = new ApplyRealConst( parts );
			Assert.Equal( 0, k.Value );
			Assert.False( k.Get_Has_Storage() );
			k.Value = 2.5;
			Assert.Equal( 2.5, k.Value );
			k.BeginInit();
			k.EndInit();
			Assert.Equal( 2.5, k.Value );
			Assert.False( k.Get_Has_Storage() );
			// A snapshot taken while the native part lives takes every write until it is flushed.
			k.VCL_PopulateStorage( false );
			k.Value = 4;
			Assert.True( k.Get_Has_Storage() );
			Assert.Equal( 4, k.Value );
			k.VCL_PopulateFromStorage();
			Assert.False( k.Get_Has_Storage() );
			Assert.Equal( 4, k.Value );
			// Player keeps CurrentSample like its other stored values.
			var player = new Player( parts );
			player.BeginInit();
			player.CurrentSample = 12;
			player.EndInit();
			Assert.False( player.Get_Has_Storage() );
			Assert.Equal( 12, player.CurrentSample );
			// Without BeginInit/EndInit a plain constructor makes the native part at once.
			Assert.NotEqual( IntPtr.Zero, new ApplyRealConst().Get_Own_Handle() );
		}

		[Fact]
		public void EnumDataIsNullForDefaultsAndPacksThisClassFirst()
		{
			using var parts = new Container();
			var window = new ApplyWindow();
			parts.Add( window );
			Assert.Equal( ExtendedWindowType.NOVEL_B, window.WindowType );
			Assert.Null( window.GetEnumsData() );
			window.WindowType = ExtendedWindowType.wtHamming;
			Assert.Equal( new[] { 1 }, window.GetEnumsData() );

			var meter = new RMSMeter();
			parts.Add( meter );
			Assert.Equal( SynchronizeType.Threads, meter.SynchronizeType );
			Assert.Null( meter.GetEnumsData() );
			meter.SynchronizeType = SynchronizeType.None;
			Assert.Equal( new[] { 0 }, meter.GetEnumsData() );

			var k = new ApplyRealConst();
			parts.Add( k );
			Assert.Null( k.GetEnumsData() );
			k.SetEnumsData( new[] { 9, 3 }, 1 );
			Assert.Equal( RealApplyOperation.Multiply, k.ApplyOperation );
			k.SetEnumsData( new[] { 1 }, 1 );
			Assert.Equal( RealApplyOperation.Multiply, k.ApplyOperation );
			Assert.Equal( new[] { 3 }, k.GetEnumsData() );
		}
	}
}
