// Stand-in for the maker's native SignalLab engine: detection and capture (SnippetTrigger, PatternDetector, Snapshot)
// and recording (Logger) and playback (Player) of a stream in a file of doubles.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Ixvotix.Imports;

namespace Ixvotix.Engine
{
	/// <summary>A buffer of any sample type handed to user code as ISLGenericBuffer (snapshots, Logger.Log).</summary>
	[ComVisible( true ), ClassInterface( ClassInterfaceType.None )]
	public sealed class GenericBufferData : Buffer, ISLGenericBuffer { }

	/// <summary>SnippetTrigger: a level crossing on the Trigger's Edge (at least MinimalDistance samples after the last one)
	/// or a buffer on TriggerInputPin cuts Snippet.Size samples, SamplesBefore of them before the trigger.</summary>
	sealed class SnippetCut : Processor
	{
		readonly List<double> m_Kept = new List<double>();
		readonly List<long[]> m_Due = new List<long[]>(); // position, sample in buffer, external
		long m_Next, m_Last = long.MinValue / 2; // absolute index of the next sample, of the last crossing
		double m_Prev = double.NaN;
		Node m_Data;

		T Get<T>( string owner, string name ) { return ( (Settings)SignalEngine.Node( SignalEngine.Child( N.Handle, owner ) ).Proc ).Get<T>( name ); }

		public override void Receive( string pin, Packet p )
		{
			if( pin == "TriggerInputPin" )
			{
				m_Due.Add( new[] { m_Next, 0, 1 } );
				return;
			}
			var x = p.Real;
			double level = Get<double>( "Trigger", "Level" );
			bool rising = Get<int>( "Trigger", "Edge" ) == 0;
			for( int i = 0; i < x.Length; i++ )
			{
				double prev = i == 0 ? m_Prev : x[ i - 1 ];
				if( ( rising ? prev < level && x[ i ] >= level : prev > level && x[ i ] <= level ) && m_Next + i - m_Last >= Get<int>( "Trigger", "MinimalDistance" ) )
				{
					m_Last = m_Next + i;
					m_Due.Add( new[] { m_Last, i, 0 } );
					Send( new[] { x[ i ] }, p.Rate, "TriggerOutputPin" );
				}
			}
			if( x.Length > 0 )
				m_Prev = x[ x.Length - 1 ];
			m_Kept.AddRange( x );
			m_Next += x.Length;
			int size = Get<int>( "Snippet", "Size" ), before = Get<int>( "Snippet", "SamplesBefore" );
			long first = m_Next - m_Kept.Count;
			foreach( var t in m_Due.Where( t => t[ 0 ] - before + size <= m_Next ).ToList() )
			{
				m_Due.Remove( t );
				var snippet = Enumerable.Range( 0, size ).Select( k => t[ 0 ] - before + k - first ).Select( k => k < 0 ? 0 : m_Kept[ (int)k ] ).ToArray();
				m_Data = m_Data ?? Notify.Results( "TSLSnippetTriggerData" );
				m_Data.Props[ "Edge" ] = rising ? 0 : 1;
				m_Data.Props[ "Level" ] = level;
				m_Data.Props[ "TriggerPosition" ] = t[ 0 ];
				m_Data.Props[ "SampleInBuffer" ] = (int)t[ 1 ];
				m_Data.Props[ "SamplesBefore" ] = before;
				m_Data.Props[ "WasTriggeredExternally" ] = t[ 2 ] == 1;
				N.Raise( "OnTriggered", m_Data.Handle );
				Send( snippet, p.Rate );
			}
			long keep = Math.Max( before, m_Due.Count == 0 ? 0 : m_Next - m_Due.Min( t => t[ 0 ] ) + before );
			m_Kept.RemoveRange( 0, (int)Math.Max( 0, m_Kept.Count - keep ) );
		}
	}

	/// <summary>PatternDetector: a buffer whose samples at every pattern item's Sample position lie within its Min..Max
	/// is detected (OnPatternDetected with the items) and sent on; any other buffer leaves by RejectedOutputPin.</summary>
	sealed class PatternMatch : Processor
	{
		Node m_Found;

		public override void Receive( string pin, Packet p )
		{
			var x = p.Real;
			// the items live in the component's managed Patterns collection
			var patterns = N.Owner.GetType().GetProperty( "Patterns" ).GetValue( N.Owner );
			var items = ( (IList)patterns.GetType().GetProperty( "List" ).GetValue( patterns ) ).Cast<object>()
				.Select( i => new[] { "Sample", "Min", "Max" }.Select( f => (double)i.GetType().GetProperty( f ).GetValue( i ) ).ToArray() ).ToList();
			if( items.Count == 0 || !items.All( i => i[ 0 ] >= 0 && i[ 0 ] < x.Length && x[ (int)i[ 0 ] ] >= i[ 1 ] && x[ (int)i[ 0 ] ] <= i[ 2 ] ) )
			{
				Send( p.Data, p.Rate, "RejectedOutputPin" );
				return;
			}
			m_Found = m_Found ?? Notify.Results( "TSLDetectedPattern" );
			m_Found.Props[ "Count" ] = items.Count;
			for( int k = 0; k < items.Count; k++ )
			{
				var item = SignalEngine.Node( SignalEngine.Child( m_Found.Handle, k.ToString() ) ).Props;
				item[ "Sample" ] = items[ k ][ 0 ];
				item[ "Min" ] = items[ k ][ 1 ];
				item[ "Max" ] = items[ k ][ 2 ];
			}
			N.Raise( "OnPatternDetected", m_Found.Handle );
			Send( p.Data, p.Rate );
		}
	}

	/// <summary>Snapshot: TakeSnapshot or a buffer on SnapshotPin takes the last SnapShotSize samples (as soon as that many
	/// have arrived; requests meanwhile make one snapshot) to OnSnapshot and OutputPin.</summary>
	sealed class Snap : Processor
	{
		Array m_Last;
		double m_Rate;
		bool m_Wanted;

		public override void Receive( string pin, Packet p )
		{
			if( pin == "SnapshotPin" )
				m_Wanted = true;
			else
			{
				var all = Buffers.Concat( m_Last, p.Data );
				int size = Math.Max( 1, N.I( "SnapShotSize" ) );
				m_Last = all.Length > size ? Buffers.Slice( all, all.Length - size, size ) : all;
				m_Rate = p.Rate;
			}
			Take();
		}

		public override object Method( string name, object[] args )
		{
			if( name == "TakeSnapshot" )
			{
				m_Wanted = true;
				Take();
			}
			return null;
		}

		void Take()
		{
			if( m_Wanted && m_Last != null && m_Last.Length >= N.I( "SnapShotSize" ) )
			{
				m_Wanted = false;
				var data = (Array)m_Last.Clone();
				N.Raise( "OnSnapshot", new GenericBufferData { Data = data } );
				Send( data, m_Rate );
			}
		}
	}

	/// <summary>Logger: writes the stream (or what Log is given) to FileName as doubles, each buffer after its Int32 size
	/// with SaveBufferSizes, up to Ceiling samples (0: no limit), then closes the file.</summary>
	sealed class Recorder : Processor
	{
		BinaryWriter m_File;
		long m_Logged;
		bool m_Stopped; // by an error or the ceiling, until FileName changes or the logger is disabled

		public override void Changed( string name )
		{
			if( name == "FileName" || name == "Enabled" && !N.Get<bool>( "Enabled" ) )
			{
				Close();
				m_Stopped = false;
			}
		}

		public override bool TryGet( string name, out object value )
		{
			value = name == "Logged" ? (object)m_Logged : null;
			return value != null;
		}

		public override void Receive( string pin, Packet p ) { Log( p.Real ); }

		public override object Method( string name, object[] args )
		{
			if( name == "Log_ISLGenericBuffer" && args[ 1 ] is Buffer b )
				Log( new Packet( b.Data, 0 ).Real );
			return null;
		}

		void Log( double[] x )
		{
			long ceiling = N.Get<long>( "Ceiling" );
			if( !N.Get<bool>( "Enabled" ) || m_Stopped )
				return;
			if( m_File == null )
				try
				{
					m_File = new BinaryWriter( new FileStream( N.Get<string>( "FileName" ) ?? "", FileMode.Create, FileAccess.Write, FileShare.Read ) );
					m_Logged = 0;
				}
				catch( Exception e )
				{
					m_Stopped = true;
					N.Raise( "OnError", e.Message );
					return;
				}
			if( ceiling > 0 && x.Length > ceiling - m_Logged )
				x = x.Take( (int)( ceiling - m_Logged ) ).ToArray();
			if( N.Get<bool>( "SaveBufferSizes" ) )
				m_File.Write( x.Length );
			foreach( double v in x )
				m_File.Write( v );
			m_File.Flush();
			m_Logged += x.Length;
			N.Raise( "OnProgress", m_Logged );
			N.Emit( "ProgressPin", new Packet( new double[] { m_Logged }, 0 ) );
			if( ceiling > 0 && m_Logged >= ceiling )
			{
				m_Stopped = true;
				Close();
			}
		}

		void Close()
		{
			if( m_File == null )
				return;
			m_File.Dispose();
			m_File = null;
			N.Raise( "OnFileClose" );
		}
	}

	/// <summary>Player: sends a Logger's file from CurrentSample on, in BufferSize buffers or the saved buffer sizes; at the
	/// end Mode Stop stops, Repeat starts over, Zero sends zeros.</summary>
	sealed class Playback : Source
	{
		double[] m_Samples;
		List<long> m_Ends; // end of each saved buffer
		long m_Current;

		public override void Changed( string name )
		{
			base.Changed( name );
			if( name == "FileName" || name == "SavedBufferSizes" )
				m_Samples = null;
			if( name == "CurrentSample" )
				m_Current = N.Get<long>( "CurrentSample" );
			Finished &= name != "FileName" && name != "CurrentSample";
		}

		public override bool TryGet( string name, out object value )
		{
			value = name == "CurrentSample" ? m_Current : name == "SamplesCount" ? Load() ? m_Samples.LongLength : 0 : (object)null;
			return value != null;
		}

		bool Load()
		{
			if( m_Samples != null )
				return true;
			try
			{
				var r = new BinaryReader( new MemoryStream( File.ReadAllBytes( N.Get<string>( "FileName" ) ?? "" ) ) );
				var all = new List<double>();
				m_Ends = new List<long>();
				while( r.BaseStream.Position < r.BaseStream.Length )
				{
					for( int k = N.Get<bool>( "SavedBufferSizes" ) ? r.ReadInt32() : 1; k > 0; k-- )
						all.Add( r.ReadDouble() );
					m_Ends.Add( all.Count );
				}
				m_Samples = all.ToArray();
				return true;
			}
			catch( Exception e )
			{
				N.Raise( "OnError", e.Message );
				return false;
			}
		}

		protected override Array Next( int size, double rate )
		{
			if( !Load() )
			{
				Finished = true;
				return null;
			}
			int mode = N.I( "Mode" );
			if( mode == 1 && m_Current >= m_Samples.Length )
				m_Current = 0;
			if( N.Get<bool>( "SavedBufferSizes" ) && m_Current < m_Samples.Length )
				size = (int)( m_Ends.First( e => e > m_Current ) - m_Current );
			var data = new double[ mode == 0 ? Math.Max( 0, Math.Min( size, m_Samples.Length - m_Current ) ) : size ];
			for( int i = 0; i < data.Length; i++ )
			{
				if( m_Current >= m_Samples.Length && mode == 1 )
					m_Current = 0;
				if( m_Current < m_Samples.Length )
					data[ i ] = m_Samples[ m_Current++ ];
			}
			Finished = mode == 0 && m_Current >= m_Samples.Length;
			N.Raise( "OnProgress", m_Current );
			N.Emit( "ProgressPin", new Packet( new double[] { m_Current }, 0 ) );
			return data.Length > 0 ? data : null;
		}
	}
}
