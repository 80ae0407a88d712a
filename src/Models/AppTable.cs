/*
 * SQLite row for the install record, keyed on id, which DataAccess stores and reads.
 */
using SQLite;

namespace NavigationMasterDetail.Models
{
    public class AppTable
    {
        [PrimaryKey]
        public int id { get; set; }
        public int appver { get; set; }
        public string appid { get; set; }
        public string mynum { get; set; }
    }
}
