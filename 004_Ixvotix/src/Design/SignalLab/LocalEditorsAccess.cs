/*
 * Loads a designer package library and keeps its handle in a static field. The static constructor
 * first initializes the dependent classes, then calls GetDesigner. Every designer and property
 * editor constructor calls GetDesigner again, so the library gets loaded whichever of these is
 * used first.
 */
namespace Ixvotix.Design.SignalLab
{
	// Class: LocalEditorsAccess
    public class LocalEditorsAccess
    {
        /// <summary>
        /// Zero means not loaded yet. GetDesigner tries the load again on each call while the
        /// handle stays zero.
        /// </summary>
        static nint _LibraryHandle;

        static LocalEditorsAccess()
        {
            _LibraryHandle = System.IntPtr.Zero;
            // Calling these empty static methods makes the runtime run those classes' static
            // initialization before this library loads.
            Ixvotix.Design.BasicLab.LocalEditorsAccess.____ForceInit____();
            Ixvotix.Design.SignalLabBasic.LocalEditorsAccess.____ForceInit____();
            Ixvotix.PlotLabBasic.Package.____ForceInit____();

            GetDesigner();
        }

        /// <summary>
        /// Has no body; calling it only forces the static constructor to run. ModuleInitializer.Run
        /// finds it by this name.
        /// </summary>
        public static void ____ForceInit____()
        {
        }

        static public void GetDesigner()
        {
            if( _LibraryHandle == System.IntPtr.Zero )
            {
            	Ixvotix.PlotLabBasic.Package.____ForceInit____();

                System.Reflection.Assembly LAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                _LibraryHandle = Vcl.Imports.VCL_LoadLibrary( LAssembly, "SignalLabDsnVSDXE8.bpl" );
            };
        }
    }

	// Class: LocalControlDesigner
	public class LocalControlDesigner : Vcl.VclControlDesigner
    {
        public LocalControlDesigner()
            : base()
        {
        	// Runs after the base constructor.
        	LocalEditorsAccess.GetDesigner();
        }
    }

	// Class: LocalHostControlDesigner
	public class LocalHostControlDesigner : Vcl.VclHostControlDesigner
    {
        public LocalHostControlDesigner()
            : base()
        {
        	LocalEditorsAccess.GetDesigner();
        }
    }

	// Class: LocalComponentDesigner
	public class LocalComponentDesigner : Vcl.VclComponentDesigner
    {
        public LocalComponentDesigner()
            : base()
        {
        	LocalEditorsAccess.GetDesigner();
        }
    }

	// Class: LocalPropertyEditor
	public class LocalPropertyEditor : Vcl.VclPropertyEditor
    {
        public LocalPropertyEditor()
            : base()
        {
        	LocalEditorsAccess.GetDesigner();
        }
    }
}
