using System;
using System.Reflection;

namespace telmeViaResources.Data
{
	/// <summary>
	/// Расчетный период (месяц счета).
	/// </summary>
	[Obfuscation(Exclude = true)]
	public class BillingPeriod
	{
		/// <summary>
		/// Наименование периода.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Дата счета периода.
		/// </summary>
		public DateTime Date { get; set; }

		/// <summary>
		/// Текущий выбранный на клиенте расчетный период (null, если не выбран).
		/// </summary>
		public static BillingPeriod Current
		{
			get { return _current; }
			set
			{
				if (ReferenceEquals(_current, value)) return;
				_current = value;
				var handler = CurrentChanged;
				if (handler != null)
					handler(null, EventArgs.Empty);
			}
		}
		private static BillingPeriod _current;

		/// <summary>
		/// Происходит при смене текущего расчетного периода.
		/// </summary>
		public static event EventHandler CurrentChanged;

		public override string ToString()
		{
			return Name;
		}
	}
}
