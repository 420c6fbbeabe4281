// Stand-in for Google Cloud Vision (Google.Cloud.Vision.V1), which no package registry here serves.
// Only the members StokPDF calls: ImageAnnotatorClient.Create(), Image.FromStream, DetectDocumentText -> TextAnnotation.Text.
// The text recognition is handed on to Debian's tesseract-ocr (Turkish data: tesseract-ocr-tur), run as a child process.
using System.Diagnostics;
using System.IO;

namespace Google.Cloud.Vision.V1
{
    public class Image
    {
        internal byte[] Bytes;

        public static Image FromStream(Stream stream)
        {
            var ms = new MemoryStream();
            stream.CopyTo(ms);
            return new Image { Bytes = ms.ToArray() };
        }
    }

    public class TextAnnotation
    {
        public string Text { get; set; }
    }

    public class ImageAnnotatorClient
    {
        public static ImageAnnotatorClient Create() => new ImageAnnotatorClient();

        public TextAnnotation DetectDocumentText(Image image, object imageContext = null, object callSettings = null)
        {
            var psi = new ProcessStartInfo("tesseract", "stdin stdout -l tur")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (var p = Process.Start(psi))
            {
                p.StandardInput.BaseStream.Write(image.Bytes, 0, image.Bytes.Length);
                p.StandardInput.Close();
                p.StandardError.ReadToEndAsync();
                string text = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return new TextAnnotation { Text = text };
            }
        }
    }
}
