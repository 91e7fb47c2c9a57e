using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace Obsaro
{
    /// <summary>
    /// Binder for the collections a project file (*.dpjt) carries (IEDs, report blocks, watch
    /// lists, ...). Files written by earlier builds name the program's classes in other
    /// assemblies (and some in namespace Evtavan); every such name is looked up in this
    /// program's assembly. As with the report settings binder, only the program's own types,
    /// their mscorlib collections and the plain values and drawing structs they hold are
    /// allowed, with the tree nodes and string collections of the global items; anything else
    /// raises SerializationException before it is built. The IED configuration tool reads its
    /// saved project and preference files through it too (their List&lt;object&gt; items are bound
    /// one by one).
    /// </summary>
    public class BindChanger : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName, ResolveAssembly, ResolveType, false);
            if (type == null || !IsAllowed(type))
            {
                throw new SerializationException("Type not allowed: " + typeName);
            }
            return type;
        }

        private static Assembly ResolveAssembly(AssemblyName name)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.GetName().Name == name.Name)
                {
                    return assembly;
                }
            }
            return typeof(BindChanger).Assembly;
        }

        private static Type ResolveType(Assembly assembly, string typeName, bool ignoreCase)
        {
            if (assembly == null)
            {
                assembly = typeof(object).Assembly;
            }
            Type type = assembly.GetType(typeName, false, ignoreCase);
            if (type == null && typeName.StartsWith("Evtavan."))
            {
                type = assembly.GetType("Obsaro." + typeName.Substring("Evtavan.".Length), false, ignoreCase);
            }
            return type;
        }

        private static bool IsAllowed(Type type)
        {
            if (type.IsArray)
            {
                return IsAllowed(type.GetElementType());
            }
            if (typeof(Delegate).IsAssignableFrom(type))
            {
                return false;
            }
            if (type.IsGenericType)
            {
                foreach (Type argument in type.GetGenericArguments())
                {
                    if (!IsAllowed(argument))
                    {
                        return false;
                    }
                }
                type = type.GetGenericTypeDefinition();
            }
            if (type.Assembly == typeof(BindChanger).Assembly)
            {
                return true;
            }
            if (type == typeof(System.Windows.Forms.TreeNode) || type == typeof(System.Windows.Forms.OwnerDrawPropertyBag)
                || type == typeof(System.Collections.Specialized.StringCollection))
            {
                return true;
            }
            if (type.Assembly == typeof(System.Drawing.Color).Assembly)
            {
                return type.IsValueType || type == typeof(System.Drawing.Font);
            }
            return type.Assembly == typeof(object).Assembly
                && (type == typeof(object) || type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                    || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid)
                    || type == typeof(Nullable<>)
                    || type.Namespace == "System.Collections.Generic" || type.Namespace == "System.Collections");
        }
    }

    /// <summary>
    /// The binder set first on the project's collections: the same mapping of the names of the
    /// separate assemblies the classes were in before they were merged into this program.
    /// </summary>
    public class PreMergeToMergedDeserializationBinder : BindChanger
    {
    }

    /// <summary>
    /// The binder for the collections of version 3 project files (Global\GlobalItems\*.dat).
    /// </summary>
    public class BindChangerV3 : BindChanger
    {
    }

    /// <summary>
    /// The one command the main window sends the runtime library: map an application variable
    /// to the runtime's process variables (APP_STRUCT.cmd).
    /// </summary>
    public enum Cmds
    {
        Map_App_To_Pds_Vars = 1
    }
}
