/*
 * Records one routing file: its folder path and name, file type id, process status text, and
 * created and updated times, both non-nullable.
 */
using System;

namespace Jaldalia.Business.Models.BusinessModels.Routing
{
    public class RoutingFile
    {
        public int RoutingFileId { get; set; }
        public string FilePath { get; set; }
        public string FileName { get; set; }
        public int RoutingFileTypeId { get; set; }
        public string ProcessStatus { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime UpdatedDate { get; set; }
    }
}
