/*
 * Declares the native entry points behind a logger component: getters and setters for its pins and
 * settings, a Log call that takes a buffer, and three handler classes that attach or detach native
 * event callbacks. Every import takes the native instance handle as its first argument and sets
 * SetLastError, so Marshal.GetLastWin32Error can be read after a call. Pins cross as raw IntPtr
 * values rather than managed pin objects. Each handler class only overrides RegisterDelegate and
 * ClearDelegate; its base class decides when they are called.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Ixvotix.SignalLab.LocalImports
{
	internal class Logger
	{

		/// <summary>
		/// InputPin is exchanged as a raw native pointer in both directions.
		/// </summary>
		[DllImport( "VSSignalLabPkg260.bpl", EntryPoint = "SLLogger_o_TSLLogger_o_GetProperty_o_InputPin", SetLastError = true )]

		public static extern IntPtr SLLogger_o_TSLLogger_o_GetProperty_o_InputPin( IntPtr _Instance );


		[DllImport( "VSSignalLabPkg260.bpl", EntryPoint = "SLLogger_o_TSLLogger_o_SetProperty_o_InputPin", SetLastError = true )]

		public static extern void SLLogger_o_TSLLogger_o_SetProperty_o_InputPin( IntPtr _Instance, IntPtr _Value );


		/// <summary>
		/// Binds OnProgress: RegisterDelegate hands the callback and an instance pointer to native
		/// code, and ClearDelegate removes them.
		/// </summary>
		internal class __t_VCL_OnProgress : Ixvotix.BasicLab._TSLSignalProgressEvent_EventHandler_
		{
			[DllImport( "VSSignalLabPkg260.bpl", EntryPoint = "SLLogger_o_TSLLogger_o_SetProperty_o_OnProgress", SetLastError = true )]

			static extern IntPtr SLLogger_o_TSLLogger_o_SetProperty_o_OnProgress( IntPtr _Instance, Ixvotix.BasicLab._TSLSignalProgressEvent_EventHandler_.CallbackDelegateType CallbackFunc, IntPtr CallbackInstance );


			[DllImport( "VSSignalLabPkg260.bpl", EntryPoint = "SLLogger_o_TSLLogger_o_ClearProperty_o_OnProgress", SetLastError = true )]

			static extern void SLLogger_o_TSLLogger_o_ClearProperty_o_OnProgress( IntPtr _Instance );
			public __t_VCL_OnProgress( Object aOwner ) : base( aOwner )
			{
			}
			protected override void RegisterDelegate( IntPtr aVCLHandle, Ixvotix.BasicLab._TSLSignalProgressEvent_EventHandler_.CallbackDelegateType aDelegate, IntPtr aInstance )
			{
				// The IntPtr returned by the native setter is not used.
				SLLogger_o_TSLLogger_o_SetProperty_o_OnProgress( aVCLHandle, aDelegate, aInstance );
			}
			protected override void ClearDelegate( IntPtr aVCLHandle )
			{
				SLLogger_o_TSLLogger_o_ClearProperty_o_OnProgress( aVCLHandle );
			}
		}


		/// <summary>
		/// ProgressPin crosses the same way as InputPin, as a raw pointer in both directions.
		/// </summary>
		[DllImport( "VSSignalLabPkg260.bpl", EntryPoint = "SLLogger_o_TSLLogger_o_GetProperty_o_ProgressPin", SetLastError = true )]

		public static extern IntPtr SLLogger_o_TSLLogger_o_GetProperty_o_ProgressPin( IntPtr _Instance );


		[DllImport( "VSSignalLabPkg260.bpl", EntryPoint = "SLLogger_o_TSLLogger_o_SetProperty_o_ProgressPin", SetLastError = true )]

		public static extern void SLLogger_o_TSLLogger_o_SetProperty_o_ProgressPin( IntPtr _Instance, IntPtr _Value );


		/// <summary>
		/// The getter returns a raw pointer that the caller must marshal into a string itself,
		/// while the setter passes a UTF-16 string through LPWStr.
		/// </summary>
		[DllImport( "VSSignalLabPkg260.bpl", EntryPoint = "SLLogger_o_TSLLogger_o_GetProperty_o_FileName", SetLastError = true )]

		public static extern IntPtr SLLogger_o_TSLLogger_o_GetProperty_o_FileName( IntPtr _Instance );


		[DllImport( "VSSignalLabPkg260.bpl", EntryPoint = "SLLogger_o_TSLLogger_o_SetProperty_o_FileName", SetLastError = true )]

		public static extern void SLLogger_o_TSLLogger_o_SetProperty_o_FileName( IntPtr _Instance, [MarshalAs( UnmanagedType.LPWStr )] string _Value );


		/// <summary>
		/// A bool without MarshalAs is marshalled as a four-byte Win32 BOOL; the same applies to
		/// the Enabled setter and both SaveBufferSizes imports.
		/// </summary>
		[DllImport( "VSSignalLabPkg260.bpl", EntryPoint = "SLLogger_o_TSLLogger_o_GetProperty_o_Enabled", SetLastError = true )]

		public static extern bool SLLogger_o_TSLLogger_o_GetProperty_o_Enabled( IntPtr _Instance );


		[DllImport( "VSSignalLabPkg260.bpl", EntryPoint = "SLLogger_o_TSLLogger_o_SetProperty_o_Enabled", SetLastError = true )]

		public static extern void SLLogger_o_TSLLogger_o_SetProperty_o_Enabled( IntPtr _Instance, bool _Value );


		/// <summary>
		/// Ceiling crosses as a 64-bit integer in both directions.
		/// </summary>
		[DllImport( "VSSignalLabPkg260.bpl", EntryPoint = "SLLogger_o_TSLLogger_o_GetProperty_o_Ceiling", SetLastError = true )]

		public static extern Int64 SLLogger_o_TSLLogger_o_GetProperty_o_Ceiling( IntPtr _Instance );


		[DllImport( "VSSignalLabPkg260.bpl", EntryPoint = "SLLogger_o_TSLLogger_o_SetProperty_o_Ceiling", SetLastError = true )]

		public static extern void SLLogger_o_TSLLogger_o_SetProperty_o_Ceiling( IntPtr _Instance, Int64 _Value );


		[DllImport( "VSSignalLabPkg260.bpl", EntryPoint = "SLLogger_o_TSLLogger_o_GetProperty_o_SaveBufferSizes", SetLastError = true )]

		public static extern bool SLLogger_o_TSLLogger_o_GetProperty_o_SaveBufferSizes( IntPtr _Instance );


		[DllImport( "VSSignalLabPkg260.bpl", EntryPoint = "SLLogger_o_TSLLogger_o_SetProperty_o_SaveBufferSizes", SetLastError = true )]

		public static extern void SLLogger_o_TSLLogger_o_SetProperty_o_SaveBufferSizes( IntPtr _Instance, bool _Value );


		/// <summary>
		/// Logged is 64-bit and has a getter only; no setter is declared here.
		/// </summary>
		[DllImport( "VSSignalLabPkg260.bpl", EntryPoint = "SLLogger_o_TSLLogger_o_GetProperty_o_Logged", SetLastError = true )]

		public static extern Int64 SLLogger_o_TSLLogger_o_GetProperty_o_Logged( IntPtr _Instance );


		/// <summary>
		/// Same pattern as OnProgress, for OnFileClose, using the plain notify-event callback type.
		/// </summary>
		internal class __t_VCL_OnFileClose : Vcl._TNotifyEvent_EventHandler_
		{
			[DllImport( "VSSignalLabPkg260.bpl", EntryPoint = "SLLogger_o_TSLLogger_o_SetProperty_o_OnFileClose", SetLastError = true )]

			static extern IntPtr SLLogger_o_TSLLogger_o_SetProperty_o_OnFileClose( IntPtr _Instance, Vcl._TNotifyEvent_EventHandler_.CallbackDelegateType CallbackFunc, IntPtr CallbackInstance );


			[DllImport( "VSSignalLabPkg260.bpl", EntryPoint = "SLLogger_o_TSLLogger_o_ClearProperty_o_OnFileClose", SetLastError = true )]

			static extern void SLLogger_o_TSLLogger_o_ClearProperty_o_OnFileClose( IntPtr _Instance );
			public __t_VCL_OnFileClose( Object aOwner ) : base( aOwner )
			{
			}
			protected override void RegisterDelegate( IntPtr aVCLHandle, Vcl._TNotifyEvent_EventHandler_.CallbackDelegateType aDelegate, IntPtr aInstance )
			{
				SLLogger_o_TSLLogger_o_SetProperty_o_OnFileClose( aVCLHandle, aDelegate, aInstance );
			}
			protected override void ClearDelegate( IntPtr aVCLHandle )
			{
				SLLogger_o_TSLLogger_o_ClearProperty_o_OnFileClose( aVCLHandle );
			}
		}


		/// <summary>
		/// Same pattern for OnError, using the error-event callback type.
		/// </summary>
		internal class __t_VCL_OnError : Ixvotix.BasicLab._TSLErrorEvent_EventHandler_
		{
			[DllImport( "VSSignalLabPkg260.bpl", EntryPoint = "SLLogger_o_TSLLogger_o_SetProperty_o_OnError", SetLastError = true )]

			static extern IntPtr SLLogger_o_TSLLogger_o_SetProperty_o_OnError( IntPtr _Instance, Ixvotix.BasicLab._TSLErrorEvent_EventHandler_.CallbackDelegateType CallbackFunc, IntPtr CallbackInstance );


			[DllImport( "VSSignalLabPkg260.bpl", EntryPoint = "SLLogger_o_TSLLogger_o_ClearProperty_o_OnError", SetLastError = true )]

			static extern void SLLogger_o_TSLLogger_o_ClearProperty_o_OnError( IntPtr _Instance );
			public __t_VCL_OnError( Object aOwner ) : base( aOwner )
			{
			}
			protected override void RegisterDelegate( IntPtr aVCLHandle, Ixvotix.BasicLab._TSLErrorEvent_EventHandler_.CallbackDelegateType aDelegate, IntPtr aInstance )
			{
				SLLogger_o_TSLLogger_o_SetProperty_o_OnError( aVCLHandle, aDelegate, aInstance );
			}
			protected override void ClearDelegate( IntPtr aVCLHandle )
			{
				SLLogger_o_TSLLogger_o_ClearProperty_o_OnError( aVCLHandle );
			}
		}


		/// <summary>
		/// Logs one buffer, which is passed as an interface through default interop marshalling.
		/// </summary>
		[DllImport( "VSSignalLabPkg260.bpl", EntryPoint = "SLLogger_o_TSLLogger_o_Method_o_Log_o_ISLGenericBuffer", SetLastError = true )]

		public static extern void SLLogger_o_TSLLogger_o_Method_o_Log_o_ISLGenericBuffer( IntPtr _Instance, Ixvotix.Imports.ISLGenericBuffer AInBuffer );

	}
}
