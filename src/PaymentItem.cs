using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using System.Data.Entity;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Windows.Forms;

namespace telmeTia
{
    /// <summary>
    /// Amount is an int, so fractional amounts cannot be held in this record.
    /// </summary>
    public class PaymentItem
    {
        public int amount { get; set; }
        public int type { get; set; }
    }
}
