using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Xml;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Properties;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects;

public class File : FileBase, IFile
{
    #region public methods

    /// <summary>
    /// Escribe el base64 en el file
    /// </summary>
    /// <param name="newBase64Value"></param>
    /// <returns>El puntero hasta el propio file</returns>
    public File UpdateFromBase64(string newBase64Value) {
        newBase64Value = normalizeBase64(newBase64Value);
        var previousBase64Value =normalizeBase64(FileExtension.ToBase64(this));
        // Returns null whenever the new value is empty or whitespace, even if the file currently
        // has content, so callers must handle null.
        if (string.IsNullOrEmpty(previousBase64Value) && string.IsNullOrEmpty(newBase64Value)) return null;
        if (string.IsNullOrEmpty(newBase64Value)) return null;
        if (string.IsNullOrEmpty(previousBase64Value)) return FromBase64String(newBase64Value);
        // Unchanged content keeps the same File; any other content creates and saves a new File
        // instead of altering this one.
        if (Equals(previousBase64Value, newBase64Value)) return this;
        return FromBase64String(newBase64Value);
    }

    private static string normalizeBase64(string value)
    {
        if (string.IsNullOrWhiteSpace(value)) return null;
        //TextBoxes add line breaks as \r\n
        return value.Replace(Environment.NewLine, "").Replace("\r", "").Replace("\n", "").Replace(" ","");
    }

    /// <summary>
    /// Gets you a Charis File from our typical base64 depiction, as it is our standard in Responses.
    /// </summary>
    /// <param name="base64String"></param>
    /// <returns>A new File</returns>
    public static File FromBase64String(string base64String) {
        base64String = normalizeBase64(base64String);
        if (string.IsNullOrEmpty(base64String)) return null;
        var file = Objects.Abstract.Object.NewObject<File>();
        // Throws FormatException when the text is not valid base64 after spaces and line breaks
        // are removed.
        file.Content = Convert.FromBase64String(base64String);
        file.WriteToDatabase(true);
        return file;
    }

    public static File FromXmlNode(XmlNode childNode)
    {
        var file = Objects.Abstract.Object.NewObject<File>();
        // Missing Name or Extension attributes leave those properties null rather than failing.
        file.Name = childNode.Attributes?["Name"]?.Value;
        file.Extension = childNode.Attributes?["Extension"]?.Value;
        // InnerText must be valid base64, otherwise FormatException is thrown before anything is
        // written to the database.
        file.Content = Convert.FromBase64String(childNode.InnerText);
        file.WriteToDatabase(true);
        return file;
    }

    /// <summary>
    /// Creates a local file and gets its path
    /// </summary>
    /// <param name="targetFolderPath"></param>
    /// <param name="targetFilename"></param>
    /// <returns>The path of the local file.</returns>
    public string GetLocalCopy(string targetFolderPath, string targetFilename)
    {
        // CreateDirectory does nothing when the folder already exists.
        Directory.CreateDirectory(targetFolderPath);
        var finalPath = Path.Combine(targetFolderPath, targetFilename);
        //deleting local file if there is one
        if (System.IO.File.Exists(finalPath))
        {
            System.IO.File.Delete(finalPath);
        }

        // The copy is first written as Name plus Extension in the temp folder and then moved to
        // the requested name.
        var tempFile = GetLocalCopySync();
        System.IO.File.Move(tempFile, finalPath);

        return finalPath;
    }

    /// <summary>
    /// Erzeugt ein Bitmap-Objekt aus dem gespeicherten Bild
    /// </summary>
    /// <param name="force">Erzwingt das Laden des Contents, auch wenn er noch nicht geladen wurde.</param>
    /// <returns>Bitmap, mit der geladenen Datei.</returns>
    public Image GetImage(bool force = false)
    {
        // Without force, only an already loaded v_Content._Value is used, so an unloaded file
        // shows its type icon instead of loading its content.
        var content = force ? Content : v_Content._Value;
        if (content == null)
        {
            return GetBitmap(Extension?.ToLower());
        }

        try
        {
            // Icons are decoded through Icon so the 512x512 size can be requested before
            // converting to a bitmap.
            if (Equals(Extension?.ToLower(),".ico"))
            {
                using var icoStream = new MemoryStream(content);
                return new Icon(icoStream, 512, 512).ToBitmap();
            }
            // The stream stays open because the Image reads from it while it is in use.
            var stream = new MemoryStream(content);
            return Image.FromStream(stream);
        }
        catch (Exception)
        {
            // Content that cannot be decoded falls back to the file-type icon, like missing
            // content.
            return GetBitmap(Extension?.ToLower());
        }
    }
    public static Bitmap GetBitmap(string extension)
    {
        // Only lowercase extensions with a leading dot match; any other non-empty value gets the
        // generic file icon.
        if (string.IsNullOrWhiteSpace(extension)) return null;
        switch (extension)
        {
            case ".accdb":
                return Resources.accdb;
            case ".csv":
                return Resources.csv;
            case ".doc":
                return Resources.doc;
            case ".docx":
                return Resources.docx;
            case ".eps":
                return Resources.eps;
            case ".htm":
            case ".html":
                return Resources.html;
            case ".jpeg":
                return Resources.jpeg;
            case ".jpg":
                return Resources.jpg;
            case ".json":
                return Resources.json;
            case ".msg":
                return Resources.msg;
            case ".pdf":
                return Resources.pdf;
            case ".png":
                return Resources.png;
            case ".ppt":
                return Resources.ppt;
            case ".pptx":
                return Resources.pptx;
            case ".tif":
            case ".tiff":
                return Resources.tif;
            case ".txt":
                return Resources.txt;
            case ".xls":
                return Resources.xls;
            case ".xlsx":
                return Resources.xlsx;
            case ".xml":
                return Resources.xml;
            case ".zip":
                return Resources.zip;
            default:
                return Resources.file;
        }
    }

    public bool IsWebImage()
    {
        if (string.IsNullOrWhiteSpace(Extension)) return false;
        // The comparison is case-sensitive, so ".JPG" is not treated as a web image.
        switch (Extension)
        {
            case ".jpeg":
            case ".jpg":
            case ".png":
            case ".bmp":
                return true;
            default:
                return false;
        }
    }

    #endregion

    #region private methods

    private string targetFilePath;

    /// <summary>
    /// Gets a local copy.
    /// </summary>
    /// <returns>The file as a local path.</returns>
    public string GetLocalCopySync(string targetFolder = null)
    {
        copyFile(targetFolder);
        // targetFilePath holds the result of the last copy made by this instance, so calls share
        // it.
        return targetFilePath;
    }
    /// <summary>
    /// Sie Datei kopieren 
    /// </summary>
    /// <param name="awaiter">Benötigter AWaiter.</param>
    /// <returns>Pfad.</returns>
    public string GetLocalCopyAsync(IAwaiter awaiter)
    {
        awaiter.Await(getLocalCopyAsync);
        return targetFilePath;
    }
    /// <summary>
    /// Sets the targetFilePath field for other methods to use.
    /// </summary>
    /// <param name="targetFolder"></param>
    private void setTargetFilePath(string targetFolder = null)
    {
        var tempPath = PathExtension.GetTempFileName(Extension);
        var fileName = System.IO.Path.GetFileName($"{Name}{Extension}");
        if (string.IsNullOrEmpty(fileName)) fileName = System.IO.Path.GetRandomFileName();
        // Without a target folder the copy goes into the folder of a fresh temp path (the temp
        // folder when there is no Extension), using Name plus Extension as file name.
        var folder = targetFolder ?? System.IO.Path.GetDirectoryName(tempPath) ?? System.IO.Path.GetTempPath();
        if (!string.IsNullOrEmpty(folder))
            Directory.CreateDirectory(folder);
        targetFilePath = string.IsNullOrEmpty(folder) ? fileName : System.IO.Path.Combine(folder,fileName);
        try
        {
            // If an existing file with that name cannot be deleted, the unique temp path is used
            // instead.
            if (System.IO.File.Exists(targetFilePath)) System.IO.File.Delete(targetFilePath);
        }
        catch (Exception)
        {
            //next try
            targetFilePath = tempPath;
        }
    }

    private static long localFileSize;
    private static string localFilePath;

    /// <summary>
    /// Erzeugt eine neue lokale Datei, deren Inhalt mit zufälligen Bytes gefüllt wurde.
    /// </summary>
    /// <param name="awaiter"></param>
    /// <param name="size"></param>
    /// <returns>Pfad der erzeugten Datei.</returns>
    public static string CreateLocalFile(IAwaiter awaiter, long size) {
        // The size and the resulting path are passed through static fields, so two concurrent
        // calls would overwrite each other's values.
        localFileSize = size;
        awaiter.Await(createLocalFile);
        return localFilePath;
    }
    private static void createLocalFile(BackgroundWorker backgroundWorker) {
        localFilePath = System.IO.Path.GetTempFileName();
        using var outputFile = System.IO.File.OpenWrite(localFilePath);
        var rand = new Random();
        for (var i = 0; i < localFileSize; i++) {
            // Progress is reported on the first byte and then every 10240 bytes; for size 20480
            // that gives 0 and 50, and 100 is never reported by this loop.
            if (i % 10240 == 0) 
                backgroundWorker.ReportProgress((int) Math.Round(i * 100m / localFileSize, MidpointRounding.AwayFromZero)); //10KB Increment
            var b = rand.Next(0, 256);
            outputFile.WriteByte((byte)b);
        }

        outputFile.Close();
        
    }
    /// <summary>
    /// Asynchronous component of <see cref="GetLocalCopyAsync"/>
    /// </summary>
    /// <param name="backgroundWorker"></param>
    private void getLocalCopyAsync(BackgroundWorker backgroundWorker) {
        copyFile();
    }

    private void copyFile(string targetFolder = null)
    {
        setTargetFilePath(targetFolder);
        var bytes = Content;
        if (bytes == null)
        {
            // Missing content still produces an empty file so callers always get an existing path.
            System.IO.File.WriteAllBytes(targetFilePath, []);
            return;
        }
        System.IO.File.WriteAllBytes(targetFilePath, bytes);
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

    private void updateFullname() {
        // Name, extension and size changes all rebuild the display name, e.g. "report.pdf (12 KB)
        // " followed by the technical id.
        Fullname = $"{Name}{Extension} ({Size}) {v_Id.ToTechnicalString()}";
    }
    #endregion
}
