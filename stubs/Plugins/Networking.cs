// Stand-in for the Bolt and UdpKit networking libraries: the scripts only import their namespaces.
namespace Bolt
{
	internal class Marker { }
}

namespace UdpKit
{
	internal class Marker { }
}
