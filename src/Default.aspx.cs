/*
 * Code-behind for the default page; its load handler is empty, so nothing runs on load.
 */
namespace SilverlightApplication6.Web {
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public partial class _Default : System.Web.UI.Page {
        protected void Page_Load(object sender, EventArgs e) {
        }
    }
}
