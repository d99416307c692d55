// The start: does the host's part for one instance of the module, as the processor's runtime
// would. Arguments: IPADDRESS LICENCEKEY [REPEATHOLDTIME] [REPEATTIME]. Then each typed line is an
// input's name, pushed and released, or a name and milliseconds to hold it; end of input ends it.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Crestron.Logos.SplusObjects;
using UserModule_SKYQ__ZENVATIX__V2_01;

namespace Example
{
    /// <summary>Creates the module, sets its parameters, starts it and gives its inputs by name.</summary>
    public class ModuleHost
    {
        public readonly UserModuleClass_SKYQ__ZENVATIX__V2_01 Module = new UserModuleClass_SKYQ__ZENVATIX__V2_01("SKYQ", "1", CrestronStringEncoding.eEncodingASCII);
        public readonly Dictionary<string, DigitalInput> Inputs = new Dictionary<string, DigitalInput>();

        /// <param name="outputSet">Called with an output's name and value each time the module sets it.</param>
        public ModuleHost(string ipAddress, string licenceKey, ushort repeatHoldTime, ushort repeatTime, Action<string, object> outputSet)
        {
            Module.LogosSplusInitialize();
            foreach (FieldInfo field in Module.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                string name = field.Name.Replace("__DOLLAR__", "$");
                switch (field.GetValue(Module))
                {
                    case DigitalInput input:
                        Inputs[name] = input;
                        break;
                    case DigitalOutput output:
                        output.Changed += value => outputSet(name, value);
                        break;
                    case StringOutput output:
                        output.Changed += value => outputSet(name, value);
                        break;
                }
            }
            ((StringParameter)Module.m_ParameterList[10]).Value = ipAddress;
            ((StringParameter)Module.m_ParameterList[11]).Value = licenceKey;
            ((UShortParameter)Module.m_ParameterList[12]).Value = repeatHoldTime;
            ((UShortParameter)Module.m_ParameterList[13]).Value = repeatTime;
            Module.LogosSimplSharpInitialize();
            Module.FunctionMain(null);
        }

        /// <summary>Raises the input, holds it for holdMs, then drops it.</summary>
        public void Press(string name, int holdMs)
        {
            Inputs[name].SetValue(true);
            Thread.Sleep(holdMs);
            Inputs[name].SetValue(false);
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: Example IPADDRESS LICENCEKEY [REPEATHOLDTIME] [REPEATTIME]");
                return;
            }
            var host = new ModuleHost(args[0], args[1],
                args.Length > 2 ? ushort.Parse(args[2]) : (ushort)0,
                args.Length > 3 ? ushort.Parse(args[3]) : (ushort)0,
                (name, value) => Console.WriteLine("{0} {1}", name, value));

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                    continue;
                if (!host.Inputs.ContainsKey(words[0]))
                    Console.WriteLine("no input named {0}", words[0]);
                else
                    host.Press(words[0], words.Length > 1 ? int.Parse(words[1]) : 0);
            }
        }
    }
}
