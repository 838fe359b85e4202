using System;

namespace CrossCompileSharing.XML
{
	/// <summary>
	/// Описание позиции внутри документа CSV или XML. Экземпляры этого класса можно сравнивать. В СОВОКУПНОСТИ со списком позиций можно описать сколь угодно сложные иерархические структуры.
	/// </summary>
	public class XCursor
	{
		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="elementsXPathFromRoot"> Значение XPathFromRoot для описываемой позиции. </param>
		/// <param name="depth"> Уровень вложенности элемента. Корневой элемент, например, имеет Depth = 0. </param>
		/// <param name="isEmptyElement"> Признак того, что элемент описывается в виде <MyElement />, а не в форме <MyElement>content</MyElement> </param>
		public XCursor(string elementsXPathFromRoot, int depth, bool isEmptyElement)
		{
			// All three fields are readonly, so a cursor never changes once built.
			XPathFromRoot = elementsXPathFromRoot;
			Depth = depth;
			IsEmptyElement = isEmptyElement;
		}

		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="elementsXPathFromRoot"> Описывает позицию внутри файла. </param>
		/// <param name="isEmptyElement"> Признак того, что элемент описывается в виде <MyElement />, а не в форме <MyElement>content</MyElement> </param>
		public XCursor(XPointer elementsXPathFromRoot, bool? isEmptyElement)
		{
			// Copies the pointer's path and depth at this moment rather than keeping the pointer.
			XPathFromRoot = elementsXPathFromRoot.XPathFromRoot;
			Depth = elementsXPathFromRoot.Depth;
			// Null means the element form is not stated, as in the document cursor.
			IsEmptyElement = isEmptyElement;
		}

		/// <summary>
		/// Путь к элементу от корневого (в формате XPath).
		/// </summary>
		public readonly string XPathFromRoot;

		/// <summary>
		/// Уровень вложенности элемента. Корневой элемент, например, имеет Depth = 0.
		/// </summary>
		public readonly int Depth;

		/// <summary>
		/// Если true, значит элемент описывается в виде <MyElement />, а иначе используется форма <MyElement>content</MyElement>
		/// </summary>
		public readonly bool? IsEmptyElement;

		public override string ToString()
		{
			string s;
			// A null flag prints as the word null, keeping all three states distinct in the
			// output.
			if (IsEmptyElement == null)
				s = "null";
			else
				s = IsEmptyElement.Value ? "true" : "false";
			// Doubled braces emit literal braces, e.g. {XCursor=/a/b : Depth=1 :
			// IsEmptyElement=true}. A subclass prints its own type name.
			return String.Format("{{{0}={1} : Depth={2} : IsEmptyElement={3}}}", GetType().Name, XPathFromRoot, Depth, s);
		}

		/// <summary>
		/// Возвращает XCursor, который описывает сам документ (дескриптор на корневом уровне).
		/// </summary>
		public static XCursor GetXCursorForDocument()
		{
			// Path and depth come from a default XPointer. The null flag marks a cursor for the
			// document itself rather than an element.
			return new XCursor(new XPointer(), null);
		}
	}
}
