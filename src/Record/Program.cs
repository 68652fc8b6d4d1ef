using System.Windows.Forms;

namespace Record
{
    static class Program
    {
        /// <summary>
        /// Nobody signs in in this version, so no user holds the admin rights that DataClass.DoForm
        /// grants.
        /// </summary>
        public static string UserId = "";
        public static string SoftwareName = Application.ProductName;
    }
}
