/*
 * Reads the connectionStrings section of the application's configuration file into one static,
 * shared collection of data links, one link per entry, copying its name, provider name and
 * connection string.
 */
using System.Configuration;
namespace GALRALIX.Framework
{
	/// <summary>
	/// 应用程序配置
	/// </summary>
	public class Config
	{
		private static DataLinkCollection _DataLinks = new DataLinkCollection();
		public static DataLinkCollection DataLinks
		{
			get { return _DataLinks;}
		}

		/// <summary>
		/// 读取配置文件中的 connectionStrings 作为数据链接
		/// </summary>
		public static void Configure()
		{
			// Clearing first lets Configure run again without adding each link twice.
			_DataLinks.Clear();
			foreach(ConnectionStringSettings settings in ConfigurationManager.ConnectionStrings)
			{
				DataLink dataLink = new DataLink();
				dataLink.Name = settings.Name;
				dataLink.Provider = settings.ProviderName;
				dataLink.ConnectionString = settings.ConnectionString;
				_DataLinks.Add(dataLink);
			}
		}
	}
}
