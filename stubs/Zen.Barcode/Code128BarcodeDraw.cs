// Stand-in for the Zen.Barcode rendering library, which no package registry here serves.
// Only the members the program calls: BarcodeDrawFactory.Code128WithChecksum.Draw(text, height[, scale]).
// The drawing itself is handed on to ZXing.Net's Code 128 writer.
using System.Drawing;
using ZXing;
using ZXing.Common;

namespace Zen.Barcode
{
    public class Code128BarcodeDraw
    {
        public Image Draw(string text, int maxBarHeight)
        {
            return Draw(text, maxBarHeight, 1);
        }

        public Image Draw(string text, int maxBarHeight, int scale)
        {
            var writer = new BarcodeWriter
            {
                Format = BarcodeFormat.CODE_128,
                Options = new EncodingOptions { Height = maxBarHeight, Margin = 0, PureBarcode = true }
            };
            // Each module is drawn scale pixels wide.
            writer.Options.Width = writer.Encode(text).Width * scale;
            return writer.Write(text);
        }
    }

    public static class BarcodeDrawFactory
    {
        public static Code128BarcodeDraw Code128WithChecksum { get; } = new Code128BarcodeDraw();
    }
}
