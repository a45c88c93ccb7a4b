/*
 * Holds one fine_backup_node row; backupTime and backupSize are nullable, so readers must check
 * HasValue before using Value.
 */
using System;

namespace MESClassLibrary.EFModel {
    
    public partial class fine_backup_node
    {
        public string id { get; set; }
        public string backupModule { get; set; }
        public string backupName { get; set; }
        public Nullable<System.DateTime> backupTime { get; set; }
        public string savePath { get; set; }
        public Nullable<double> backupSize { get; set; }
        public string type { get; set; }
    }
}
