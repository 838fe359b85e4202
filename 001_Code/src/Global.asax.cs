using System;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using BillAnalyserWebApp.Code.Data;
using BillAnalyserWebApp.Code.EldaVo.DB;
using BillAnalyserWebApp.Code.Log;
using CrossCompileSharing.Log;

namespace BillAnalyserWebApp
{
	[Obfuscation(Exclude = true)]
	public class Global : HttpApplication
	{
		/// <summary>
		/// Occurs as the first event after the end of the request pipeline, when the ASP.NET page framework gets ready to send content to the client 
		/// and does the clean-up of unmanaged resources.
		/// </summary>
		public static event Action End;

		private static void InvokeEnd()
		{
			// Local copy stops an unsubscribe between the null check and the call from causing a
			// NullReferenceException.
			var localEnd = End;
			if (localEnd != null)
			{
				localEnd();
			}
		}

		protected void Application_Start(object sender, EventArgs e)
		{
			// Logger goes first so later startup steps can already log.
			Logger.InitLogger(new AspNetLogProvider());
			SmtpMailTemplate.PrepareMailTemplate();
		}

		protected void Application_BeginRequest(object sender, EventArgs eventArgs)
		{
		}

		protected void Application_Error(object sender, EventArgs e)
		{
			Logger.Write(Server.GetLastError());
		}

		protected void Application_End(object sender, EventArgs eventArgs)
		{
			// Notifies End subscribers when the application shuts down.
			InvokeEnd();
		}
	}
}
