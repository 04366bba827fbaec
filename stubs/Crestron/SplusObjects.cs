// Stand-in for the Crestron processor's SIMPL+ runtime (Crestron.Logos.SplusObjects): the signal
// objects and the module base class, with only the members the module files call, plus the hooks
// the host (SimplHost) uses to drive inputs and hear outputs.
using System;
using System.Collections.Generic;
using Crestron.Logos.SplusLibrary;
using Crestron.SimplSharp;

namespace Crestron.Logos.SplusObjects
{
    public enum CrestronStringEncoding { eEncodingASCII, eEncodingUTF16 }

    public class SplusExecutionContext
    {
        public int SourceCodeLine { get; set; }
    }

    public class SignalEventArgs : EventArgs
    {
        internal SignalEventArgs(uint index, uint arrayBase) { Index = index; ArrayBase = arrayBase; }
        internal uint Index { get; }
        internal uint ArrayBase { get; }
    }

    public class InputChangeHandlerWrapper
    {
        readonly Func<object, object> handler;
        public InputChangeHandlerWrapper(Func<object, object> handler, bool unused) { this.handler = handler; }

        internal static void RunAll(List<InputChangeHandlerWrapper> handlers, uint index, uint arrayBase)
        {
            foreach (var wrapper in handlers) wrapper.handler(new SignalEventArgs(index, arrayBase));
        }
    }

    public abstract class SplusObject
    {
        protected Dictionary<uint, DigitalInput> m_DigitalInputList = new Dictionary<uint, DigitalInput>();
        protected Dictionary<uint, AnalogInput> m_AnalogInputList = new Dictionary<uint, AnalogInput>();
        protected Dictionary<uint, StringInput> m_StringInputList = new Dictionary<uint, StringInput>();
        protected Dictionary<uint, DigitalOutput> m_DigitalOutputList = new Dictionary<uint, DigitalOutput>();
        protected Dictionary<uint, AnalogOutput> m_AnalogOutputList = new Dictionary<uint, AnalogOutput>();
        protected Dictionary<uint, StringOutput> m_StringOutputList = new Dictionary<uint, StringOutput>();
        protected Dictionary<uint, object> m_ParameterList = new Dictionary<uint, object>();

        protected SplusObject(string instanceName, string referenceId, CrestronStringEncoding encoding) { }

        public SplusStructureBase NVRAM { get; set; }

        /// <summary>The host's one callback: an output was set (the output object is passed).</summary>
        public Action<object> OutputChanged;

        public abstract void LogosSplusInitialize();
        public abstract void LogosSimplSharpInitialize();
        public abstract object FunctionMain(object obj);

        protected SplusExecutionContext SplusThreadStartCode(SignalEventArgs args) => new SplusExecutionContext();
        protected SplusExecutionContext SplusSimplSharpDelegateThreadStartCode() => new SplusExecutionContext();
        protected SplusExecutionContext SplusFunctionMainStartCode() => new SplusExecutionContext();
        protected void ObjectCatchHandler(Exception e) => CrestronConsole.PrintLine("Module exception: " + e);
        protected void ObjectFinallyHandler() { }
        protected void ObjectFinallyHandler(SignalEventArgs args) { }
    }

    public abstract class Signal
    {
        protected Signal(uint index, uint arrayBase, SplusObject owner) { Index = index; ArrayBase = arrayBase; Owner = owner; }
        protected uint Index { get; }
        protected uint ArrayBase { get; }
        protected SplusObject Owner { get; }
        protected void Changed() => Owner.OutputChanged?.Invoke(this);
        protected void Run(List<InputChangeHandlerWrapper> handlers) => InputChangeHandlerWrapper.RunAll(handlers, Index, ArrayBase);
    }

    public class DigitalInput : Signal
    {
        public DigitalInput(uint index, SplusObject owner) : this(index, index, owner) { }
        public DigitalInput(uint index, uint arrayBase, SplusObject owner) : base(index, arrayBase, owner) { }
        public List<InputChangeHandlerWrapper> OnDigitalPush { get; } = new List<InputChangeHandlerWrapper>();
        public List<InputChangeHandlerWrapper> OnDigitalRelease { get; } = new List<InputChangeHandlerWrapper>();
        public ushort Value { get; private set; }
        public void Push() { Value = 1; Run(OnDigitalPush); }
        public void Release() { Value = 0; Run(OnDigitalRelease); }
    }

    public class AnalogInput : Signal
    {
        public AnalogInput(uint index, SplusObject owner) : base(index, index, owner) { }
        public List<InputChangeHandlerWrapper> OnAnalogChange { get; } = new List<InputChangeHandlerWrapper>();
        public ushort UshortValue { get; private set; }
        public void Change(ushort value) { UshortValue = value; Run(OnAnalogChange); }
    }

    /// <summary>A serial input is a string of its own maximum length.</summary>
    public class StringInput : CrestronString
    {
        readonly uint index, arrayBase;
        public StringInput(uint index, ushort maxLength, SplusObject owner) : this(index, index, maxLength, owner) { }
        public StringInput(uint index, uint arrayBase, ushort maxLength, SplusObject owner) : base(maxLength, owner)
        {
            this.index = index;
            this.arrayBase = arrayBase;
        }
        public List<InputChangeHandlerWrapper> OnSerialChange { get; } = new List<InputChangeHandlerWrapper>();
        public void Change(string value) { UpdateValue(value); InputChangeHandlerWrapper.RunAll(OnSerialChange, index, arrayBase); }
    }

    /// <summary>A digital or analog output: setting a new value tells the host.</summary>
    public abstract class UShortOutput : Signal
    {
        ushort value;
        protected UShortOutput(uint index, SplusObject owner) : base(index, index, owner) { }
        public ushort Value
        {
            get => value;
            set { var changed = this.value != value; this.value = value; if (changed) Changed(); }
        }
    }

    public class DigitalOutput : UShortOutput
    {
        public DigitalOutput(uint index, SplusObject owner) : base(index, owner) { }
    }

    public class AnalogOutput : UShortOutput
    {
        public AnalogOutput(uint index, SplusObject owner) : base(index, owner) { }
    }

    public class StringOutput : Signal
    {
        public StringOutput(uint index, SplusObject owner) : base(index, index, owner) { }
        public string Value { get; private set; } = "";
        public void UpdateValue(string value) { Value = value ?? ""; Changed(); }
        public void UpdateValue(SimplSharpString value) => UpdateValue(value?.ToString());
        public void UpdateValue(CrestronString value) => UpdateValue(value?.ToString());
    }

    public class InOutArray<T> where T : class
    {
        readonly T[] items;
        public InOutArray(int count, SplusObject owner) { items = new T[count + 1]; }
        public T this[uint index] { get => items[index]; set => items[index] = value; }
        public int Count => items.Length - 1;
    }

    public class StringParameter : CrestronString
    {
        public StringParameter(uint index, SplusObject owner) : base(255, owner) { }
    }

    public class UShortParameter
    {
        public UShortParameter(uint index, SplusObject owner) { }
        public ushort Value { get; set; }
    }

    /// <summary>A SIMPL+ string: it keeps at most its declared length.</summary>
    public class CrestronString
    {
        readonly int maxLength;
        string value = "";
        public CrestronString(int maxLength, SplusObject owner) { this.maxLength = maxLength; }
        public CrestronString(CrestronStringEncoding encoding, int maxLength, SplusObject owner) : this(maxLength, owner) { }
        public void UpdateValue(string text)
        {
            text = text ?? "";
            value = text.Length > maxLength ? text.Substring(0, maxLength) : text;
        }
        public void UpdateValue(SimplSharpString text) => UpdateValue(text?.ToString());
        public SimplSharpString ToSimplSharpString() => new SimplSharpString(value);
        public override string ToString() => value;
        public static explicit operator CrestronString(string text)
        {
            var result = new CrestronString(text?.Length ?? 0, null);
            result.UpdateValue(text);
            return result;
        }
    }
}
