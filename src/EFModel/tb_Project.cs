/*
 * Partial class holding a project's ID, Project name, location ID and Des as strings.
 */
namespace MESClassLibrary.EFModel
{
    public partial class tb_Project
    {
        public string ID { get; set; }
        public string Project { get; set; }
        public string LocationID { get; set; }
        public string Des { get; set; }
    }
}
