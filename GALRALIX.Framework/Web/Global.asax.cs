/*
 * Runs Config.Configure when the web application starts; nothing is done at its end.
 */
using System;

namespace GALRALIX.Framework.Web
{
	public class Global : System.Web.HttpApplication
	{
		protected void Application_Start(Object sender, EventArgs e)
		{
			Config.Configure();
		}
 
		protected void Application_End(Object sender, EventArgs e)
		{
		}
	}
}
