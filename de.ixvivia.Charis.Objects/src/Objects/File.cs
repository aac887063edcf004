/*
 * Keeps file content as bytes in stored objects and turns it into local files, images and
 * thumbnails. Base64 text, given directly or from an XML node, is decoded into a new stored File,
 * and UpdateFromBase64 keeps the current object when the content is unchanged. Every local copy
 * runs through setTargetFilePath and then copyFile, which leave the chosen path in the
 * targetFilePath field for GetLocalCopySync, GetLocalCopyAsync and GetLocalCopy to read back.
 * Images are decoded from the content and fall back to an icon chosen by extension. The name,
 * extension and size callbacks keep Fullname in step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Xml;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Properties;
using de.ixvivia.Charis.Tools;
using Attributes = de.ixvivia.Charis.Objects.Names.Attributes;

namespace de.ixvivia.Charis.Objects.Objects
{
    public class File : FileBase, IFile
    {
        /// <summary>
        /// Set by setTargetFilePath and read back by both copy methods, so it holds the path of the
        /// most recent copy.
        /// </summary>
        private string targetFilePath;
        /// <summary>
        /// Both values are normalized before comparing, so "QUJD" and "QU JD\n" count as equal and
        /// the method returns this. Changed content yields a new stored File rather than updating
        /// this one, and empty new content yields null.
        /// </summary>
        public File UpdateFromBase64(string newBase64Value)
        {
            newBase64Value = normalizeBase64(newBase64Value);
            var currentBase64Value = normalizeBase64(this.ToBase64());
            if (string.IsNullOrEmpty(currentBase64Value) && string.IsNullOrEmpty(newBase64Value)) return null;
            if (string.IsNullOrEmpty(newBase64Value)) return null;
            if (string.IsNullOrEmpty(currentBase64Value)) return FromBase64String(newBase64Value);
            if (Equals(currentBase64Value, newBase64Value)) return this;
            return FromBase64String(newBase64Value);
        }

        /// <summary>
        /// Strips line breaks and spaces so that wrapped Base64 compares equal to unwrapped Base64.
        /// Null or whitespace-only input becomes null.
        /// </summary>
        private static string normalizeBase64(string value)
        {
            if (string.IsNullOrWhiteSpace(value)) return null;
            return value.Replace(Environment.NewLine, "").Replace("\r", "").Replace("\n", "").Replace(" ", "");
        }

        public static File FromBase64String(string base64String)
        {
            base64String= normalizeBase64(base64String);
            if (string.IsNullOrEmpty(base64String)) return null;
            var file = NewObject<File>();
            // Text that is not valid Base64 makes Convert.FromBase64String throw a
            // FormatException, and in that case nothing is stored.
            file.Content = Convert.FromBase64String(base64String);
            file.WriteToDatabase();
            return file;
        }

        /// <summary>
        /// Reads the Name and Extension XML attributes, which may be missing and then stay null,
        /// and decodes the element's inner text as the content.
        /// </summary>
        public static File FromXmlNode(XmlNode childNode)
        {
            var file = NewObject<File>();
            file.Name = childNode.Attributes?["Name"]?.Value;
            file.Extension = childNode.Attributes?["Extension"]?.Value;
            file.Content = Convert.FromBase64String(childNode.InnerText);
            file.WriteToDatabase();
            return file;
        }

        public string GetLocalCopy(string targetFolderPath, string targetFilename)
        {
            Directory.CreateDirectory(targetFolderPath);
            var targetPath = Path.Combine(targetFolderPath, targetFilename);
            // File.Move throws when the target already exists, so an older copy is deleted first.
            if (System.IO.File.Exists(targetPath))
            {
                System.IO.File.Delete(targetPath);
            }
            // The content is written to a temp location first and then moved under the requested
            // name.
            var sourceFilePath = GetLocalCopySync();
            if (string.IsNullOrEmpty(sourceFilePath))
                return null;
            System.IO.File.Move(sourceFilePath, targetPath);
            return targetPath;
        }

        public Image GetImage(bool force = false)
        {
            // With force set, the content comes from Content; otherwise it comes from
            // v_Content._Value.
            var content = force ? Content : v_Content._Value;
            if (content == null) return GetBitmap(Extension?.ToLower());
            try
            {
                if (Equals(Extension?.ToLower(), ".ico"))
                {
                    using (var ms = new MemoryStream(content))
                    {
                        // Asks the icon for its 512-pixel image and converts that image to a
                        // bitmap.
                        var icon = new Icon(ms, 512, 512);
                        return icon.ToBitmap();
                    }
                }
                using (var ms = new MemoryStream(content))
                {
                    using var image = Image.FromStream(ms);
                    // Image.FromStream needs its stream to stay open, so the image is copied into
                    // a new Bitmap before the stream is disposed.
                    return new Bitmap(image);
                }
            }
            catch (Exception e)
            {
                Log.Debug(e, "cannot read image from stream");
                // Unreadable content shows the icon for its extension instead of failing.
                return GetBitmap(Extension?.ToLower());
            }
        }

        /// <summary>
        /// The match is case-sensitive with a leading dot: ".PDF" gets the generic file icon, and
        /// an empty extension gets null. GetImage lowercases before calling.
        /// </summary>
        public static Bitmap GetBitmap(string extension)
        {
            if (string.IsNullOrWhiteSpace(extension)) return null;
            Bitmap bitmap;
            switch (extension)
            {
                case ".accdb":
                    bitmap = Resources.accdb;
                    break;
                case ".csv":
                    bitmap = Resources.csv;
                    break;
                case ".doc":
                    bitmap = Resources.doc;
                    break;
                case ".docx":
                    bitmap = Resources.docx;
                    break;
                case ".eps":
                    bitmap = Resources.eps;
                    break;
                case ".htm":
                case ".html":
                    bitmap = Resources.html;
                    break;
                case ".jpeg":
                    bitmap = Resources.jpeg;
                    break;
                case ".jpg":
                    bitmap = Resources.jpg;
                    break;
                case ".json":
                    bitmap = Resources.json;
                    break;
                case ".msg":
                    bitmap = Resources.msg;
                    break;
                case ".pdf":
                    bitmap = Resources.pdf;
                    break;
                case ".png":
                    bitmap = Resources.png;
                    break;
                case ".ppt":
                    bitmap = Resources.ppt;
                    break;
                case ".pptx":
                    bitmap = Resources.pptx;
                    break;
                case ".tif":
                case ".tiff":
                    bitmap = Resources.tif;
                    break;
                case ".txt":
                    bitmap = Resources.txt;
                    break;
                case ".xls":
                    bitmap = Resources.xls;
                    break;
                case ".xlsx":
                    bitmap = Resources.xlsx;
                    break;
                case ".xml":
                    bitmap = Resources.xml;
                    break;
                case ".zip":
                    bitmap = Resources.zip;
                    break;
                default:
                    bitmap = Resources.file;
                    break;
            }
            return bitmap;
        }

        public bool IsWebImage()
        {
            if (string.IsNullOrWhiteSpace(Extension)) return false;
            // Case-sensitive, so ".JPG" returns false.
            var result = (Extension) switch
            {
                ".jpeg" or ".jpg" or ".png" or ".bmp" => true,
                _ => false
            };
            return result;
        }

        public string GetThumbnail(int maxWidthOrHeight = 100)
        {
            using var image = GetImage(true);
            if (image == null) return null;
            // One ratio is applied to both sides to keep the aspect ratio. For 400×200 and a limit
            // of 100, the ratio is min(0.25, 0.5) = 0.25, which gives 100×50. Images smaller than
            // the limit are enlarged: 50×20 gives a ratio of 2 and a size of 100×40.
            var ratioX = (double)maxWidthOrHeight / image.Width;
            var ratioY = (double)maxWidthOrHeight / image.Height;
            var ratio = Math.Min(ratioX, ratioY);
            var newSize = new Size((int)(image.Width * ratio), (int)(image.Height * ratio));
            using var resizedBitmap = new Bitmap(newSize.Width, newSize.Height);
            using var g = Graphics.FromImage(resizedBitmap);
            g.CompositingQuality = CompositingQuality.HighQuality;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g.SmoothingMode = SmoothingMode.HighQuality;

            g.DrawImage(image, 0, 0, newSize.Width, newSize.Height);
            // The PNG goes to a new temp file whose path is returned, and the caller owns that
            // file.
            var result = PathExtension.GetTempFileName(".png");

            resizedBitmap.Save(result, System.Drawing.Imaging.ImageFormat.Png);
            return result;
        }

        /// <summary>
        /// Returns the path to a copied file on the local machine.
        /// </summary>
        /// <param name="targetFolder">path to a local target directory, new directories will
        /// be created if necessary, if null a temp path will be provided</param>
        /// <returns>path to the local copy of this file</returns>
        public string GetLocalCopySync(string targetFolder=null)
        {
            // The path comes back through the targetFilePath field, which copyFile sets.
            copyFile(targetFolder);
            return targetFilePath;
        }

        public string GetLocalCopyAsync(IAwaiter awaiter)
        {
            // The background method writes to the temp folder, and the path is read from
            // targetFilePath after Await returns.
            awaiter.Await(getLocalCopyAsync);
            return targetFilePath;
        }

        private void setTargetFilePath(string targetFolder=null)
        {
            var tempFilePath = Extension == null ? null : PathExtension.GetTempFileName(Extension);
            // Path.GetFileName drops any folder part of Name, so the copy stays in the chosen
            // folder. Name "report" with Extension ".pdf" gives "report.pdf".
            var filename = Path.GetFileName(Name + Extension);
            // Without Name and Extension a random file name is used.
            if (string.IsNullOrEmpty(filename)) filename = Path.GetRandomFileName();
            // Without an Extension there is no temp path, so the temp folder itself is used.
            var folder = targetFolder ?? Path.GetDirectoryName(tempFilePath) ?? Path.GetTempPath();
            if (!string.IsNullOrEmpty(folder)) Directory.CreateDirectory(folder);
            targetFilePath = string.IsNullOrEmpty(folder) ? filename : Path.Combine(folder, filename);
            try
            {
                // A stale file of the same name is removed so that WriteAllBytes starts from an
                // empty file.
                if (System.IO.File.Exists(targetFilePath)) System.IO.File.Delete(targetFilePath);
            }
            catch (Exception)
            {
                // If that file cannot be deleted, the unique temp path is used instead. That path
                // is null without an Extension, and copyFile then writes nothing.
                targetFilePath = tempFilePath;
            }
        }

        /// <summary>
        /// Static fields carry the size into createLocalFile and the path back out, because the
        /// background method takes only the worker.
        /// </summary>
        static long localFileSize;
        static string localFilePath;
        public static string CreateLocalFile(IAwaiter awaiter, long size)
        {
            localFileSize = size;
            awaiter.Await(createLocalFile);
            return localFilePath;
        }

        private static void createLocalFile(BackgroundWorker backgroundWorker)
        {
            // Path.GetTempFileName creates an empty file, which OpenWrite then fills.
            localFilePath = Path.GetTempFileName();
            using (var fs = System.IO.File.OpenWrite(localFilePath))
            {
                var random = new Random();
                for (var i = 0; i < localFileSize; i++)
                {
                    // Progress is reported every 10240 bytes. For a size of 20480, that is 0% at
                    // byte 0 and 50% at byte 10240.
                    if (i % 10240 == 0)
                    {
                        backgroundWorker.ReportProgress((int) Math.Round((decimal) i * 100 / localFileSize,
                            MidpointRounding.AwayFromZero));
                    }

                    // Random.Next excludes its upper bound, so each byte falls between 0 and 255.
                    fs.WriteByte((byte) random.Next(0, 256));
                }

                fs.Close();
            }
        }

        private void getLocalCopyAsync(BackgroundWorker backgroundWorker)
        {
            copyFile(null);
        }

        private void copyFile(string targetFolder=null)
        {
            setTargetFilePath(targetFolder);
            // A null path means no target could be found, and nothing is written.
            if (string.IsNullOrEmpty(targetFilePath)) return;
            var code = Content;
            if (code == null)
            {
                // Null content still produces an empty file, so the returned path exists.
                System.IO.File.WriteAllBytes(targetFilePath, Array.Empty<byte>());
                return;
            }
            System.IO.File.WriteAllBytes(targetFilePath, code);
        }

        public void NameChanged(string previousValue, string newValue)
        {
            updateFullname();
        }

        public void ExtensionChanged(string previousValue, string newValue)
        {
            updateFullname();
        }

        public void SizeChanged(string previousValue, string newValue)
        {
            updateFullname();
        }

        /// <summary>
        /// Recomputed whenever Name, Extension or Size changes, because Fullname combines all three
        /// with the id.
        /// </summary>
        private void updateFullname()
        {
            Fullname = $@"{Name}{Extension} ({Size}) {v_Id.ToTechnicalString()}";
        }
    }
}
