// Part of the stand-in for SignaturePad.Forms: the RGBA image that SignaturePadView draws its
// strokes into, and its PNG encoding (zlib-compressed rows with CRC-checked chunks).
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using Xamarin.Forms;

namespace SignaturePad.Forms
{
    internal class PngImage
    {
        private static readonly uint[] _crcTable = CreateCrcTable();

        private readonly int _width;
        private readonly int _height;
        private readonly byte[] _pixels;

        /// <summary>
        /// A background of Color.Default leaves the image transparent.
        /// </summary>
        public PngImage(int width, int height, Color background)
        {
            _width = width;
            _height = height;
            _pixels = new byte[width * height * 4];
            if (background != Color.Default)
            {
                for (int i = 0; i < width * height; i++)
                {
                    SetPixel(i, background);
                }
            }
        }

        /// <summary>
        /// Paints every pixel whose centre lies within halfWidth of the segment, so lines get round
        /// ends and joins.
        /// </summary>
        public void DrawLine(double x1, double y1, double x2, double y2, double halfWidth, Color color)
        {
            int minX = Math.Max(0, (int)Math.Floor(Math.Min(x1, x2) - halfWidth));
            int maxX = Math.Min(_width - 1, (int)Math.Ceiling(Math.Max(x1, x2) + halfWidth));
            int minY = Math.Max(0, (int)Math.Floor(Math.Min(y1, y2) - halfWidth));
            int maxY = Math.Min(_height - 1, (int)Math.Ceiling(Math.Max(y1, y2) + halfWidth));
            double dx = x2 - x1;
            double dy = y2 - y1;
            double lengthSquared = dx * dx + dy * dy;

            for (int y = minY; y <= maxY; y++)
            {
                for (int x = minX; x <= maxX; x++)
                {
                    double px = x + 0.5;
                    double py = y + 0.5;
                    double t = lengthSquared == 0 ? 0 : Math.Clamp(((px - x1) * dx + (py - y1) * dy) / lengthSquared, 0, 1);
                    double ex = px - (x1 + t * dx);
                    double ey = py - (y1 + t * dy);
                    if (ex * ex + ey * ey <= halfWidth * halfWidth)
                    {
                        SetPixel(y * _width + x, color);
                    }
                }
            }
        }

        public byte[] Encode()
        {
            var header = new byte[13];
            WriteBigEndian(header, 0, (uint)_width);
            WriteBigEndian(header, 4, (uint)_height);
            header[8] = 8;  // bits per channel
            header[9] = 6;  // colour type: RGBA

            var compressed = new MemoryStream();
            using (var zlib = new ZLibStream(compressed, CompressionLevel.Optimal, true))
            {
                for (int y = 0; y < _height; y++)
                {
                    zlib.WriteByte(0);  // filter: none
                    zlib.Write(_pixels, y * _width * 4, _width * 4);
                }
            }

            var png = new MemoryStream();
            png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 0x0D, 0x0A, 0x1A, 0x0A });
            WriteChunk(png, "IHDR", header);
            WriteChunk(png, "IDAT", compressed.ToArray());
            WriteChunk(png, "IEND", Array.Empty<byte>());
            return png.ToArray();
        }

        private void SetPixel(int index, Color color)
        {
            _pixels[index * 4] = (byte)Math.Round(color.R * 255);
            _pixels[index * 4 + 1] = (byte)Math.Round(color.G * 255);
            _pixels[index * 4 + 2] = (byte)Math.Round(color.B * 255);
            _pixels[index * 4 + 3] = (byte)Math.Round(color.A * 255);
        }

        private static void WriteChunk(Stream stream, string type, byte[] data)
        {
            var chunk = new byte[data.Length + 12];
            WriteBigEndian(chunk, 0, (uint)data.Length);
            Encoding.ASCII.GetBytes(type, 0, 4, chunk, 4);
            Array.Copy(data, 0, chunk, 8, data.Length);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < data.Length + 8; i++)
            {
                crc = _crcTable[(crc ^ chunk[i]) & 0xFF] ^ (crc >> 8);
            }
            WriteBigEndian(chunk, data.Length + 8, crc ^ 0xFFFFFFFF);
            stream.Write(chunk);
        }

        private static void WriteBigEndian(byte[] buffer, int offset, uint value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        private static uint[] CreateCrcTable()
        {
            var table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                {
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                }
                table[n] = c;
            }
            return table;
        }
    }
}
