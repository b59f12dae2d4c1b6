/*
 * Wraps a native list of double values that is reached through Get_Own_Handle(). Each member
 * forwards directly to the matching native function declared in LocalImports.Reals, so this class
 * holds no values itself. It lets a caller read and write values by index, read the count, clear
 * the list, append values, and bracket bulk changes with BeginUpdate and EndUpdate.
 */
namespace Ixvotix.SignalLab
{
	[System.ComponentModel.ToolboxItem(false)]
	[System.ComponentModel.Description("Array of Real(double) values.")]
	public class Reals : Vcl.VclProperty
	{
		/// <summary>
		/// Registers "TSLReals" to this type in the global map when the type is first used.
		/// </summary>
		static Reals()
		{
			Vcl.TGlobalMap.RegisterVclName("TSLReals", "Ixvotix.SignalLab.Reals");
		}

		/// <summary>
		/// Empty; calling it forces the static constructor to run.
		/// </summary>
		public static void ____ForceInit____(){}

		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		
		[System.ComponentModel.Browsable(false)]
		
		public virtual double get_Values(int Index)
		{
			// Index is forwarded unchanged; the managed side checks no range against Count.
			return Ixvotix.SignalLab.LocalImports.Reals.SLFir_o_TSLReals_o_GetProperty_o_Values(Get_Own_Handle(), Index);
		}
		public void set_Values(int Index, double value)
		{
			// Writes value at Index on the native list; as with the getter, the index is not
			// checked here.
			Ixvotix.SignalLab.LocalImports.Reals.SLFir_o_TSLReals_o_SetProperty_o_Values(Get_Own_Handle(), Index, value);
		}

		[System.ComponentModel.Description("The count of values in the array.")]
		[System.ComponentModel.Browsable(false)]
		
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		
		public virtual int Count
		{
			get
			{
				// Read from the native list on each access, so the result reflects changes made by
				// Add and Clear.
				return Ixvotix.SignalLab.LocalImports.Reals.SLFir_o_TSLReals_o_GetProperty_o_Count(Get_Own_Handle());
			}
		}

		
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		
		[System.ComponentModel.DefaultValue(null)]
		
		[System.ComponentModel.Browsable(false)]
		
		public override Vcl.VclBinaryData InternalData
		{
			get
			{
				return base.InternalData;
			}

			set
			{
				// The getter returns the base value, while the setter routes through
				// __VCL_SetBinaryDataProperty instead of the base setter.
				__VCL_SetBinaryDataProperty(value);
			}
		}
		public void Clear()
		{
			Ixvotix.SignalLab.LocalImports.Reals.SLFir_o_TSLReals_o_Method_o_Clear(Get_Own_Handle());
		}

		public void Add(double AValue)
		{
			// Appends one value, so Count grows by one on the native side.
			Ixvotix.SignalLab.LocalImports.Reals.SLFir_o_TSLReals_o_Method_o_Add_o_Real(Get_Own_Handle(), AValue);
		}

		public void BeginUpdate()
		{
			// Forwards directly to the native call; no nesting count is kept in managed code, so
			// pairing each call with EndUpdate is the caller's job.
			Ixvotix.SignalLab.LocalImports.Reals.SLFir_o_TSLReals_o_Method_o_BeginUpdate(Get_Own_Handle());
		}

		public void EndUpdate()
		{
			Ixvotix.SignalLab.LocalImports.Reals.SLFir_o_TSLReals_o_Method_o_EndUpdate(Get_Own_Handle());
		}

		/// <summary>
		/// Each constructor only forwards its container, property name, handle or source object to
		/// VclProperty and adds no work of its own.
		/// </summary>
		public Reals()
		{
		}
		public Reals(Vcl.IVclContainer container) : base(container)
		{
		}
		public Reals(Vcl.IVclContainer container, string property_name) : base(container, property_name)
		{
		}
		public Reals(Vcl.IVclContainer container, string property_name, Ixvotix.SignalLab.Reals other) : base(container, property_name, other)
		{
		}
		public Reals(Vcl.IVclContainer container, System.IntPtr handle) : base(container, handle)
		{
		}
		
		public Reals(Vcl.IVclContainer container, System.IntPtr handle, Ixvotix.SignalLab.Reals other) : base(container, handle, other)
		{
		}
		
		public Reals(System.IntPtr handle) : base(handle)
		{
		}
	}
}
namespace Ixvotix.SignalLab.LocalImports
{
	internal class Reals
	{
		/// <summary>
		/// Native accessors for the values, the count and the list methods, each taking the
		/// instance pointer from Get_Own_Handle().
		/// </summary>
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLFir_o_TSLReals_o_GetProperty_o_Values", SetLastError=true)]
		public static extern double SLFir_o_TSLReals_o_GetProperty_o_Values(System.IntPtr _Instance, int Index);
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLFir_o_TSLReals_o_SetProperty_o_Values", SetLastError=true)]
		public static extern void SLFir_o_TSLReals_o_SetProperty_o_Values(System.IntPtr _Instance, int Index, double _Value);
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLFir_o_TSLReals_o_GetProperty_o_Count", SetLastError=true)]
		public static extern int SLFir_o_TSLReals_o_GetProperty_o_Count(System.IntPtr _Instance);
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLFir_o_TSLReals_o_Method_o_Clear", SetLastError=true)]
		public static extern void SLFir_o_TSLReals_o_Method_o_Clear(System.IntPtr _Instance);
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLFir_o_TSLReals_o_Method_o_Add_o_Real", SetLastError=true)]
		public static extern void SLFir_o_TSLReals_o_Method_o_Add_o_Real(System.IntPtr _Instance, double AValue);
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLFir_o_TSLReals_o_Method_o_BeginUpdate", SetLastError=true)]
		public static extern void SLFir_o_TSLReals_o_Method_o_BeginUpdate(System.IntPtr _Instance);
		[System.Runtime.InteropServices.DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLFir_o_TSLReals_o_Method_o_EndUpdate", SetLastError=true)]
		public static extern void SLFir_o_TSLReals_o_Method_o_EndUpdate(System.IntPtr _Instance);	}
}
