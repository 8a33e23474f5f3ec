/*
 * Resolves assemblies the runtime cannot find on its own when their display name contains
 * "Telerik.Windows". It loads them from a Lib folder beside the executing assembly.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;

namespace TestRunner
{
    /// <summary>
    /// Initial application class.
    /// </summary>
    public partial class App
    {
        /// <summary>
        /// Initialize application class and current domain.
        /// </summary>
        public App()
        {
            AppDomain.CurrentDomain.AssemblyResolve +=
                (sender, args) =>
                {
                    if (args.Name.Contains("Telerik.Windows"))
                    {
                        var assemblyNameParts = args.Name.Split(',');

                        // Satellite resource requests return null, so localized resource lookup
                        // falls back instead of loading a missing .resources.dll.
                        if (assemblyNameParts[0].EndsWith(".resources"))
                        {
                            return null;
                        }

                        var path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                        // Only the simple name is used, and version and culture are dropped. For
                        // example, "Telerik.Windows.Controls, Version=…" becomes "<exe
                        // folder>\Lib\Telerik.Windows.Controls.dll".
                        var assemblyPath = path + "\\Lib\\" + assemblyNameParts[0] + ".dll";

                        return Assembly.LoadFrom(assemblyPath);
                    }

                    // Returning null for other names lets the normal load failure happen.
                    return null;
                };                    
        }
    }
}
