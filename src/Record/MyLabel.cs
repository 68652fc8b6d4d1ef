using System.Windows.Forms;
namespace LabelControl
{
    /// <summary>
    /// A label that names the database field shown beside it, so frmSearch can offer that field.
    /// </summary>
    public class MyLabel : Label
    {
        public string DbFieldName { get; set; }
        public string DbFieldType { get; set; }
    }
}
