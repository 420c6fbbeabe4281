/*
 * Stores the API key and secret passed to its constructor in two private fields and exposes
 * neither of them.
 */
using System.Windows.Forms;

namespace telmeTia
{
    internal class SinchClient
    {
        private string apiKey;

        public SinchClient(string apiKey, string apiSecret)
        {
            this.apiKey = apiKey;
            this.apiSecret = apiSecret;
        }

        private string apiSecret;
    }
}
