using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web.Http;
using Autofac;

namespace BRARENEX.Workflow.Apis
{
    /// <summary>
    /// The container: the controllers of this assembly, and every class of the BRARENEX.*
    /// assemblies in the site's bin folder that implements transaction interfaces (one instance per
    /// site, for all the interfaces it implements). A controller whose transactions nothing
    /// implements cannot be built.
    /// </summary>
    public static class ContainerConfig
    {
        public const string TransactionsNamespace = "BRARENEX.Workflow.Apis.Transactions.Interfaces";

        public static IContainer Build()
        {
            var builder = new ContainerBuilder();
            var apis = typeof(ContainerConfig).Assembly;
            builder.RegisterAssemblyTypes(apis).Where(t => typeof(ApiController).IsAssignableFrom(t) && !t.IsAbstract).AsSelf().InstancePerDependency();

            foreach (var assembly in BinAssemblies())
            {
                builder.RegisterAssemblyTypes(assembly)
                    .Where(t => t.IsClass && !t.IsAbstract && TransactionInterfaces(t).Any())
                    .As(t => TransactionInterfaces(t).ToArray())
                    .SingleInstance();
            }
            return builder.Build();
        }

        private static System.Collections.Generic.IEnumerable<Type> TransactionInterfaces(Type type) =>
            type.GetInterfaces().Where(i => i.Namespace == TransactionsNamespace);

        private static System.Collections.Generic.IEnumerable<Assembly> BinAssemblies()
        {
            var bin = AppDomain.CurrentDomain.RelativeSearchPath ?? AppDomain.CurrentDomain.BaseDirectory;
            foreach (var path in bin.Split(';').Where(Directory.Exists).SelectMany(d => Directory.GetFiles(d, "BRARENEX.*.dll")))
            {
                Assembly assembly;
                try
                {
                    assembly = Assembly.Load(AssemblyName.GetAssemblyName(path));
                }
                catch (BadImageFormatException)
                {
                    continue;
                }
                yield return assembly;
            }
        }
    }
}
