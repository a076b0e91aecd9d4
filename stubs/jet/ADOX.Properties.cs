// Stand-in for ADOX.Properties and ADOX.Property (ADOX is COM; Mono has no COM): the provider
// properties of a table or column ("Jet OLEDB:Link Datasource", "Autoincrement", "Seed" ...).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ADOX
{
	public class Properties : IEnumerable
	{
		private readonly List<Property> _items;

		internal Properties(List<Property> items)
		{
			_items = items;
		}

		public int Count
		{
			get { return _items.Count; }
		}

		public Property this[object Item]
		{
			get
			{
				Property property = Item is string
					? _items.Find(p => p.Name.Equals((string)Item, StringComparison.OrdinalIgnoreCase))
					: Convert.ToInt32(Item) >= 0 && Convert.ToInt32(Item) < _items.Count ? _items[Convert.ToInt32(Item)] : null;
				if (property == null)
				{
					throw new COMException("Item cannot be found in the collection corresponding to the requested name or ordinal.", Catalog.adErrItemNotFound);
				}
				return property;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return _items.GetEnumerator();
		}
	}

	public class Property
	{
		/// <summary>PropertyAttributesEnum: adPropRead, adPropWrite.</summary>
		internal const int adPropRead = 0x200, adPropWrite = 0x400;

		private object _value;
		private readonly Action<object> _write;

		/// <summary>A property; writable when write is given (it stores the new value), else read-only.</summary>
		internal Property(string name, object value, Action<object> write = null)
		{
			Name = name;
			_value = value;
			_write = write;
			Attributes = adPropRead | (write != null ? adPropWrite : 0);
		}

		public string Name { get; private set; }

		public int Attributes { get; private set; }

		public DataTypeEnum Type
		{
			get
			{
				if (_value is bool) return DataTypeEnum.adBoolean;
				if (_value is int) return DataTypeEnum.adInteger;
				if (_value is string) return DataTypeEnum.adBSTR;
				return DataTypeEnum.adVariant;
			}
		}

		public object Value
		{
			get { return _value; }
			set
			{
				if (_write == null)
				{
					throw new COMException(string.Format("The property '{0}' is read-only.", Name), Catalog.adErrFeatureNotAvailable);
				}
				_write(value);
				_value = value;
			}
		}
	}
}
