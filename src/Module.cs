/*
 * Hooks assembly resolution when the module loads, so that an assembly the runtime cannot find is
 * loaded from a resource embedded in the executing assembly. Each assembly loaded this way is
 * cached by its resource name, and later requests for that name reuse it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
internal class Module
{
    static Dictionary<string, Assembly> assemblies = new Dictionary<string, Assembly>();

    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void Register() { AppDomain.CurrentDomain.AssemblyResolve += OnResolveAssembly; }

    static Assembly OnResolveAssembly(object sender, ResolveEventArgs args)
    {
        string name = "Vitevic.EmbeddedAssembly." + new AssemblyName(args.Name).Name + ".dll";

        if (assemblies.ContainsKey(name))
            return assemblies[name];

        var ass = Assembly.GetExecutingAssembly();

        using (Stream ss = ass.GetManifestResourceStream(name))
            if (ss != null)
            {
                byte[] data = new byte[ss.Length];
                ss.Read(data, 0, data.Length);
                Assembly inasm = Assembly.Load(data);
                assemblies[name] = inasm;
                return inasm;
            }

        // Null means this handler has no such resource.
        return null;
    }
}

namespace System.Runtime.CompilerServices { class ModuleInitializerAttribute : Attribute { } }
