// Stand-in for the maker's Ixvotix.Imports buffer interfaces and the package-initialisation classes of its other packages.
using System;
using System.Runtime.InteropServices;

namespace Ixvotix.Imports
{
	[ComVisible( true ), Guid( "6D1F3B80-52A4-4C1E-9E0B-2E51A0C7D101" ), InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
	public interface ISLIntegerBuffer
	{
		IntPtr GetInstance();
		int GetSize();
		int GetValue( int index );
		void SetValue( int index, int value );
	}

	[ComVisible( true ), Guid( "6D1F3B80-52A4-4C1E-9E0B-2E51A0C7D102" ), InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
	public interface ISLComplexBuffer
	{
		IntPtr GetInstance();
		int GetSize();
		void SetSize( int size );
		double GetReal( int index );
		double GetImag( int index );
		void SetValue( int index, double real, double imag );
	}

	[ComVisible( true ), Guid( "6D1F3B80-52A4-4C1E-9E0B-2E51A0C7D103" ), InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
	public interface ISLGenericBuffer
	{
	}
}

namespace Ixvotix
{
	public interface IArrayListProxy
	{
		uint GetCount();
		IntPtr GetItem( uint index );
	}
}

namespace Ixvotix.SignalLabBasic { public class Package { public static void ____ForceInit____() { } } }
namespace Ixvotix.PlotLabBasic { public class Package { public static void ____ForceInit____() { } } }
namespace Ixvotix.Design.BasicLab { public class LocalEditorsAccess { public static void ____ForceInit____() { } } }
namespace Ixvotix.Design.SignalLabBasic { public class LocalEditorsAccess { public static void ____ForceInit____() { } } }
