/*
 * Holds one product or category row with its parent, path, sort order, enable flags, channel
 * group, SP number, free count and icon.
 */
namespace Model
{
    /// <summary>
    /// 产品(classes 0 = 产品分类, 1 = 产品)
    /// </summary>
    public class GwProduct
    {
        public string id { get; set; }

        public string name { get; set; }

        public string instructions { get; set; }

        public int classes { get; set; }

        public string parent_id { get; set; }

        public string path { get; set; }

        public int is_default { get; set; }

        public int is_enable { get; set; }

        public int sort { get; set; }

        public int op_group_id { get; set; }

        public string api_sp_xh_id { get; set; }

        public int giving_num { get; set; }

        public string remark { get; set; }

        public string icon { get; set; }
    }
}
