/*
 * Invokes each non-generic type's public ____ForceInit____ method, so its static initialization
 * runs. Exceptions are ignored for each type and overall.
 */
namespace Ixvotix.Design.SignalLab
{
	public static class ModuleInitializer
	{
		public static void Run()
		{
			System.Reflection.Assembly LAssembly = System.Reflection.Assembly.GetExecutingAssembly();

			try
			{
				System.Type[] LTypes = LAssembly.GetTypes();
				foreach (System.Type LType in LTypes)
				{
					try
					{
						// Open generic types can't have methods invoked.
						if(LType.IsGenericType)
							continue;

						System.Reflection.MethodInfo LMethod = LType.GetMethod("____ForceInit____");
						if(LMethod != null)
							LMethod.Invoke(null, null);
					}
					catch {}
				}
			}
			catch {}
		}
	}
}
