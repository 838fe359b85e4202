using System.Reflection;

namespace BillAnalyserWebApp.Code.Data
{
	/// <summary>
	/// Компенсация (группа лимитов), в том числе привязанная к телефону.
	/// </summary>
	[Obfuscation(Exclude = true)]
	public class Compensation
	{
		public long Id { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public double? Summa { get; set; }
		public short? Percent { get; set; }
		/// <summary>
		/// Filled only by CompensationsGet; GroupCompensationsGet leaves this and PhoneCompsId at
		/// 0.
		/// </summary>
		public long PhoneId { get; set; }
		public long PhoneCompsId { get; set; }
	}
}
