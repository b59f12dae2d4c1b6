// Stand-in for the native SignalLab package (VSSignalLabPkg260.bpl): turns each call of the generated C exports into
// a call of Ixvotix.Engine.SignalEngine.Invoke(entryPoint, args) with managed arguments, and encodes its result back.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Ixvotix.Engine
{
	public static class NativeBridge
	{
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		delegate void DispatchFn(int index, IntPtr args, IntPtr ret);

		[DllImport("VSSignalLabPkg260.bpl")] static extern void SLEngine_SetDispatcher(DispatchFn fn);
		[DllImport("VSSignalLabPkg260.bpl")] static extern int SLEngine_EntryCount();
		[DllImport("VSSignalLabPkg260.bpl")] static extern IntPtr SLEngine_EntryInfo(int index);

		static DispatchFn dispatcher; // kept alive: native code holds its pointer
		static string[] names;
		static string[][] kinds; // [0] is the return kind
		static readonly Dictionary<string, Type> delegateTypes = new Dictionary<string, Type>();

		public static void Install()
		{
			if (dispatcher != null)
				return;
			int count = SLEngine_EntryCount();
			names = new string[count];
			kinds = new string[count][];
			for (int i = 0; i < count; i++)
			{
				string[] info = Marshal.PtrToStringAnsi(SLEngine_EntryInfo(i)).Split(' ');
				names[i] = info[0];
				kinds[i] = info[1].Replace("()", "").TrimEnd(')').Split('(', ',');
			}
			dispatcher = Dispatch;
			SLEngine_SetDispatcher(dispatcher);
		}

		static void Dispatch(int index, IntPtr args, IntPtr ret)
		{
			long result = 0;
			try
			{
				string[] sig = kinds[index];
				object[] values = new object[sig.Length - 1];
				for (int i = 0; i < values.Length; i++)
					values[i] = Decode(sig[i + 1], Marshal.ReadInt64(args, i * 8));
				result = Encode(sig[0], SignalEngine.Invoke(names[index], values));
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(names[index] + ": " + e);
			}
			Marshal.WriteInt64(ret, result);
		}

		static object Decode(string kind, long v)
		{
			switch (kind[0])
			{
				case 'p': return new IntPtr(v);
				case 'd': return BitConverter.Int64BitsToDouble(v);
				case 'b': return (int)v != 0;
				case 's': return Marshal.PtrToStringUni(new IntPtr(v));
				case 'c': return v == 0 ? null : Marshal.GetObjectForIUnknown(new IntPtr(v));
				case 'D': return v == 0 ? null : Marshal.GetDelegateForFunctionPointer(new IntPtr(v), DelegateType(kind.Substring(1)));
				case 'e': return Decode(kind.Substring(1), v);
			}
			switch (kind)
			{
				case "i1": return (sbyte)v;
				case "u1": return (byte)v;
				case "i2": return (short)v;
				case "u2": return (ushort)v;
				case "i4": return (int)v;
				case "u4": return (uint)v;
				case "u8": return (ulong)v;
				default: return v;
			}
		}

		static long Encode(string kind, object r)
		{
			if (kind == "v" || r == null)
				return 0;
			if (r is IntPtr p)
				return p.ToInt64();
			if (kind == "d")
				return BitConverter.DoubleToInt64Bits(Convert.ToDouble(r));
			if (kind == "b")
				return Convert.ToBoolean(r) ? 1 : 0;
			return r is ulong u ? (long)u : Convert.ToInt64(r);
		}

		static Type DelegateType(string name)
		{
			lock (delegateTypes)
			{
				if (delegateTypes.TryGetValue(name, out Type type))
					return type;
				string suffix = "." + name;
				type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(Types)
					.First(t => typeof(Delegate).IsAssignableFrom(t) && ("." + t.FullName.Replace('+', '.')).EndsWith(suffix));
				return delegateTypes[name] = type;
			}
		}

		static IEnumerable<Type> Types(Assembly assembly)
		{
			try { return assembly.GetTypes(); }
			catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
		}
	}
}
