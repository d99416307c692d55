// Stand-in for the processor runtime that loads a module (Crestron.Logos.SplusObjects): the host,
// not rebuilt. Only what the module calls, plus what a host needs to set a parameter, raise and
// drop an input, and see what the module sets on an output.
using System;
using System.Collections.Generic;
using Crestron.SimplSharp;

namespace Crestron.Logos.SplusObjects
{
    public enum CrestronStringEncoding
    {
        eEncodingASCII
    }

    public class SplusExecutionContext
    {
        public int SourceCodeLine { get; set; }
    }

    public class SignalEventArgs : EventArgs
    {
    }

    public static class Functions
    {
        public static bool TestForTrue(int value)
        {
            return value != 0;
        }

        public static int BoolToInt(bool value)
        {
            return value ? 1 : 0;
        }
    }

    public static class InitialParametersClass
    {
        public static bool ResolveHostName { get; set; }
    }

    public class SocketInfo
    {
        public SocketInfo(int socketCount, SplusObject owner)
        {
        }

        public bool ResolveHostName { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute(int size, bool isNvram, bool isVolatile)
        {
        }
    }

    public class SplusStructureBase
    {
        public SplusStructureBase(SplusObject owner)
        {
        }

        public void PopulateCustomAttributeList(bool isNvram)
        {
        }
    }

    /// <summary>The base of every module: its signals, keyed by join number, and its start-up calls.</summary>
    public abstract class SplusObject
    {
        public readonly Dictionary<uint, DigitalInput> m_DigitalInputList = new Dictionary<uint, DigitalInput>();
        public readonly Dictionary<uint, DigitalOutput> m_DigitalOutputList = new Dictionary<uint, DigitalOutput>();
        public readonly Dictionary<uint, StringOutput> m_StringOutputList = new Dictionary<uint, StringOutput>();
        public readonly Dictionary<uint, object> m_ParameterList = new Dictionary<uint, object>();
        protected SplusStructureBase NVRAM;

        protected SplusObject(string instanceName, string referenceId, CrestronStringEncoding encoding)
        {
        }

        public abstract void LogosSplusInitialize();

        public abstract void LogosSimplSharpInitialize();

        public abstract object FunctionMain(object obj);

        protected SplusExecutionContext SplusThreadStartCode(SignalEventArgs args)
        {
            return new SplusExecutionContext();
        }

        protected SplusExecutionContext SplusSimplSharpDelegateThreadStartCode()
        {
            return new SplusExecutionContext();
        }

        protected SplusExecutionContext SplusFunctionMainStartCode()
        {
            return new SplusExecutionContext();
        }

        protected void ObjectCatchHandler(Exception e)
        {
            ErrorLog.Error("Module exception: {0}", e);
        }

        protected void ObjectFinallyHandler(SignalEventArgs args = null)
        {
        }
    }

    public class InputChangeHandlerWrapper
    {
        private readonly Func<object, object> _handler;

        public InputChangeHandlerWrapper(Func<object, object> handler, bool isThreaded)
        {
            _handler = handler;
        }

        internal void Invoke(SignalEventArgs args)
        {
            _handler(args);
        }
    }

    public class DigitalInput
    {
        public readonly List<InputChangeHandlerWrapper> OnDigitalPush = new List<InputChangeHandlerWrapper>();
        public readonly List<InputChangeHandlerWrapper> OnDigitalRelease = new List<InputChangeHandlerWrapper>();
        private bool _high;

        public DigitalInput(uint join, SplusObject owner)
        {
        }

        /// <summary>Set by the host: a rise runs the push handlers, a fall the release handlers.</summary>
        public void SetValue(bool high)
        {
            if (high == _high)
                return;
            _high = high;
            foreach (InputChangeHandlerWrapper handler in high ? OnDigitalPush : OnDigitalRelease)
                handler.Invoke(new SignalEventArgs());
        }
    }

    public class DigitalOutput
    {
        private int _value;

        public DigitalOutput(uint join, SplusObject owner)
        {
        }

        /// <summary>Raised for the host each time the module sets the output.</summary>
        public event Action<int> Changed;

        public int Value
        {
            get { return _value; }
            set
            {
                _value = value;
                Changed?.Invoke(value);
            }
        }
    }

    public class CrestronString
    {
        private string _value;

        public CrestronString(CrestronStringEncoding encoding, int capacity, SplusObject owner)
            : this(string.Empty)
        {
        }

        private CrestronString(string value)
        {
            _value = value ?? string.Empty;
        }

        internal event Action<string> Updated;

        public static explicit operator CrestronString(string value)
        {
            return new CrestronString(value);
        }

        public void UpdateValue(CrestronString value)
        {
            _value = value._value;
            Updated?.Invoke(_value);
        }

        public SimplSharpString ToSimplSharpString()
        {
            return _value;
        }

        public override string ToString()
        {
            return _value;
        }
    }

    public class StringOutput
    {
        private readonly CrestronString _text = (CrestronString)string.Empty;

        public StringOutput(uint join, SplusObject owner)
        {
            _text.Updated += value => Changed?.Invoke(value);
        }

        /// <summary>Raised for the host each time the module sets the output.</summary>
        public event Action<string> Changed;

        public static explicit operator CrestronString(StringOutput output)
        {
            return output._text;
        }
    }

    public class StringParameter
    {
        public StringParameter(uint join, SplusObject owner)
        {
        }

        /// <summary>Set by the host before FunctionMain.</summary>
        public string Value { get; set; }

        public static explicit operator CrestronString(StringParameter parameter)
        {
            return (CrestronString)parameter.Value;
        }
    }

    public class UShortParameter
    {
        public UShortParameter(uint join, SplusObject owner)
        {
        }

        /// <summary>Set by the host before FunctionMain.</summary>
        public ushort Value { get; set; }
    }
}
