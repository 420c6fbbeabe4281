using System;
using System.Linq;

public static class DbConnectionHelper
{
    public static string LocalConnectionString
    {
        get
        {
            string data = DbAyarManager.Oku();
            if (data == null)
                throw new InvalidOperationException("Bağlantı ayarları okunamadı.");

            // Accepts CRLF or LF line ends. The first line starting with "LOCAL=" wins, and the
            // rest of it is returned, e.g. "LOCAL=Server=.;" gives "Server=.;".
            return data
                .Split(new[] { "\r\n", "\n" }, StringSplitOptions.None)
                .First(x => x.StartsWith("LOCAL="))
                .Substring("LOCAL=".Length);
        }
    }

    public static string ServerConnectionString
    {
        get
        {
            string data = DbAyarManager.Oku();
            if (data == null)
                throw new InvalidOperationException("Bağlantı ayarları okunamadı.");

            // First throws when no line starts with "SERVER=".
            return data
                .Split(new[] { "\r\n", "\n" }, StringSplitOptions.None)
                .First(x => x.StartsWith("SERVER="))
                .Substring("SERVER=".Length);
        }
    }
}
