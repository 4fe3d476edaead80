/*
 * Resolves string settings through one shared instance, trying sources in a fixed order: values
 * stored by SetConfig, AppDomain data, the current HTTP context's AppSettings section, then
 * ConfigurationManager.AppSettings. The first non-null value wins, and errors in the AppDomain and
 * HTTP lookups are swallowed so the search continues.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Threading;
using System.Web;

namespace LANSANIA.Web.WebService
{
	public class AisWebServiceConfiguration
	{
		private static AisWebServiceConfiguration defaultConfiguration;
		private NameValueCollection settings;

		static AisWebServiceConfiguration()
		{
			defaultConfiguration = new AisWebServiceConfiguration();
		}

		private AisWebServiceConfiguration()
		{
			settings = new NameValueCollection();
		}

		public static AisWebServiceConfiguration GetInstance()
		{
			return defaultConfiguration;
		}

		public string GetConfig(string key)
		{
			if (key == null)
			{
				throw new ArgumentNullException("key");
			}
			string text = settings.Get(key);
			if (text == null)
			{
				try
				{
					AppDomain domain = Thread.GetDomain();
					text = (domain.GetData(key) as string);
				}
				catch
				{
				}
			}
			if (text == null)
			{
				try
				{
					HttpContext current = HttpContext.Current;
					if (current != null)
					{
						AppSettingsSection appSettingsSection = current.GetSection("AppSettings") as AppSettingsSection;
						if (appSettingsSection != null)
						{
							// A key missing from the section makes Settings[key] null, so reading
							// Value throws; the empty catch turns that into a fall-through to
							// ConfigurationManager.
							text = appSettingsSection.Settings[key].Value;
						}
					}
				}
				catch
				{
				}
			}
			if (text == null)
			{
				text = ConfigurationManager.AppSettings[key];
			}
			return text;
		}

		public void SetConfig(string key, string value)
		{
			if (key == null)
			{
				throw new ArgumentNullException("key");
			}
			// Storing a null value makes GetConfig fall back to the other sources.
			settings.Set(key, value);
		}
	}
}
