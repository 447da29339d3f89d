/*
 * Resolves deserialized type names against the running assembly, whatever assembly name the data
 * recorded, so saved types still bind after that name changes.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

public sealed class VersionDeserializationBinder : SerializationBinder
{
    public VersionDeserializationBinder()
    {

    }

    public override Type BindToType(string assemblyName, string typeName)
    {
        if (!string.IsNullOrEmpty(assemblyName) && !string.IsNullOrEmpty(typeName))
        {
            Type typeToDeserialize = null;

            assemblyName = Assembly.GetExecutingAssembly().FullName;

            typeToDeserialize = Type.GetType(String.Format("{0}, {1}", typeName, assemblyName));

            // Type.GetType returns null when the name is not found.
            return typeToDeserialize;
        }
        return null;
    }
}
