/*
 * Defines IgnoresAccessChecksToAttribute locally and applies it to assembly_valheim, with
 * missing-XML-doc warnings turned off.
 */
#pragma warning disable 1591

[assembly: System.Runtime.CompilerServices.IgnoresAccessChecksTo("assembly_valheim")]

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal sealed class IgnoresAccessChecksToAttribute : Attribute
    {
        public IgnoresAccessChecksToAttribute(string assemblyName)
        {
        }
    }
}
