// Stand-in for MessagingToolkit.QRCode's encoder: the members the payment documents call, handing
// the work on to the QRCoder package.
using System.Drawing;
using System.IO;
using QRCoder;

namespace MessagingToolkit.QRCode.Codec
{
    /// <summary>Рисует QR-код текста.</summary>
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE { ALPHA_NUMERIC, NUMERIC, BYTE }

        public enum ERROR_CORRECTION { L, M, Q, H }

        public ENCODE_MODE QRCodeEncodeMode { get; set; }

        public ERROR_CORRECTION QRCodeErrorCorrect { get; set; }

        /// <summary>Точек на модуль кода.</summary>
        public int QRCodeScale { get; set; }

        public QRCodeEncoder()
        {
            QRCodeEncodeMode = ENCODE_MODE.BYTE;
            QRCodeErrorCorrect = ERROR_CORRECTION.M;
            QRCodeScale = 4;
        }

        /// <summary>QR-код текста: в режиме BYTE текст кодируется в UTF-8.</summary>
        public Bitmap Encode(string content)
        {
            var level = (QRCodeGenerator.ECCLevel)(int)QRCodeErrorCorrect;
            using (var generator = new QRCodeGenerator())
            using (var data = generator.CreateQrCode(content, level, QRCodeEncodeMode == ENCODE_MODE.BYTE))
            {
                var png = new PngByteQRCode(data).GetGraphic(QRCodeScale);
                // GDI+ reads a bitmap's stream lazily: the copy keeps none.
                using (var stream = new MemoryStream(png))
                using (var image = new Bitmap(stream))
                {
                    return new Bitmap(image);
                }
            }
        }
    }
}
