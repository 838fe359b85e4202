/*
 * Code-behind for the default page; before rendering it makes the configured-content block visible
 * by setting its display style.
 */
using System;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace BillAnalyserWebApp
{
	[Obfuscation(Exclude = true)]
	public class DefaultPage : Page
	{
		protected HtmlHead Head1;
		protected HtmlForm form1;
		protected HtmlGenericControl AspNetConfiguredBlock;
		protected HtmlAnchor A1;
		protected HtmlImage Img1;
		protected Panel AspNetConfigurationError;

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);

			// This runs only if the page lifecycle reaches pre-render, so the block stays at its
			// markup style when processing stops earlier.
			AspNetConfiguredBlock.Style[HtmlTextWriterStyle.Display] = "block";
		}
	}
}
