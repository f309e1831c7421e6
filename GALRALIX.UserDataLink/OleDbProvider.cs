namespace GALRALIX.UserDataLink
{
	// This class is used to fill OLE DB combobox provider id
	// and assign a description as well.
	internal class OleDbProvider
	{
		private string invariantName;
		private string description;

		public OleDbProvider(string id, string desc)
		{
			this.invariantName=id;
			this.description=desc;
		}
	
		public string InvariantName
		{
			get { return this.invariantName; }
			set { this.invariantName=value; }
		}

		public string Description
		{
			get { return this.description; }
			set { this.description=value; }
		}

		/// <summary>
		/// A combobox displays each item's ToString, so the list shows Description rather than
		/// InvariantName.
		/// </summary>
		public override string ToString()
		{
			return this.Description;
		}
	}
}
