using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;

namespace CrossCompileSharing.XML
{
	/// <summary>
	/// Последовательное (только вперед) чтение документа XML с отслеживанием пути текущего элемента от корневого.
	/// </summary>
	public class XReader
	{
		private readonly XmlReader _reader;
		/// <summary>
		/// Local names from the root to the last element read; index i holds the ancestor at
		/// XmlReader depth i.
		/// </summary>
		private readonly List<string> _path = new List<string>();

		/// <summary>
		/// Конструктор.
		/// </summary>
		public XReader(XmlReader reader)
		{
			_reader = reader;
		}

		/// <summary>
		/// Путь к текущему элементу от корневого (в формате XPath).
		/// </summary>
		private string CurrentXPathFromRoot
		{
			get { return String.Join("/", _path); }
		}

		/// <summary>
		/// Перемещается вперед к следующему элементу с указанным путем. Возвращает false, если документ закончился.
		/// </summary>
		public bool MoveToNextElement(XPointer pointer, XmlCaseSensitiveSearch caseSensitiveSearch = XmlCaseSensitiveSearch.Yes)
		{
			// Both options compare ordinally, so the current culture never affects matching.
			var comparison = caseSensitiveSearch == XmlCaseSensitiveSearch.Yes ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
			while (Read())
			{
				// The depth test runs first, so the joined path is only built for elements at the
				// target depth.
				if (_reader.NodeType == XmlNodeType.Element && _reader.Depth == pointer.Depth && String.Equals(CurrentXPathFromRoot, pointer.XPathFromRoot, comparison))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Перебирает дочерние элементы текущего элемента с указанным именем (для каждого найденного возвращает true).
		/// Небезопасно: читатель перемещается вперед, текущим становится найденный дочерний элемент.
		/// </summary>
		public IEnumerable<bool> IterateChildsUnsafe(string childElementName)
		{
			// A self-closing or non-element node has no children; reading on would walk into its
			// siblings.
			if (_reader.NodeType != XmlNodeType.Element || _reader.IsEmptyElement)
				yield break;

			int parentDepth = _reader.Depth;
			// Stops at the first node at or above the parent's depth, normally the parent's end
			// tag. If the caller moves the reader during an iteration, that also moves this loop.
			while (Read() && _reader.Depth > parentDepth)
			{
				// Only direct children match, by local name, case-sensitive and ignoring any
				// prefix.
				if (_reader.NodeType == XmlNodeType.Element && _reader.Depth == parentDepth + 1 && _reader.LocalName == childElementName)
					yield return true;
			}
		}

		/// <summary>
		/// Атрибут текущего элемента или null, если его нет.
		/// </summary>
		public XAttribute GetXAttribute(string attributeName)
		{
			string value = _reader.GetAttribute(attributeName);
			return value == null ? null : new XAttribute(attributeName, value);
		}

		/// <summary>
		/// Значение атрибута текущего элемента как дата (формат дат ru-RU).
		/// </summary>
		public DateTime GetAttributeAsDateTime(string attributeName)
		{
			string value = _reader.GetAttribute(attributeName);
			if (value == null)
				throw new FormatException(String.Format("Отсутствует атрибут \"{0}\" элемента \"{1}\".", attributeName, CurrentXPathFromRoot));
			// With ru-RU the day comes first: "05.03.2021" is 5 March. Text that cannot be parsed
			// throws FormatException.
			return DateTime.Parse(value, new CultureInfo("ru-RU"));
		}

		/// <summary>
		/// Читает текущий элемент целиком. Читатель остается на закрывающем теге элемента, так что следующий Read() не пропускает соседние узлы.
		/// </summary>
		public static XElement GetXElementSafely(XmlReader reader)
		{
			using (XmlReader subtreeReader = reader.ReadSubtree())
			{
				return XElement.Load(subtreeReader);
			}
		}

		private bool Read()
		{
			if (!_reader.Read())
				return false;
			if (_reader.NodeType == XmlNodeType.Element)
			{
				// Entries at this depth or deeper belong to elements already closed. Example:
				// [Report, tp, ds] followed by element x at depth 1 becomes [Report, x].
				if (_path.Count > _reader.Depth)
					_path.RemoveRange(_reader.Depth, _path.Count - _reader.Depth);
				_path.Add(_reader.LocalName);
			}
			return true;
		}
	}
}
