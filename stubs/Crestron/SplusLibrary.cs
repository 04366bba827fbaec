// Stand-in for the Crestron processor's SIMPL+ library (Crestron.Logos.SplusLibrary): only the
// members the module files call.
using System;
using Crestron.Logos.SplusObjects;

namespace Crestron.Logos.SplusLibrary
{
    public static class Functions
    {
        public static bool TestForTrue(int value) => value != 0;
        public static int BoolToInt(bool value) => value ? 1 : 0;

        /// <summary>The 1-based place of the input that raised the event in its InOutArray.</summary>
        public static int GetLastModifiedArrayIndex(SignalEventArgs args) =>
            (int)(args.Index - args.ArrayBase) + 1;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute(int size, bool isNvram, bool isVolatile) { }
    }

    public class SplusStructureBase
    {
        public SplusStructureBase(SplusObject caller) { }
        public void PopulateCustomAttributeList(bool isNvram) { }
    }
}
