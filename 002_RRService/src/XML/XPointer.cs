using System;

namespace CrossCompileSharing.XML
{
	/// <summary>
	/// Путь к элементу документа XML от корневого элемента (в формате XPath, например "Report/tp/ds").
	/// </summary>
	public class XPointer
	{
		/// <summary>
		/// Описывает сам документ (уровень выше корневого элемента).
		/// </summary>
		public XPointer()
			: this(String.Empty)
		{
		}

		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="xPathFromRoot"> Путь к элементу от корневого, имена элементов разделены "/". </param>
		public XPointer(string xPathFromRoot)
		{
			// Null counts as empty, and outer slashes are dropped, so "/Report/tp/" and
			// "Report/tp" give the same pointer.
			XPathFromRoot = (xPathFromRoot ?? String.Empty).Trim('/');
			// Splitting an empty string would yield one empty name, so the document level needs
			// zero names to get Depth -1. Example: "Report/tp/ds" gives Depth 2 and ElementName
			// "ds".
			string[] names = XPathFromRoot.Length == 0 ? new string[0] : XPathFromRoot.Split('/');
			Depth = names.Length - 1;
			ElementName = names.Length == 0 ? String.Empty : names[names.Length - 1];
		}

		/// <summary>
		/// Путь к элементу от корневого (в формате XPath).
		/// </summary>
		public string XPathFromRoot { get; private set; }

		/// <summary>
		/// Уровень вложенности элемента. Корневой элемент имеет Depth = 0, сам документ -1.
		/// </summary>
		public int Depth { get; private set; }

		/// <summary>
		/// Имя элемента (последняя часть пути).
		/// </summary>
		public string ElementName { get; private set; }

		public override string ToString()
		{
			return XPathFromRoot;
		}
	}
}
