namespace CrossCompileSharing.Data
{
	/// <summary>
	/// Класс единицы компенсации.
	/// </summary>
	public class CompensationUnit
	{
		/// <summary>
		/// Ид.
		/// </summary>
		public long? IdAgg{ get; set; }

		/// <summary>
		/// Сумма.
		/// </summary>
		public double? Summa{ get; set; }

		/// <summary>
		/// Процент.
		/// </summary>
		public short? Percent{ get; set; }

		/// <summary>
		/// Наименование.
		/// </summary>
		public string Name{ get; set; }

		/// <summary>
		/// Ид компенсации.
		/// </summary>
		public long? IdCompensation{ get; set; }

		/// <summary>
		/// Ид связанной компенсации.
		/// </summary>
		public long? IdLinkToCompensation{ get; set; }
	}
}
