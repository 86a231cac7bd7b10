/*
 * Carries a file's content, file name and folder name as strings.
 */
using System;

namespace BridaVan.DTO.Models
{
    public class InvoiceLogicAppInput
    {
        public String File { get; set; }
        public String FileName { get; set; }
        public String FolderName { get; set; }
    }
}
