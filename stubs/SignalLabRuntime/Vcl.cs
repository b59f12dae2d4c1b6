// Stand-in for the maker's Vcl runtime: component base, property objects, storage and event-handler bases.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Ixvotix.Engine;

namespace Vcl
{
	public interface IVclContainer { bool Get_Has_Storage(); }
	public interface IPinContainer { }

	public class VclBinaryData
	{
		public byte[] Data;
		public VclBinaryData( byte[] data ) { Data = data; }
	}

	public class VCLCopmonentConverter : TypeConverter { }

	/// <summary>Base of every component: owns the native instance (made by OpenVcl) and its pin links.</summary>
	public class VclComponent : Component, IVclContainer, IPinContainer, ISupportInitialize
	{
		protected int m_InUpdate;
		protected int m_InLayerUpdate;
		protected bool m_FromDesignMode;
		public bool __Internal__InitializeBlock;
		IntPtr m_Handle;
		string m_ClassName;
		byte[] m_PendingData;
		readonly Dictionary<string, object> m_Pending = new Dictionary<string, object>();
		readonly List<VclProperty> m_Children = new List<VclProperty>();
		/// <summary>Output pin name to the input pins it feeds; input pin name to its number of sources.</summary>
		internal readonly Dictionary<string, List<KeyValuePair<VclComponent, string>>> Links = new Dictionary<string, List<KeyValuePair<VclComponent, string>>>();
		internal readonly Dictionary<string, int> Inbound = new Dictionary<string, int>();

		protected VclComponent( IContainer container, IComponent root, bool from_default )
		{
			container?.Add( this );
		}

		public IntPtr Get_Own_Handle() { return m_Handle; }

		protected void OpenVcl( string vclClassName, bool FormInitSection, bool Create, bool FromAddRange )
		{
			m_ClassName = vclClassName;
			if( !Create || m_Handle != IntPtr.Zero )
				return;
			m_Handle = SignalEngine.Open( vclClassName, this );
			foreach( var p in m_Pending )
				SignalEngine.Node( m_Handle ).Props[ p.Key ] = p.Value;
			m_Pending.Clear();
			if( m_PendingData != null )
				SignalEngine.Load( m_Handle, m_PendingData );
			m_PendingData = null;
		}

		protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened ) { }

		public void BeginInit() { m_InUpdate++; }

		/// <summary>Makes the native part deferred by the constructor and replays what was stored meanwhile.</summary>
		public void EndInit()
		{
			if( --m_InUpdate != 0 || m_Handle != IntPtr.Zero || m_ClassName == null )
				return;
			OpenVcl( m_ClassName, false, true, false );
			VCL_PopulateFromStorage();
		}

		/// <summary>Reads a runtime setting of the base classes, kept here until the native part exists.</summary>
		protected internal T GetSetting<T>( string name, T def )
		{
			if( m_Handle != IntPtr.Zero )
				return (T)SignalEngine.Node( m_Handle ).Get( name, typeof( T ) );
			return m_Pending.TryGetValue( name, out var v ) ? (T)v : def;
		}

		protected internal void SetSetting( string name, object value )
		{
			if( m_Handle != IntPtr.Zero )
				SignalEngine.Node( m_Handle ).Set( name, value );
			else
				m_Pending[ name ] = value;
		}

		public virtual bool Get_Has_Storage() { return false; }
		public virtual void VCL_PopulateStorage( bool InvalidateHandle ) { }
		/// <summary>Gives each property object its native part and what it stored meanwhile.</summary>
		public virtual void VCL_PopulateFromStorage() { foreach( var child in m_Children ) child.VCL_PopulateFromStorage(); }
		public virtual void VCL_DestroyIntStorage() { }
		public virtual void MakeVCLInstance( bool FromAddRange ) { }
		public virtual void _VCL_RegisterPins() { }
		public virtual void _VCL_UnRegisterPins() { }
		public virtual int[] GetEnumsData() { return null; }
		public virtual void SetEnumsData( int[] enums, int start_index ) { }
		protected virtual void VCL_ReleaseDelegates() { }
		internal void Add_VCL_Child( VclProperty child ) { m_Children.Add( child ); }
		protected void Remove_VCL_Child( object child ) { m_Children.Remove( child as VclProperty ); }

		[DefaultValue( null ), Browsable( false )]
		public virtual VclBinaryData InternalData
		{
			get { return m_Handle != IntPtr.Zero ? new VclBinaryData( SignalEngine.Save( m_Handle ) ) : ( m_PendingData == null ? null : new VclBinaryData( m_PendingData ) ); }
			set { __VCL_SetBinaryDataProperty( value ); }
		}

		protected void __VCL_SetBinaryDataProperty( VclBinaryData value )
		{
			if( value == null )
				return;
			if( m_Handle != IntPtr.Zero )
				SignalEngine.Load( m_Handle, value.Data );
			else
				m_PendingData = value.Data;
		}

		protected virtual void __INT_Disposed( bool disposing )
		{
			SignalEngine.Close( m_Handle );
			m_Handle = IntPtr.Zero;
		}

		protected override void Dispose( bool disposing )
		{
			if( m_Handle != IntPtr.Zero )
			{
				if( disposing )
					VCL_ReleaseDelegates();
				__INT_Disposed( disposing );
			}
			base.Dispose( disposing );
		}
	}

	/// <summary>Base of the property objects; their native part is a child of the owner's native instance.</summary>
	public class VclProperty : IDisposable
	{
		protected readonly IVclContainer m_Container;
		protected readonly string m_PropertyName;
		IntPtr m_Handle;
		byte[] m_PendingData;

		public VclProperty() { }
		public VclProperty( IVclContainer container ) { m_Container = container; }
		public VclProperty( IVclContainer container, string property_name ) { m_Container = container; m_PropertyName = property_name; ( container as VclComponent )?.Add_VCL_Child( this ); }
		public VclProperty( IVclContainer container, string property_name, VclProperty other ) : this( container, property_name ) { CopyFrom( other ); }
		public VclProperty( IVclContainer container, IntPtr handle ) { m_Container = container; m_Handle = handle; }
		public VclProperty( IVclContainer container, IntPtr handle, VclProperty other ) : this( container, handle ) { CopyFrom( other ); }
		public VclProperty( IntPtr handle ) { m_Handle = handle; }

		public IntPtr Get_Own_Handle()
		{
			if( m_Handle == IntPtr.Zero && m_PropertyName != null && m_Container is VclComponent owner && owner.Get_Own_Handle() != IntPtr.Zero )
			{
				m_Handle = SignalEngine.Child( owner.Get_Own_Handle(), m_PropertyName );
				if( m_PendingData != null )
					SignalEngine.Load( m_Handle, m_PendingData );
				m_PendingData = null;
			}
			return m_Handle;
		}

		/// <summary>Starts from the contents of an assigned property object: its native data, or the data it keeps pending.</summary>
		void CopyFrom( VclProperty other )
		{
			byte[] data = other == null ? null : other.Get_Own_Handle() != IntPtr.Zero ? SignalEngine.Save( other.Get_Own_Handle() ) : other.m_PendingData;
			if( data != null )
				__VCL_SetBinaryDataProperty( new VclBinaryData( data ) );
		}

		public static void DisposeElement<T>( ref T element ) where T : class, IDisposable
		{
			element?.Dispose();
			element = null;
		}

		public virtual bool Get_Has_Storage() { return false; }
		public virtual void VCL_PopulateStorage( bool InvalidateHandle ) { }
		public virtual void VCL_PopulateFromStorage() { Get_Own_Handle(); }
		public virtual void VCL_DestroyIntStorage() { }
		public virtual int[] GetEnumsData() { return null; }
		public virtual void SetEnumsData( int[] enums, int start_index ) { }

		[DefaultValue( null ), Browsable( false )]
		public virtual VclBinaryData InternalData
		{
			get { return Get_Own_Handle() != IntPtr.Zero ? new VclBinaryData( SignalEngine.Save( Get_Own_Handle() ) ) : null; }
			set { __VCL_SetBinaryDataProperty( value ); }
		}

		protected void __VCL_SetBinaryDataProperty( VclBinaryData value )
		{
			if( value == null )
				return;
			if( Get_Own_Handle() != IntPtr.Zero )
				SignalEngine.Load( Get_Own_Handle(), value.Data );
			else
				m_PendingData = value.Data;
		}

		public virtual void Dispose() { }
	}

	public class DisabledPersistent : VclProperty
	{
		public DisabledPersistent() { }
		public DisabledPersistent( IVclContainer container ) : base( container ) { }
		public DisabledPersistent( IVclContainer container, string property_name ) : base( container, property_name ) { }
		public DisabledPersistent( IVclContainer container, string property_name, DisabledPersistent other ) : base( container, property_name, other ) { }
		public DisabledPersistent( IVclContainer container, IntPtr handle ) : base( container, handle ) { }
		public DisabledPersistent( IVclContainer container, IntPtr handle, DisabledPersistent other ) : base( container, handle, other ) { }
		public DisabledPersistent( IntPtr handle ) : base( handle ) { }
	}

	public class VclCollectionItem : VclProperty
	{
		public VclCollectionItem() { }
		public VclCollectionItem( IVclContainer container ) : base( container ) { }
		public VclCollectionItem( IVclContainer container, string property_name ) : base( container, property_name ) { }
		public VclCollectionItem( IVclContainer container, string property_name, VclCollectionItem other ) : base( container, property_name, other ) { }
		public VclCollectionItem( IVclContainer container, IntPtr handle ) : base( container, handle ) { }
		public VclCollectionItem( IVclContainer container, IntPtr handle, VclCollectionItem other ) : base( container, handle, other ) { }
		public VclCollectionItem( IntPtr handle ) : base( handle ) { }
	}

	/// <summary>Managed list of collection items (the native collection arrives with the components that use it).</summary>
	public abstract class VclCollectionProperty<T> : VclProperty where T : class
	{
		readonly ArrayList m_List = new ArrayList();
		public IList List { get { return m_List; } }

		public VclCollectionProperty() { }
		public VclCollectionProperty( IVclContainer container ) : base( container ) { }
		public VclCollectionProperty( IVclContainer container, string property_name ) : base( container, property_name ) { }
		public VclCollectionProperty( IVclContainer container, string property_name, VclCollectionProperty<T> other ) : base( container, property_name, other ) { AddRange( other ); }
		public VclCollectionProperty( IVclContainer container, IntPtr handle ) : base( container, handle ) { }
		public VclCollectionProperty( IVclContainer container, IntPtr handle, VclCollectionProperty<T> other ) : base( container, handle, other ) { AddRange( other ); }
		public VclCollectionProperty( IntPtr handle ) : base( handle ) { }

		void AddRange( VclCollectionProperty<T> other )
		{
			if( other != null )
				foreach( T item in other.m_List )
					m_List.Add( CreateInstance( m_Container, IntPtr.Zero, item ) );
		}

		protected abstract T CreateInstance();
		protected abstract T CreateInstance( IntPtr handle );
		protected abstract T CreateInstance( IVclContainer container, string property_name, T other );
		protected abstract T CreateInstance( IVclContainer container, IntPtr handle, T other );

		protected T GetItem( int index ) { return (T)m_List[ index ]; }
		protected void SetItem( int index, T value ) { m_List[ index ] = value; }
		protected T IntAdd() { T item = CreateInstance(); m_List.Add( item ); return item; }
		protected void Insert( int index, T value ) { m_List.Insert( index, value ); }
		public virtual void Add( int count ) { for( int i = 0; i < count; i++ ) IntAdd(); }
		protected T Add() { return IntAdd(); }
		protected void Add( T value ) { m_List.Add( value ); }
		protected void AddRange( T[] values ) { m_List.AddRange( values ); }
		protected void Remove( T value ) { m_List.Remove( value ); }
		protected void Remove( int index ) { m_List.RemoveAt( index ); }
	}

	public class VclGenericObjectListProperty<T> : VclProperty
	{
		public VclGenericObjectListProperty() { }
		public VclGenericObjectListProperty( IVclContainer container ) : base( container ) { }
		public VclGenericObjectListProperty( IVclContainer container, string property_name ) : base( container, property_name ) { }
		public VclGenericObjectListProperty( IVclContainer container, string property_name, VclGenericObjectListProperty<T> other ) : base( container, property_name, other ) { }
		public VclGenericObjectListProperty( IVclContainer container, IntPtr handle ) : base( container, handle ) { }
		public VclGenericObjectListProperty( IVclContainer container, IntPtr handle, VclGenericObjectListProperty<T> other ) : base( container, handle, other ) { }
		public VclGenericObjectListProperty( IntPtr handle ) : base( handle ) { }

		/// <summary>The native list's items, its children "0", "1"...</summary>
		public int Count { get { return SignalEngine.Node( Get_Own_Handle() )?.I( "Count" ) ?? 0; } }
		public T this[ int index ] { get { return (T)Activator.CreateInstance( typeof( T ), SignalEngine.Child( Get_Own_Handle(), index.ToString() ) ); } }
	}

	/// <summary>One buffered property value; unassigned until Set.</summary>
	public struct VclTmpStorage<T>
	{
		T m_Value;
		bool m_Assigned;
		public void Set( T value ) { m_Value = value; m_Assigned = true; }
		public T Get() { return m_Value; }
		public bool IsAssigned() { return m_Assigned; }
	}

	public struct VclEventStorage<TDelegate, TDispatch>
	{
		public TDelegate Value;
		public TDispatch Dispatch;
	}

	public class VCLBasicEventHandler : IDisposable
	{
		public object mOwner;
		public VCLBasicEventHandler( object aOwner ) { mOwner = aOwner; }
		public virtual void Dispose() { }
	}

	/// <summary>Keeps the managed subscribers of one native event and registers the native callback while any is left.</summary>
	public abstract class _VCLBasicEventHandler_<T> : VCLBasicEventHandler where T : class
	{
		protected T mCallBack;
		protected GCHandle GCHandle;

		protected _VCLBasicEventHandler_( object aOwner ) : base( aOwner ) { GCHandle = GCHandle.Alloc( this ); }

		protected abstract void IntClearDelegate();
		protected abstract void AddReffInt( IntPtr aHandle );
		protected abstract void ClearDelegate( IntPtr aHandle );

		public void AddReff( IntPtr handle, T value )
		{
			mCallBack = value;
			if( value == null )
				ClearReff( handle );
			else
				AddReffInt( handle );
		}

		public void RemoveReff( IntPtr handle, T value ) { AddReff( handle, value ); }

		public void CheckReff( IntPtr handle, T value )
		{
			if( value != null )
				AddReff( handle, value );
		}

		public void ClearReff( IntPtr handle )
		{
			if( handle != IntPtr.Zero )
				ClearDelegate( handle );
			IntClearDelegate();
		}

		public override void Dispose()
		{
			if( GCHandle.IsAllocated )
				GCHandle.Free();
		}
	}

	public abstract class _TNotifyEvent_EventHandler_ : _VCLBasicEventHandler_<EventHandler>
	{
		CallbackDelegateType m_Delegate;
		protected _TNotifyEvent_EventHandler_( object aOwner ) : base( aOwner ) { }
		protected delegate void CallbackDelegateType( IntPtr __Handler__Instance__, IntPtr __Instance__, IntPtr P1 );
		protected abstract void RegisterDelegate( IntPtr aVCLHandle, CallbackDelegateType aDelegate, IntPtr aInstance );

		static void StaticDispatch( IntPtr __Handler__Instance__, IntPtr __Instance__, IntPtr P1 )
		{
			var This = (_TNotifyEvent_EventHandler_)GCHandle.FromIntPtr( __Instance__ ).Target;
			This.mCallBack( This.mOwner, EventArgs.Empty );
		}

		protected override void IntClearDelegate() { m_Delegate = null; }

		protected override void AddReffInt( IntPtr aHandle )
		{
			if( m_Delegate == null && aHandle != IntPtr.Zero )
			{
				m_Delegate = StaticDispatch;
				RegisterDelegate( aHandle, m_Delegate, (IntPtr)GCHandle );
			}
		}
	}

	public static class TGlobalMap
	{
		public static bool EnableInternalDispose = true;
		/// <summary>Native instances are made from the class name given to OpenVcl, so the map needs no entries here.</summary>
		public static void RegisterVclName( string vclName, string typeName ) { }
	}

	public static class Imports
	{
		/// <summary>Only the package with the native entry points exists here; its bridge is installed on load.</summary>
		public static IntPtr VCL_LoadLibrary( Assembly assembly, string fileName )
		{
			if( fileName != Ixvotix.Engine.SignalEngine.PackageName )
				return IntPtr.Zero;
			return SignalEngine.Load();
		}

		public static string VCL_GetStringFromInstance_Release( IntPtr instance ) { return SignalEngine.TakeString( instance ); }
	}
}
