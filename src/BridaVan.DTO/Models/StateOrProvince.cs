/*
 * Maps state names and codes to their columns in the ODS_CRM_bi_stateorprovince table.
 */
namespace BridaVan.DTO.Models
{
	using System.ComponentModel.DataAnnotations.Schema;

	[Table("ODS_CRM_bi_stateorprovince")]
	public class StateOrProvince
	{
		[Column("bi_name")]
		public string StateName { get; set; }

		[Column("bi_statecode")]
		public string StateCode { get; set; }
	}
}
