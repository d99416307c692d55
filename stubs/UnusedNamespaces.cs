// Stand-in for namespaces of the processor SDK and its runtime that the project's files import
// but never use. A namespace with no types is not seen across assemblies, so this file is
// compiled into each project that imports them.
namespace Crestron.SimplSharp.CrestronIO { }
namespace Crestron.SimplSharp.CrestronXml { }
namespace Crestron.SimplSharp.CrestronXmlLinq { }
namespace Crestron.Logos.SplusLibrary { }
namespace Amib.Threading { }
namespace Amib.Threading.Internal { }
