using System.Reflection;

namespace BillAnalyserWebApp.Code.Data
{
	/// <summary>
	/// Абонент с телефоном для отчетов.
	/// </summary>
	[Obfuscation(Exclude = true)]
	public class SubscriberReport
	{
		public long Id { get; set; }
		public string Name { get; set; }
		public string Phone { get; set; }
		/// <summary>
		/// PhoneId identifies the phone, and Id is the owning subscriber, so one Id can appear on
		/// several rows.
		/// </summary>
		public long PhoneId { get; set; }
	}
}
