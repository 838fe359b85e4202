using System;
using System.Resources;

namespace CrossCompileSharing.Code
{
	internal sealed class CodeUtils
	{
		public static string GetStackTrace()
		{
			// The returned trace also includes this helper's own frame and the
			// Environment.StackTrace getter.
			return Environment.StackTrace;
		}

		/// <summary>
		/// Выбрасывает исключение, поясняя что свойтсво не должно использоваться прикладным кодом (может использоваться лишь при десериализации данных).
		/// </summary>
		public static void ThrowSetterNotForUseException()
		{
			throw new Exception("Установщик (сеттер) этого свойтсва доступен только в целях десеарилизации на клиенте. Не задавайте значение этого свойства в своем коде.");
		}
	}
}
