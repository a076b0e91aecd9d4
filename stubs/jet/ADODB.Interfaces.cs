// Stand-in for the ADODB interop interfaces that src/ADODB/Interop.ADODB.cs implements (ADO is COM;
// Mono has no COM): the Properties and Errors collections and their items.
using System.Collections;

namespace ADODB
{
	public interface _Collection : IEnumerable
	{
		int Count { get; }
		new IEnumerator GetEnumerator();
		void Refresh();
	}

	public interface Properties : _Collection
	{
		Property this[object Index] { get; }
	}

	public interface Property
	{
		int Attributes { get; set; }
		string Name { get; }
		DataTypeEnum Type { get; }
		object Value { get; set; }
	}

	public interface Errors : _Collection
	{
		Error this[object Index] { get; }
		void Clear();
	}

	public interface Error
	{
		string Description { get; }
		int NativeError { get; }
		string SQLState { get; }
		string Source { get; }
		int Number { get; }
		string HelpFile { get; }
		int HelpContext { get; }
	}
}
