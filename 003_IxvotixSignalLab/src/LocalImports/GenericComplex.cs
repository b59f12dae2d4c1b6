/*
 * Binds the native filter's OnProcessData property to the complex-data dispatcher.
 * RegisterDelegate passes the callback and the dispatcher's instance pointer to the native setter,
 * and ClearDelegate calls the matching clear function. All the callback logic lives in the base
 * dispatcher.
 */
using System;
using System.Runtime.InteropServices;
using Vcl;
using Ixvotix.BasicLab;
using Ixvotix.Imports;

namespace Ixvotix.SignalLab.LocalImports
{
	internal class GenericComplex
	{
		internal class __t_VCL_OnProcessData : _TSLProcessComplexNotify_EventHandler_
		{
			public __t_VCL_OnProcessData( Object aOwner ) :
				base( aOwner )
			{
			}

			/// <summary>
			/// Its returned pointer is ignored by RegisterDelegate.
			/// </summary>
			[DllImport( "VSSignalLabPkg260.bpl", SetLastError=true, EntryPoint="SLGenericComplex_o_TSLGenericComplex_o_SetProperty_o_OnProcessData" )]
			static extern IntPtr SLGenericComplex_o_TSLGenericComplex_o_SetProperty_o_OnProcessData( IntPtr _Instance, CallbackDelegateType CallbackFunc, IntPtr CallbackInstance );

			[DllImport( "VSSignalLabPkg260.bpl", SetLastError=true, EntryPoint="SLGenericComplex_o_TSLGenericComplex_o_ClearProperty_o_OnProcessData" )]
			static extern void SLGenericComplex_o_TSLGenericComplex_o_ClearProperty_o_OnProcessData( IntPtr _Instance );

			protected override void RegisterDelegate( IntPtr aVCLHandle, CallbackDelegateType aDelegate, IntPtr aInstance )
			{
				SLGenericComplex_o_TSLGenericComplex_o_SetProperty_o_OnProcessData( aVCLHandle, aDelegate, aInstance );
			}

			/// <summary>
			/// After this call the native instance no longer calls back into this dispatcher.
			/// </summary>
			protected override void ClearDelegate( IntPtr aVCLHandle )
			{
				SLGenericComplex_o_TSLGenericComplex_o_ClearProperty_o_OnProcessData( aVCLHandle );
			}

		}

	}
}
