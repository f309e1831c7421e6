namespace GALRALIX.UserDataLink
{
	/// <summary>
	/// Specifies filtering mode used on database objects I.e. table, views etc.
	/// </summary>
	public enum FilterMode 
	{
		/// <summary>
		/// Explicit values make Include the default (0) for an unassigned FilterMode.
		/// </summary>
		Include = 0,
		Exclude = 1
	}
}
