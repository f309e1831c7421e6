/*
 * Public contract for editors exposing a connection string, a data refresh and an
 * advanced-properties object.
 */
namespace GALRALIX.UserDataLink
{
	public interface IUDLEditor
	{
		string ConnectionString{get;set;}
		void RefreshData();
		object GetAdvancedPropertiesObject();
	}
}
