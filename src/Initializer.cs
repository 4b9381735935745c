/*
 * Adds a fallback to the current AppDomain. When the runtime cannot find an assembly, the fallback
 * loads it from a DLL embedded as a manifest resource in the executing assembly. Init must run
 * before the first such load.
 */
using System;
using System.Reflection;

namespace CmdSetApi
{
    public static class Initializer
    {
        public static void Init()
        {
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) => {
                // The resource name is the fixed prefix, then the requested assembly's simple
                // name, then ".dll". Returning null when no such resource exists lets the failed
                // load go on as usual.
                string resourceName = "AssemblyLoadingAndReflection." + new AssemblyName(args.Name).Name + ".dll";
                using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName)) {
                    if (stream == null) {
                        return null;
                    }
                    byte[] assemblyData = new byte[stream.Length];
                    stream.Read(assemblyData, 0, assemblyData.Length);
                    return Assembly.Load(assemblyData);
                }
            };
        }
    }
}
