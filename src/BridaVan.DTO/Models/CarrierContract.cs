/*
 * Maps rows of the ODS_CRM_bi_carriercontract table to three strings, with Column attributes
 * linking each property to a differently named column.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace BridaVan.DTO.Models
{
    [Table("ODS_CRM_bi_carriercontract")]
    public class CarrierContract
    {
        [Column("bi_AccountId")] public String AccountId { get; set; }
        [Column("bi_CarrierContractStatusName")] public String Status { get; set; }
        [Column("bi_AgentNumber")] public String AgentNumber { get; set; }
    }
}
