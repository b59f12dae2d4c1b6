/*
 * Presents the native snippet settings object as a designer-visible property object with two
 * integer settings, the snippet size and the number of samples before the trigger. It reaches the
 * native object through P/Invoke calls into a package library. While a temporary buffer is
 * attached, writes stay in that buffer and reads prefer it. Otherwise reads and writes go straight
 * to the native object. VCL_PopulateStorage snapshots the native values into a new buffer, and
 * VCL_PopulateFromStorage detaches the buffer and replays it onto the native object.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Vcl;

namespace Ixvotix.SignalLab
{
namespace LocalImports
{
	/// <summary>
	/// Native accessors, each taking the native instance pointer first; the properties below call
	/// them only when that handle is nonzero.
	/// </summary>
	class DataSnippet
	{
        [DllImport( "VSSignalLabPkg260.bpl", SetLastError = true)]
        public static extern int SLSnippetTrigger_o_TSLDataSnippet_o_GetProperty_o_Size(IntPtr _Instance);

        [DllImport( "VSSignalLabPkg260.bpl", SetLastError = true)]
        public static extern void SLSnippetTrigger_o_TSLDataSnippet_o_SetProperty_o_Size(IntPtr _Instance, System.Int32 _Value);

        [DllImport( "VSSignalLabPkg260.bpl", SetLastError = true)]
        public static extern int SLSnippetTrigger_o_TSLDataSnippet_o_GetProperty_o_SamplesBefore(IntPtr _Instance);

        [DllImport( "VSSignalLabPkg260.bpl", SetLastError = true)]
        public static extern void SLSnippetTrigger_o_TSLDataSnippet_o_SetProperty_o_SamplesBefore(IntPtr _Instance, System.Int32 _Value);
	}
}

	[Description( "Class for the data snippet properties and settings." )]
    [global::System.ComponentModel.ToolboxItem(false)]
	public class DataSnippet : VclProperty
	{
		/// <summary>
		/// Pairs the native class name with this managed type's full name in the global map.
		/// </summary>
		static DataSnippet()
		{
		    TGlobalMap.RegisterVclName( "TSLDataSnippet", "Ixvotix.SignalLab.DataSnippet" );
		}

		/// <summary>
		/// The empty body is enough: any call to a static member makes the runtime run the static
		/// constructor above first.
		/// </summary>
		public static void ____ForceInit____()
		{
		}

		/// <summary>
		/// One slot per setting; a slot reports IsAssigned only after Set, so unset settings fall
		/// through to the native value or the default.
		/// </summary>
		class __T_VCL_TMP_STORAGE__
		{
		    public VclTmpStorage<int> Size;
		    public VclTmpStorage<int> SamplesBefore;
		};

	    /// <summary>
	    /// While non-null, reads prefer this buffer and writes stay in it; Get_Has_Storage reports
	    /// exactly this.
	    /// </summary>
	    private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
        public override bool Get_Has_Storage() { return ( __VCL_TMP_Storage__ != null ); }

        /// <summary>
        /// The early return keeps an existing buffer and its pending values. With a handle, the
        /// current values are read while the field is still null, so they come from the native
        /// object.
        /// </summary>
        public override void VCL_PopulateStorage( bool InvalidateHandle )
        {
            if( __VCL_TMP_Storage__ != null )
                return;

            __T_VCL_TMP_STORAGE__ _VCL_TMP_Instance_ = new __T_VCL_TMP_STORAGE__();
            
            if( Get_Own_Handle() != IntPtr.Zero )
            {
                _VCL_TMP_Instance_.Size.Set( Size );
                _VCL_TMP_Instance_.SamplesBefore.Set( SamplesBefore );
            }

            __VCL_TMP_Storage__ = _VCL_TMP_Instance_;
            
             base.VCL_PopulateStorage( InvalidateHandle );
        }

        public override void VCL_PopulateFromStorage()
        {
            IntPtr handle = Get_Own_Handle();
            if( handle != IntPtr.Zero )
            {
                if( __VCL_TMP_Storage__ != null )
                {
                    __T_VCL_TMP_STORAGE__ _VCL_TMP_Instance_ = __VCL_TMP_Storage__;
                    // The buffer is detached before replay so that the setters see no buffer and a
                    // nonzero handle, and write to the native object; left attached, they would
                    // store the values back into it.
                    __VCL_TMP_Storage__ = null;

                    // Only assigned slots are sent. For example, a buffer holding only Size 2048
                    // changes the native size and leaves the native SamplesBefore as it was.
                    if( _VCL_TMP_Instance_.Size.IsAssigned() )
                        Size = _VCL_TMP_Instance_.Size.Get();

                    if( _VCL_TMP_Instance_.SamplesBefore.IsAssigned() )
                        SamplesBefore = _VCL_TMP_Instance_.SamplesBefore.Get();
                }
            }

            base.VCL_PopulateFromStorage();
        }
        

	    [DefaultValue(1024)]
		[Description( "Specifies the size in samples of the snipped." )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        [Browsable( true )]
		[Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof( System.Drawing.Design.UITypeEditor ) )]
		public virtual int Size
		{
		    get { return __VCL_Getter_Size( 1024 ); }
		    set
            {
                if( Get_Own_Handle() == IntPtr.Zero )
                {
                    if( __VCL_TMP_Storage__ == null )
                        __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
                }
                
                // The buffer can be null here only with a nonzero handle, since the branch above
                // creates a buffer otherwise. With a handle and an attached buffer, the value
                // waits in the buffer.
                if( __VCL_TMP_Storage__ == null )
                {
		            LocalImports.DataSnippet.SLSnippetTrigger_o_TSLDataSnippet_o_SetProperty_o_Size( Get_Own_Handle(), value );
                }
                else
                {
                    __VCL_TMP_Storage__.Size.Set( value );
                }
            }
		}

        /// <summary>
        /// The lookup order is an assigned slot, then the native object, then the default; a fresh
        /// parameterless instance therefore returns 1024 until Size is set.
        /// </summary>
        protected int __VCL_Getter_Size( int _default_value_ )
        {
            if( __VCL_TMP_Storage__ != null )
                if( __VCL_TMP_Storage__.Size.IsAssigned() )
                    return __VCL_TMP_Storage__.Size.Get();
        
            if( Get_Own_Handle() != IntPtr.Zero )
		        return LocalImports.DataSnippet.SLSnippetTrigger_o_TSLDataSnippet_o_GetProperty_o_Size( Get_Own_Handle() );
                
            return _default_value_;
		}
		
	    [DefaultValue(512)]
		[Description( "Specifies the number of samples before the trigger." )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
        [Browsable( true )]
		[Editor( "Ixvotix.Design.SignalLab.LocalPropertyEditor, Ixvotix.SignalLab.Design", typeof( System.Drawing.Design.UITypeEditor ) )]
		public virtual int SamplesBefore
		{
		    get { return __VCL_Getter_SamplesBefore( 512 ); }
		    set
            {
                if( Get_Own_Handle() == IntPtr.Zero )
                {
                    if( __VCL_TMP_Storage__ == null )
                        __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
                }
                
                if( __VCL_TMP_Storage__ == null )
                {
		            LocalImports.DataSnippet.SLSnippetTrigger_o_TSLDataSnippet_o_SetProperty_o_SamplesBefore( Get_Own_Handle(), value );
                }
                else
                {
                    __VCL_TMP_Storage__.SamplesBefore.Set( value );
                }
            }
		}

        protected int __VCL_Getter_SamplesBefore( int _default_value_ )
        {
            if( __VCL_TMP_Storage__ != null )
                if( __VCL_TMP_Storage__.SamplesBefore.IsAssigned() )
                    return __VCL_TMP_Storage__.SamplesBefore.Get();
        
            if( Get_Own_Handle() != IntPtr.Zero )
		        return LocalImports.DataSnippet.SLSnippetTrigger_o_TSLDataSnippet_o_GetProperty_o_SamplesBefore( Get_Own_Handle() );
                
            return _default_value_;
		}


	    /// <summary>
	    /// Discards the buffer without applying it, so unreplayed values are lost.
	    /// </summary>
	    public override void VCL_DestroyIntStorage()
	    {
            __VCL_TMP_Storage__ = null;
            base.VCL_DestroyIntStorage();
	    }

	    /// <summary>
	    /// A buffered container gives this instance an empty buffer of its own. If other has a
	    /// buffer, only its assigned slots are copied; otherwise all values are read through
	    /// other's getters. If other has neither a buffer nor a handle, nothing is copied.
	    /// </summary>
	    void _VCL_InitMembers( IVclContainer container, DataSnippet other )
        {
            if(container != null )
                if( container.Get_Has_Storage() )
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

            if( other != null )
            {
                if( other.__VCL_TMP_Storage__ != null )
                {
                    if( other.__VCL_TMP_Storage__.Size.IsAssigned() )
                        Size = other.__VCL_TMP_Storage__.Size.Get();

                    if( other.__VCL_TMP_Storage__.SamplesBefore.IsAssigned() )
                        SamplesBefore = other.__VCL_TMP_Storage__.SamplesBefore.Get();
                }
                else if( other.Get_Has_Storage() || other.Get_Own_Handle() != IntPtr.Zero )
                {
                    Size = other.Size;
                    SamplesBefore = other.SamplesBefore;
                }
            }
        }

		/// <summary>
		/// The buffer is created first, so a standalone instance keeps its settings in memory.
		/// </summary>
		public DataSnippet() { __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__(); _VCL_InitMembers( null, null ); }

		public DataSnippet( IVclContainer container ) : base( container ) { _VCL_InitMembers( container, null ); }

		public DataSnippet( IVclContainer container, string property_name ) : base( container, property_name ) { _VCL_InitMembers( container, null ); }

		public DataSnippet( IVclContainer container, string property_name, DataSnippet other ) : base( container, property_name, other ) { _VCL_InitMembers( container, other ); }

		public DataSnippet( IVclContainer container, IntPtr handle ) : base( container, handle ) { _VCL_InitMembers( container, null ); }

		public DataSnippet( IVclContainer container, IntPtr handle, DataSnippet other ) : base( container, handle, other ) { _VCL_InitMembers( container, other ); }

		public DataSnippet( IntPtr handle ) : base( handle ) { _VCL_InitMembers( null, null ); }

	}
}
