namespace CrossCompileSharing.Data
{
	/// <summary>
	/// Класс общей компенсации.
	/// </summary>
	public class CommonCompensationData
	{
		/// <summary>
		/// Ид.
		/// </summary>
		public long Id{ get; set; }

		/// <summary>
		/// Наименование.
		/// </summary>
		public string Name{ get; set; }

		/// <summary>
		/// Сумма.
		/// </summary>
		public double? Summa{ get; set; }

		/// <summary>
		/// Процент.
		/// </summary>
		public short? Percent{ get; set; }

		private string _description;

		/// <summary>
		/// Описание.
		/// </summary>
		public string Description
		{
			get
			{
				// Never returns null. A null value, whether the default or assigned later, becomes
				// an empty string on the first read and stays stored.
				return _description ?? (_description = "");
			}
			set
			{
				_description = value;
			}
		}
	}
}
