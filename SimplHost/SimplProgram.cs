/*
 * Builds the three BluOS user modules in the order a processor loads a SIMPL program and exposes
 * their signals to text commands. The constructor wires each module's OutputChanged to Report,
 * then reads its signal fields by reflection into a name map. Parameters are applied next, then
 * LogosSimplSharpInitialize and FunctionMain run. Execute splits each command line, finds the
 * signal in that map and drives it by its kind. A reverse map from signal object to "module
 * SIGNAL" lets Report name each output change, print it and store it in Outputs.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Crestron.Logos.SplusObjects;
using UserModule_BLUOS_PLAYER_GROUPING_V1_5_2;
using UserModule_BLUOS_SYSTEM_INFO_V1_5_2;
using UserModule_BLUOS_UNIFIED_DRIVER_V1_5_2;

namespace SimplHost
{
    /// <summary>
    /// The three modules loaded as one SIMPL program would load them (driver, group, info), with
    /// their signals reached by their SIMPL names ("IS_PLAYING_FB", "BROWSE_ITEM$[3]").
    /// </summary>
    public class SimplProgram
    {
        /// <summary>
        /// Receives one line for each reported output change and for each error line.
        /// </summary>
        readonly Action<string> print;
        /// <summary>
        /// Module name to SIMPL signal name to signal object, filled in the constructor;
        /// SetParameter and Execute only look signals up here.
        /// </summary>
        readonly Dictionary<string, Dictionary<string, object>> signals = new Dictionary<string, Dictionary<string, object>>();
        /// <summary>
        /// Reverse lookup from signal object to "module SIGNAL", so Report can name whichever
        /// output raised OutputChanged.
        /// </summary>
        readonly Dictionary<object, string> outputNames = new Dictionary<object, string>();

        /// <summary>The value of every output, by "module SIGNAL".</summary>
        public ConcurrentDictionary<string, string> Outputs { get; } = new ConcurrentDictionary<string, string>();

        /// <summary>Creates the modules in the processor's order: constructor, LogosSplusInitialize,
        /// parameter values (module.PARAM=value), LogosSimplSharpInitialize, FunctionMain.</summary>
        public SimplProgram(IEnumerable<string> parameters, Action<string> print)
        {
            this.print = print;
            var encoding = CrestronStringEncoding.eEncodingASCII;
            var modules = new Dictionary<string, SplusObject>
            {
                ["driver"] = new UserModuleClass_BLUOS_UNIFIED_DRIVER_V1_5_2("driver", "S-1", encoding),
                ["group"] = new UserModuleClass_BLUOS_PLAYER_GROUPING_V1_5_2("group", "S-2", encoding),
                ["info"] = new UserModuleClass_BLUOS_SYSTEM_INFO_V1_5_2("info", "S-3", encoding),
            };
            foreach (var module in modules)
            {
                module.Value.OutputChanged = Report;
                module.Value.LogosSplusInitialize();
                // Runs after LogosSplusInitialize, because Signals skips fields that are still
                // null and must read the initialised signal objects.
                signals[module.Key] = Signals(module.Key, module.Value);
            }
            // Every module's map exists by now, which SetParameter needs; an unknown parameter
            // prints an error and loading goes on.
            foreach (var parameter in parameters) SetParameter(parameter);
            foreach (var module in modules.Values) module.LogosSimplSharpInitialize();
            // FunctionMain runs only after every module has had LogosSimplSharpInitialize.
            foreach (var module in modules.Values) module.FunctionMain(null);
        }

        /// <summary>Every signal field of a module by its SIMPL name; array members as NAME[i].</summary>
        Dictionary<string, object> Signals(string moduleName, SplusObject module)
        {
            var found = new Dictionary<string, object>();
            foreach (var field in module.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
            {
                // Turns a field such as "TITLE__DOLLAR__" into "TITLE$"; "__POUND__" becomes "#".
                var name = field.Name.Replace("__POUND__", "#").Replace("__DOLLAR__", "$");
                var value = field.GetValue(module);
                // Only non-null fields whose type is in a Crestron namespace count as signals; all
                // other fields are ignored.
                if (value == null || !field.FieldType.Namespace.StartsWith("Crestron")) continue;
                // For an InOutArray<T> the element type decides the serial suffix below, and each
                // element gets its own entry.
                var array = field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(InOutArray<>);
                var type = array ? field.FieldType.GetGenericArguments()[0] : field.FieldType;
                if ((type == typeof(StringInput) || type == typeof(StringOutput)) && !name.EndsWith("$")) name += "$";   // a serial signal, as SIMPL names it
                if (array)
                {
                    var item = field.FieldType.GetProperty("Item");
                    var count = (int)field.FieldType.GetProperty("Count").GetValue(value);
                    // Elements are fetched through the indexer from 1 to Count, so an array of 3
                    // becomes NAME[1], NAME[2] and NAME[3].
                    for (uint i = 1; i <= count; i++) found[$"{name}[{i}]"] = item.GetValue(value, new object[] { i });
                }
                else found[name] = value;
            }
            foreach (var signal in found)
            {
                // Inputs get an entry as well, but only outputs are ever looked up by Report.
                outputNames[signal.Value] = $"{moduleName} {signal.Key}";
                // Seeds Outputs with the starting value of each analog and serial output, so it
                // holds values before any change is reported.
                if (ValueOf(signal.Value) is string value) Outputs[outputNames[signal.Value]] = value;
            }
            return found;
        }

        /// <summary>
        /// Any other kind of signal gives null, so Report stores null and prints nothing after the
        /// "=".
        /// </summary>
        static string ValueOf(object output) => output switch
        {
            UShortOutput number => number.Value.ToString(),
            StringOutput serial => serial.Value,
            _ => null,
        };

        void Report(object output)
        {
            var name = outputNames[output];
            var value = ValueOf(output);
            Outputs[name] = value;
            // Serial values are printed in quotes (driver LINE1$ = "abc") and numbers bare (driver
            // VOLUME = 40).
            print(output is StringOutput ? $"{name} = \"{value}\"" : $"{name} = {value}");
        }

        /// <summary>
        /// Parses "module.NAME=value": for "driver.NAME=2", dot is 6 and equals is 11, so the name
        /// is Substring(7, 4) = "NAME" and the value is "2". A missing dot, no '=' after the dot,
        /// or an unknown module or name leaves parameter null and prints the error.
        /// </summary>
        void SetParameter(string text)
        {
            var dot = text.IndexOf('.');
            var equals = text.IndexOf('=');
            object parameter = null;
            if (dot > 0 && equals > dot && signals.TryGetValue(text.Substring(0, dot), out var module))
                module.TryGetValue(text.Substring(dot + 1, equals - dot - 1), out parameter);
            var value = equals < 0 ? "" : text.Substring(equals + 1);
            // A ushort parameter whose value does not parse as 0 to 65535 falls through to the
            // error line.
            if (parameter is StringParameter serial) serial.UpdateValue(value);
            else if (parameter is UShortParameter number && ushort.TryParse(value, out var n)) number.Value = n;
            else print($"error: not a parameter: {text}");
        }

        /// <summary>One command: "module SIGNAL [value]", "wait ms". An unknown module or signal prints one error line.</summary>
        public void Execute(string line)
        {
            // Splits into at most three parts, so a value keeps its spaces: "driver TEXT$ hello
            // world" gives the value "hello world".
            var parts = line.Trim().Split(new[] { ' ' }, 3);
            // A blank line does nothing.
            if (parts[0] == "") return;
            // "wait 500" blocks this thread for 500 ms; "wait" without a valid number falls
            // through and reports an unknown module.
            if (parts[0] == "wait" && parts.Length == 2 && int.TryParse(parts[1], out var ms)) { Thread.Sleep(ms); return; }
            if (!signals.TryGetValue(parts[0], out var module)) { print($"error: unknown module: {parts[0]}"); return; }
            if (parts.Length < 2 || !module.TryGetValue(parts[1], out var signal)) { print($"error: unknown signal: {line.Trim()}"); return; }
            var value = parts.Length > 2 ? parts[2] : "";
            switch (signal)
            {
                // A digital input given no value gets a pulse: push, then release at once.
                case DigitalInput digital when value == "":
                    digital.Push();
                    digital.Release();
                    break;
                // "1" only pushes and "0" only releases, so a signal can be held high across
                // commands.
                case DigitalInput digital when value == "1" || value == "0":
                    if (value == "1") digital.Push();
                    else digital.Release();
                    break;
                // An analog value must parse as a ushort; anything else reaches the default error.
                case AnalogInput analog when ushort.TryParse(value, out var number):
                    analog.Change(number);
                    break;
                // A serial input takes any text, including an empty value.
                case StringInput serial:
                    serial.Change(value);
                    break;
                default:
                    print($"error: not an input, or not its kind of value: {line.Trim()}");
                    break;
            }
        }
    }
}
