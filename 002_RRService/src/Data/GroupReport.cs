using System.Reflection;

namespace CrossCompileSharing.Data
{
	/// <summary>
	/// Группа (узел дерева групп) для отчетов.
	/// </summary>
	[Obfuscation(Exclude = true)]
	public class GroupReport
	{
		/// <summary>
		/// Ид.
		/// </summary>
		public long Id{ get; set; }

		/// <summary>
		/// Ид родителя.
		/// </summary>
		public long? ParentId{ get; set; }

		/// <summary>
		/// Наименование.
		/// </summary>
		public string Name{ get; set; }
	}
}
