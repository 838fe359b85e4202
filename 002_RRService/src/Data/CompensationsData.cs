using System.Collections.Generic;
using System.Reflection;

namespace CrossCompileSharing.Data
{
	/// <summary>
	/// Изменения группы лимитов: общая компенсация и единицы компенсации для удаления, изменения и включения.
	/// </summary>
	[Obfuscation(Exclude = true)]
	public class CompensationsData
	{
		/// <summary>
		/// Конструктор.
		/// </summary>
		public CompensationsData()
		{
			// The lists start empty so callers can add units without null checks. The setters can
			// still replace them with null.
			CommonCompensationData = new CommonCompensationData();
			UnitsForDelete = new List<CompensationUnit>();
			UnitsForUpdate = new List<CompensationUnit>();
			UnitsForInclude = new List<CompensationUnit>();
		}

		/// <summary>
		/// Общая компенсация.
		/// </summary>
		public CommonCompensationData CommonCompensationData{ get; set; }

		/// <summary>
		/// Признак общего лимита.
		/// </summary>
		public bool IsCommonLimit{ get; set; }

		/// <summary>
		/// Единицы компенсации для удаления.
		/// </summary>
		public List<CompensationUnit> UnitsForDelete{ get; set; }

		/// <summary>
		/// Единицы компенсации для изменения.
		/// </summary>
		public List<CompensationUnit> UnitsForUpdate{ get; set; }

		/// <summary>
		/// Единицы компенсации для включения.
		/// </summary>
		public List<CompensationUnit> UnitsForInclude{ get; set; }
	}
}
