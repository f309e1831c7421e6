/*
 * A plain holder pairing a link Name with its provider and connection string. DataLinkCollection
 * looks entries up by that Name.
 */
using System;
namespace GALRALIX.Framework
{
	/// <summary>
	/// 数据链接
	/// </summary>
	public class DataLink
	{
		private String _Name;
		public String Name
		{
			get { return _Name;}
			set { _Name = value;}
		}

		private String _Provider;
		public String Provider
		{
			get { return _Provider;}
			set { _Provider = value;}
		}

		private String _ConnectionString;
		public String ConnectionString
		{
			get { return _ConnectionString;}
			set { _ConnectionString = value;}
		}
	}
}
