/*
 * Holds three strings that record where a part came from: a catalog source id, a catalog source
 * URL and a part source URL, set through the constructor or the properties.
 */
namespace Autodesk.Aec.Building.ApplicationServices
{
	public class PartSourceInformation
	{
		private string m_catSourceId;

		private string m_catSourceUrl;

		private string m_partSourceUrl;

		public string CatalogSourceId
		{
			get
			{
				return this.m_catSourceId;
			}
			set
			{
				this.m_catSourceId = value;
			}
		}

		public string CatalogSourceUrl
		{
			get
			{
				return this.m_catSourceUrl;
			}
			set
			{
				this.m_catSourceUrl = value;
			}
		}

		public string PartSourceUrl
		{
			get
			{
				return this.m_partSourceUrl;
			}
			set
			{
				this.m_partSourceUrl = value;
			}
		}

		public PartSourceInformation(string catalogSourceId, string catalogSourceUrl, string partSourceUrl)
		{
			this.m_catSourceId = catalogSourceId;
			this.m_catSourceUrl = catalogSourceUrl;
			this.m_partSourceUrl = partSourceUrl;
		}

		/// <summary>
		/// All three values start null, and no value that is set is checked or changed.
		/// </summary>
		public PartSourceInformation()
		{
			this.m_catSourceId = null;
			this.m_catSourceUrl = null;
			this.m_partSourceUrl = null;
		}
	}
}
