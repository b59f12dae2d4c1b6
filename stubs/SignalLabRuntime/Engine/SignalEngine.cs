// Stand-in for the maker's native SignalLab engine: every call of VSSignalLabPkg260.bpl lands in Invoke; one Node per
// native instance keeps its properties, events and processing, and a clock drives the sources.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using Vcl;

namespace Ixvotix.Engine
{
	public static class SignalEngine
	{
		public const string PackageName = "VSSignalLabPkg260.bpl";
		/// <summary>Held by every engine call and by the clock, so processing runs one buffer at a time.</summary>
		public static readonly object Sync = new object();
		static readonly Dictionary<IntPtr, Node> s_Nodes = new Dictionary<IntPtr, Node>();
		static readonly Stopwatch s_Clock = Stopwatch.StartNew();
		static long s_NextHandle = 0x10000;
		static Thread s_Thread;
		static bool s_Loaded;

		public static IntPtr Load()
		{
			lock( Sync )
				if( !s_Loaded )
				{
					NativeBridge.Install();
					s_Loaded = true;
				}
			return (IntPtr)1;
		}

		public static Node Node( IntPtr handle )
		{
			lock( Sync )
				return s_Nodes.TryGetValue( handle, out var node ) ? node : null;
		}

		public static IntPtr Open( string className, VclComponent owner )
		{
			lock( Sync )
			{
				var node = new Node( (IntPtr)( ++s_NextHandle ), className, owner );
				s_Nodes[ node.Handle ] = node;
				node.Proc = Kinds.Create( className );
				node.Proc.N = node;
				if( node.Proc is Source && s_Thread == null )
				{
					s_Thread = new Thread( Run ) { IsBackground = true, Name = "SignalEngine clock" };
					s_Thread.Start();
				}
				return node.Handle;
			}
		}

		public static IntPtr Child( IntPtr parent, string name )
		{
			lock( Sync )
			{
				var p = s_Nodes[ parent ];
				if( !p.Children.TryGetValue( name, out var child ) )
				{
					p.Children[ name ] = child = new Node( (IntPtr)( ++s_NextHandle ), name, null );
					child.Proc = Kinds.Create( p.ClassName + "." + name );
					child.Proc.N = child;
					s_Nodes[ child.Handle ] = child;
				}
				return child.Handle;
			}
		}

		public static void Close( IntPtr handle )
		{
			lock( Sync )
				if( s_Nodes.TryGetValue( handle, out var node ) )
				{
					s_Nodes.Remove( handle );
					foreach( var c in node.Children.Values )
						s_Nodes.Remove( c.Handle );
				}
		}

		/// <summary>Dispatches a native entry point "SL&lt;Unit&gt;_o_TSL&lt;Class&gt;_o_&lt;Op&gt;_o_&lt;Name&gt;...".</summary>
		public static object Invoke( string entryPoint, object[] args )
		{
			string[] parts = entryPoint.Split( new[] { "_o_" }, StringSplitOptions.None );
			lock( Sync )
			{
				var node = args.Length > 0 && args[ 0 ] is IntPtr h ? Node( h ) : null;
				if( node == null )
					return null;
				string name = parts[ 3 ];
				if( parts[ 2 ].EndsWith( "Property" ) && args.Length > ( parts[ 2 ] == "SetProperty" ? 2 : 1 ) && !( args[ 1 ] is Delegate ) )
				{
					name += "[" + args[ 1 ] + "]"; // an indexed property such as Masked[X] or Values[Index]
					args = new[] { args[ 0 ], args[ args.Length - 1 ] };
				}
				switch( parts[ 2 ] )
				{
					case "GetProperty":
					case "GetField":
						if( node.Proc.TryGet( name, out object v ) )
							return v;
						v = node.Get( name, null );
						return v is string s ? Marshal.StringToHGlobalUni( s ) : v;
					case "SetProperty":
						if( args[ 1 ] is Delegate d )
						{
							node.Events[ name ] = new KeyValuePair<Delegate, IntPtr>( d, (IntPtr)args[ 2 ] );
							return IntPtr.Zero;
						}
						node.Set( name, args[ 1 ] );
						return null;
					case "ClearProperty":
						node.Events.Remove( name );
						return null;
					default:
						return node.Proc.Method( string.Join( "_", parts.Skip( 3 ) ), args );
				}
			}
		}

		public static string TakeString( IntPtr instance )
		{
			if( instance == IntPtr.Zero )
				return null;
			string s = Marshal.PtrToStringUni( instance );
			Marshal.FreeHGlobal( instance );
			return s;
		}

		/// <summary>The settings of an instance and its property objects ("Child/Name") as bytes (InternalData).</summary>
		public static byte[] Save( IntPtr handle )
		{
			lock( Sync )
			{
				var node = s_Nodes[ handle ];
				var all = node.Props.ToList();
				foreach( var c in node.Children )
					all.AddRange( c.Value.Props.Select( p => new KeyValuePair<string, object>( c.Key + "/" + p.Key, p.Value ) ) );
				var ms = new MemoryStream();
				var w = new BinaryWriter( ms );
				w.Write( all.Count );
				foreach( var p in all )
				{
					w.Write( p.Key );
					w.Write( Type.GetTypeCode( p.Value.GetType() ).ToString() );
					w.Write( Convert.ToString( p.Value, System.Globalization.CultureInfo.InvariantCulture ) );
				}
				return ms.ToArray();
			}
		}

		public static void Load( IntPtr handle, byte[] data )
		{
			lock( Sync )
			{
				var node = s_Nodes[ handle ];
				var r = new BinaryReader( new MemoryStream( data ) );
				for( int n = r.ReadInt32(); n > 0; n-- )
				{
					string key = r.ReadString();
					var code = (TypeCode)Enum.Parse( typeof( TypeCode ), r.ReadString() );
					object value = Convert.ChangeType( r.ReadString(), code, System.Globalization.CultureInfo.InvariantCulture );
					int slash = key.IndexOf( '/' );
					if( slash > 0 )
						Node( Child( handle, key.Substring( 0, slash ) ) ).Set( key.Substring( slash + 1 ), value );
					else
						node.Set( key, value );
				}
			}
		}

		static void Run()
		{
			while( true )
			{
				Thread.Sleep( 2 );
				lock( Sync )
				{
					double now = s_Clock.Elapsed.TotalSeconds;
					foreach( var node in s_Nodes.Values.ToList() )
						if( node.Proc is Source src && s_Nodes.ContainsKey( node.Handle ) )
							try { src.Tick( now ); }
							catch( Exception e ) { Console.Error.WriteLine( node.ClassName + ": " + e.GetBaseException().Message ); }
				}
			}
		}
	}

	/// <summary>One native instance: its settings, registered events, children (property objects) and processing.</summary>
	public sealed class Node
	{
		public readonly IntPtr Handle;
		public readonly string ClassName;
		public readonly VclComponent Owner;
		public readonly Dictionary<string, object> Props = new Dictionary<string, object>();
		public readonly Dictionary<string, KeyValuePair<Delegate, IntPtr>> Events = new Dictionary<string, KeyValuePair<Delegate, IntPtr>>();
		public readonly Dictionary<string, Node> Children = new Dictionary<string, Node>();
		public Processor Proc;

		public Node( IntPtr handle, string className, VclComponent owner ) { Handle = handle; ClassName = className; Owner = owner; }

		/// <summary>The stored value, else the wrapper's [DefaultValue], converted to type (enums travel as int).</summary>
		public object Get( string name, Type type )
		{
			if( !Props.TryGetValue( name, out object v ) )
			{
				var def = Default( Owner?.GetType(), name );
				v = def.Key;
				type = type ?? def.Value;
				if( v == null && type != null && type.IsValueType )
					v = Activator.CreateInstance( type );
			}
			if( v == null || type == null )
				return v is Enum ? Convert.ToInt32( v ) : v;
			if( type.IsEnum )
				return Convert.ToInt32( v );
			return Convert.ChangeType( v, type );
		}

		static readonly Dictionary<string, KeyValuePair<object, Type>> s_Defaults = new Dictionary<string, KeyValuePair<object, Type>>();

		/// <summary>The [DefaultValue] and type of the wrapper's property of that name.</summary>
		static KeyValuePair<object, Type> Default( Type owner, string name )
		{
			string key = owner + "." + name;
			lock( s_Defaults )
			{
				if( !s_Defaults.TryGetValue( key, out var def ) )
				{
					var prop = owner?.GetProperties().FirstOrDefault( p => p.Name == name );
					s_Defaults[ key ] = def = new KeyValuePair<object, Type>( prop?.GetCustomAttribute<System.ComponentModel.DefaultValueAttribute>()?.Value, prop?.PropertyType );
				}
				return def;
			}
		}

		public T Get<T>( string name ) { return (T)Get( name, typeof( T ) ); }
		public double D( string name ) { return Get<double>( name ); }
		public int I( string name ) { return Get<int>( name ); }

		public void Set( string name, object value )
		{
			Props[ name ] = value is Enum ? Convert.ToInt32( value ) : value;
			Proc?.Changed( name );
		}

		/// <summary>Calls the event's native callback as (handler, instance, sender, args...) and returns the argument array
		/// with the ref/out values the handler wrote; null when nobody listens.</summary>
		public object[] Raise( string evt, params object[] args )
		{
			if( !Events.TryGetValue( evt, out var cb ) )
				return null;
			var all = new object[ args.Length + 3 ];
			all[ 0 ] = IntPtr.Zero;
			all[ 1 ] = cb.Value;
			all[ 2 ] = Handle;
			args.CopyTo( all, 3 );
			var m = cb.Key.GetType().GetMethod( "Invoke" );
			m.Invoke( cb.Key, all );
			return all;
		}

		public bool Connected( string pin ) { return Owner.Links.TryGetValue( pin, out var l ) && l.Count > 0; }
		public bool InConnected( string pin ) { return Owner.Inbound.TryGetValue( pin, out int n ) && n > 0; }

		public void Emit( string pin, Packet p )
		{
			if( p == null || !Owner.Links.TryGetValue( pin, out var links ) )
				return;
			foreach( var l in links.ToList() )
				SignalEngine.Node( l.Key.Get_Own_Handle() )?.Proc.Receive( l.Value, p );
		}
	}
}
