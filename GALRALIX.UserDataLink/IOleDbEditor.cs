/*
 * Internal contract for editors that accept an OLE DB provider's invariant name.
 */
namespace GALRALIX.UserDataLink
{
	internal interface IOleDbEditor
	{
		void SetOleProviderID(string invariantName);
	}
}
