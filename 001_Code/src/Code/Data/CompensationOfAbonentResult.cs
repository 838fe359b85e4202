/*
 * Holds an abonent string and a phone string as a pair of plain settable properties, with no logic
 * of its own.
 */
using System.Reflection;
using Oracle.DataAccess.Client;

// ReSharper disable InconsistentNaming

namespace BillAnalyserWebApp.Code.Data
{
	using BillAnalyserWebApp.Code.EldaVo.DB;

	using CrossCompileSharing.Data;

	[System.Reflection.Obfuscation(Exclude = true)]
	public class CompensationOfAbonentResult
	{
		public string abonent { get; set; }

		public string phone { get; set; }
	}
}
