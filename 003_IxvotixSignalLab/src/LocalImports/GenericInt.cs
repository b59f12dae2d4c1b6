/*
 * Binds the native integer filter's OnProcessData property to its dispatcher. RegisterDelegate
 * forwards the callback delegate and the dispatcher's instance pointer to the imported setter, and
 * ClearDelegate calls the imported clear function. Buffer wrapping and handler calls happen in the
 * base dispatcher.
 */
using System;
using System.Runtime.InteropServices;
using Vcl;
using Ixvotix.Imports;

namespace Ixvotix.SignalLab.LocalImports
{
	internal class GenericInt
	{
		internal class __t_VCL_OnProcessData : _TSLProcessIntegerNotify_EventHandler_
		{
			public __t_VCL_OnProcessData( Object aOwner ) :
				base( aOwner )
			{
			}

			/// <summary>
			/// The pointer this returns is not used by RegisterDelegate.
			/// </summary>
			[DllImport( "VSSignalLabPkg260.bpl", SetLastError=true, EntryPoint="SLGenericInt_o_TSLGenericInt_o_SetProperty_o_OnProcessData" )]
			static extern IntPtr SLGenericInt_o_TSLGenericInt_o_SetProperty_o_OnProcessData( IntPtr _Instance, CallbackDelegateType CallbackFunc, IntPtr CallbackInstance );

			[DllImport( "VSSignalLabPkg260.bpl", SetLastError=true, EntryPoint="SLGenericInt_o_TSLGenericInt_o_ClearProperty_o_OnProcessData" )]
			static extern void SLGenericInt_o_TSLGenericInt_o_ClearProperty_o_OnProcessData( IntPtr _Instance );

			protected override void RegisterDelegate( IntPtr aVCLHandle, CallbackDelegateType aDelegate, IntPtr aInstance )
			{
				SLGenericInt_o_TSLGenericInt_o_SetProperty_o_OnProcessData( aVCLHandle, aDelegate, aInstance );
			}

			/// <summary>
			/// Clears the native property so callbacks stop reaching this dispatcher.
			/// </summary>
			protected override void ClearDelegate( IntPtr aVCLHandle )
			{
				SLGenericInt_o_TSLGenericInt_o_ClearProperty_o_OnProcessData( aVCLHandle );
			}

		}

	}
}
