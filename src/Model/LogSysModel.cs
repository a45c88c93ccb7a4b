/*
 * Holds one system-log entry, its text, source and creation time, with no behavior.
 */
using System;
using System.Web;

namespace MESClassLibrary.Model
{
    public class LogSysModel
    {
        public string ID { get; set; }
        public string SysContent { get; set; }
        public DateTime CreateTime { get; set; }
        public string SysSource { get; set; }
    }
}
