// Stand-in for the Thrift runtime's collections; generated files import the namespace.
using System.Collections.Generic;

namespace Thrift.Collections
{
	public class THashSet<T> : HashSet<T> { }
}
