/*
 * Holds an image as encoded bytes in a memory stream and decodes it into a cached Bitmap only when
 * it is read, along with a placement rectangle that is separate from the pixel size. Each setter
 * (Image, Blob, Base64, FileLoad) replaces the stream and clears the cached bitmap. Most of them
 * then run CheckImageCompression, which re-encodes the image as PNG when that is clearly smaller.
 * ResetSize then sets the rectangle to the decoded pixel size. The edge setters move the rectangle
 * and keep its width or height.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace SYTAREX.UI.Misc
{
    public class CompressedImage
    {
        /// <summary>
        /// Encoding used by the Image setter. Clone copies it, but the Blob, Base64 and FileLoad
        /// paths do not use it.
        /// </summary>
        private ImageFormat format = ImageFormat.Png;
        private Image _decompressed;
        private Rectangle _rect;
        private MemoryStream _stream;

        /// <summary>
        /// Encodes as PNG but skips CheckImageCompression, so the stored bytes are always this PNG
        /// encoding.
        /// </summary>
        public void SetImageNoCompress(Image image)
        {
            _decompressed = null;
            _stream = new MemoryStream();
            if (image != null)
                image.Save(_stream, ImageFormat.Png);
            ResetSize();
        }

        public Image Image
        {
            // Decodes lazily and caches the result in _decompressed. Later calls return the same
            // Bitmap until a setter clears it. A null stream, an empty stream or bytes that fail
            // to decode all give null.
            get
            {
                if (_stream == null)
                    return null;
                if (_stream.Length == 0)
                    return null;
                try
                {
                    if (_decompressed == null)
                    {
                        // Rewinds first, because a stream just written by Save is positioned at
                        // its end.
                        _stream.Seek(0, System.IO.SeekOrigin.Begin);
                        _decompressed = new Bitmap(_stream);
                    }
                    return _decompressed;
                }
                catch
                {
                    return null;
                }
            }
            set
            {
                _decompressed = null;
                _stream = new MemoryStream();
                if (value != null)
                {
                    value.Save(_stream, format);
                    CheckImageCompression();
                }

                ResetSize();
            }
        }

        public byte[] Blob
        {
            get
            {
                // Returns an empty array rather than null when nothing is stored. The Base64
                // getter returns null instead.
                if (_stream == null) return new byte[0];
                return _stream.ToArray();
            }
            set
            {
                _decompressed = null;
                if (value != null)
                {
                    _stream = new MemoryStream(value);
                    CheckImageCompression();
                }

                ResetSize();
            }
        }

        public string Base64
        {
            get
            {
                if (_stream == null) return null;
                return Convert.ToBase64String(_stream.ToArray());
            }
            // Null clears both the stream and the cached bitmap but keeps the rectangle. Text that
            // is not valid Base64 makes FromBase64String throw before any state changes.
            set
            {
                if (value == null)
                {
                    _decompressed = null;
                    _stream = null;
                }
                else
                {
                    _decompressed = null;
                    _stream = new MemoryStream(Convert.FromBase64String(value));
                    CheckImageCompression();
                    ResetSize();
                }
            }
        }

        public int Left
        {
            get
            {
                return _rect.X;
            }
            set
            {
                _rect.X = value;
            }
        }

        public int Right
        {
            get
            {
                return _rect.Right;
            }
            // Moves the rectangle and keeps its width. For example, with Width 50, setting Right
            // to 200 gives X = 150.
            set
            {
                _rect.X = value - _rect.Width;
            }
        }

        public int Top
        {
            get
            {
                return _rect.Y;
            }
            set
            {
                _rect.Y = value;
            }
        }

        public int Bottom
        {
            get
            {
                return _rect.Bottom;
            }
            // Moves the rectangle and keeps its height, like the Right setter.
            set
            {
                _rect.Y = value - _rect.Height;
            }
        }

        public int Width
        {
            get
            {
                return _rect.Width;
            }
            set
            {
                _rect.Width = value;
            }
        }

        public int Height
        {
            get
            {
                return _rect.Height;
            }
            set
            {
                _rect.Height = value;
            }
        }

        public Rectangle ScaleRectangle
        {
            get
            {
                return _rect;
            }
        }

        public Rectangle ImageRectangle
        {
            get
            {
                // Reading Image fills _decompressed, so the next line can use the cached bitmap
                // directly.
                if (Image == null)
                    return new Rectangle();
                else
                    return new Rectangle(0, 0, _decompressed.Width, _decompressed.Height);
            }
        }

        public void FileLoad(string FileName)
        {
            System.IO.FileStream fs;

            _decompressed = null;
            // Sizes the memory stream to the file length and fills its buffer with a single Read
            // call. The file must fit in an int length.
            fs = System.IO.File.OpenRead(FileName);
            _stream = new System.IO.MemoryStream();
            _stream.SetLength(fs.Length);
            fs.Read(_stream.GetBuffer(), 0, (int)fs.Length);
            _stream.Flush();
            fs.Close();
            CheckImageCompression();
            ResetSize();
        }

        public void FileSave(string FileName)
        {
            // The output format comes from the file extension, not from the format of the stored
            // bytes.
            Image.Save(FileName, GetImageFormat(FileName));
        }

        private static ImageFormat GetImageFormat(string FileName)
        {
            // No dot, or a dot only at index 0, falls back to Bmp. Unlisted extensions also end at
            // Bmp.
            if (FileName.LastIndexOf(".") <= 0)
                return ImageFormat.Bmp;
            // The extension is lowercased, so "photo.JPG" becomes ".jpg" and maps to Jpeg.
            switch (FileName.Substring(FileName.LastIndexOf(".")).ToLower())
            {
                case ".bmp":
                    return ImageFormat.Bmp;
                case ".emf":
                    return ImageFormat.Emf;
                case ".exif":
                    return ImageFormat.Exif;
                case ".gif":
                    return ImageFormat.Gif;
                case ".ico":
                    return ImageFormat.Icon;
                case ".jpeg":
                    return ImageFormat.Jpeg;
                case ".jpg":
                    return ImageFormat.Jpeg;
                case ".png":
                    return ImageFormat.Png;
                case ".tif":
                    return ImageFormat.Tiff;
                case ".wmf":
                    return ImageFormat.Wmf;
            }
            return ImageFormat.Bmp;
        }

        /// <summary>
        /// Estimates uncompressed size as width × height × bytes per pixel. Formats not listed,
        /// such as indexed ones, count as 1 byte per pixel. For example, 640×480 at 24bpp gives 640
        /// × 480 × 3 = 921600.
        /// </summary>
        private int RAWImageSize()
        {
            Image im = Image;
            int mult = 1;
            if (im == null) return 0;
            if ((im.PixelFormat == PixelFormat.Format16bppArgb1555) ||
                (im.PixelFormat == PixelFormat.Format16bppGrayScale) ||
                (im.PixelFormat == PixelFormat.Format16bppRgb555) ||
                (im.PixelFormat == PixelFormat.Format16bppRgb565)) mult = 2;
            if (im.PixelFormat == PixelFormat.Format24bppRgb) mult = 3;
            if ((im.PixelFormat == PixelFormat.Format32bppArgb) ||
                (im.PixelFormat == PixelFormat.Format32bppPArgb) ||
                (im.PixelFormat == PixelFormat.Format32bppRgb)) mult = 4;
            if (im.PixelFormat == PixelFormat.Format48bppRgb) mult = 6;
            if ((im.PixelFormat == PixelFormat.Format64bppArgb) ||
                (im.PixelFormat == PixelFormat.Format64bppPArgb)) mult = 8;
            return im.Width * im.Height * mult;
        }

        /// <summary>
        /// Re-encodes only when the stored bytes exceed 40% of the raw size, and keeps the PNG only
        /// if it is under 80% of the current stream. For example, a 100×100 32bpp image has a raw
        /// size of 40000. A 20000-byte stream passes the first check (20000 &gt; 16000), and a PNG
        /// under 16000 bytes replaces it. The cached bitmap is kept.
        /// </summary>
        private void CheckImageCompression()
        {
            var imSize = RAWImageSize();
            if (imSize > 0 && _stream.Length > imSize * 0.4f)
            {
                var im = this.Image;
                var mem = new MemoryStream();
                im.Save(mem, ImageFormat.Png);
                if (_stream.Length * 0.8f > mem.Length)
                    _stream = mem;
            }
        }

        /// <summary>
        /// Sets the rectangle only when the bytes decode. Otherwise the previous rectangle stays.
        /// </summary>
        public void ResetSize()
        {
            if (this.Image != null)
            {
                _rect = new Rectangle(0, 0, _decompressed.Width, _decompressed.Height);
            }
        }

        /// <summary>
        /// Copies state only when a decoded bitmap is already cached. Otherwise the result has no
        /// stream and an empty rectangle. The clone's rectangle is the pixel size, not this
        /// instance's moved or resized rectangle.
        /// </summary>
        public CompressedImage Clone()
        {
            var result = new CompressedImage();

            if (_decompressed != null)
            {
                result._decompressed = (Image)_decompressed.Clone();
                result._stream = new MemoryStream(_stream.ToArray());
                result._rect = new Rectangle(0, 0, _decompressed.Width, _decompressed.Height);
                result.format = format;
            }
            return result;
        }

        /// <summary>
        /// Rotates the cached bitmap in place and re-encodes it as JPEG. The rectangle is not
        /// updated.
        /// </summary>
        public void RotateFlip(RotateFlipType y)
        {
            _decompressed.RotateFlip(y);
            _stream = new MemoryStream();
            _decompressed.Save(_stream, ImageFormat.Jpeg);
        }
    }

}
