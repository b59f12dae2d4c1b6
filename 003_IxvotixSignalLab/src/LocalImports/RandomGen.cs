/*
 * Declares the native entry points that the component wrappers call to read and write properties
 * of instances that live in the native package library. Every function takes the instance handle
 * as its first argument. Getters return the property value, and setters take the value as a second
 * argument. SetLastError makes the marshaller save the thread's last error after each call. The
 * three classes group the imports by the native class they address. The wrappers call them only
 * once Get_Own_Handle returns a non-zero handle.
 */
using System;
using Vcl;
using System.Runtime.InteropServices;

namespace Ixvotix.SignalLab.LocalImports
{
  /// <summary>
  /// Get and set entry points for the Low, High and Seed properties of the native random generator;
  /// Low and High cross as doubles, Seed as a 32-bit unsigned integer.
  /// </summary>
  class RandomGen
  {
    [DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLRandomGen_o_TSLRandomGen_o_GetProperty_o_Low", SetLastError=true)]
    public static extern  System.Double SLRandomGen_o_TSLRandomGen_o_GetProperty_o_Low(IntPtr _Instance);
    [DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLRandomGen_o_TSLRandomGen_o_SetProperty_o_Low", SetLastError=true)]
    public static extern  void SLRandomGen_o_TSLRandomGen_o_SetProperty_o_Low(IntPtr _Instance, System.Double _Value);

    [DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLRandomGen_o_TSLRandomGen_o_GetProperty_o_High", SetLastError=true)]
    public static extern  System.Double SLRandomGen_o_TSLRandomGen_o_GetProperty_o_High(IntPtr _Instance);
    [DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLRandomGen_o_TSLRandomGen_o_SetProperty_o_High", SetLastError=true)]
    public static extern  void SLRandomGen_o_TSLRandomGen_o_SetProperty_o_High(IntPtr _Instance, System.Double _Value);

    [DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLRandomGen_o_TSLRandomGen_o_GetProperty_o_Seed", SetLastError=true)]
    public static extern  System.UInt32 SLRandomGen_o_TSLRandomGen_o_GetProperty_o_Seed(IntPtr _Instance);
    [DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLRandomGen_o_TSLRandomGen_o_SetProperty_o_Seed", SetLastError=true)]
    public static extern  void SLRandomGen_o_TSLRandomGen_o_SetProperty_o_Seed(IntPtr _Instance, System.UInt32 _Value);
  }

}
namespace Ixvotix.SignalLab.LocalImports
{
  /// <summary>
  /// Accessors for the three pin properties of the native converter; pins cross the boundary as raw
  /// IntPtr values rather than as managed pin objects.
  /// </summary>
  class RealToComplex
  {
    [DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLRealToComplex_o_TSLRealToComplex_o_GetProperty_o_RealInputPin", SetLastError=true)]
    public static extern  IntPtr SLRealToComplex_o_TSLRealToComplex_o_GetProperty_o_RealInputPin(IntPtr _Instance);
    [DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLRealToComplex_o_TSLRealToComplex_o_SetProperty_o_RealInputPin", SetLastError=true)]
    public static extern  void SLRealToComplex_o_TSLRealToComplex_o_SetProperty_o_RealInputPin(IntPtr _Instance, IntPtr _Value);

    [DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLRealToComplex_o_TSLRealToComplex_o_GetProperty_o_ImagInputPin", SetLastError=true)]
    public static extern  IntPtr SLRealToComplex_o_TSLRealToComplex_o_GetProperty_o_ImagInputPin(IntPtr _Instance);
    [DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLRealToComplex_o_TSLRealToComplex_o_SetProperty_o_ImagInputPin", SetLastError=true)]
    public static extern  void SLRealToComplex_o_TSLRealToComplex_o_SetProperty_o_ImagInputPin(IntPtr _Instance, IntPtr _Value);

    [DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLRealToComplex_o_TSLRealToComplex_o_GetProperty_o_OutputPin", SetLastError=true)]
    public static extern  IntPtr SLRealToComplex_o_TSLRealToComplex_o_GetProperty_o_OutputPin(IntPtr _Instance);
    [DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLRealToComplex_o_TSLRealToComplex_o_SetProperty_o_OutputPin", SetLastError=true)]
    public static extern  void SLRealToComplex_o_TSLRealToComplex_o_SetProperty_o_OutputPin(IntPtr _Instance, IntPtr _Value);
  }

}
namespace Ixvotix.SignalLab.LocalImports
{
  class RealTodB
  {
    /// <summary>
    /// LdBMode is marshalled by value as its underlying integer type, so its managed and native
    /// definitions must keep the same numbering.
    /// </summary>
    [DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLRealTodB_o_TSLRealTodB_o_GetProperty_o_Mode", SetLastError=true)]
    public static extern  LdBMode SLRealTodB_o_TSLRealTodB_o_GetProperty_o_Mode(IntPtr _Instance);
    [DllImport("VSSignalLabPkg260.bpl", EntryPoint="SLRealTodB_o_TSLRealTodB_o_SetProperty_o_Mode", SetLastError=true)]
    public static extern  void SLRealTodB_o_TSLRealTodB_o_SetProperty_o_Mode(IntPtr _Instance, LdBMode _Value);
  }

}
