/*
 * Offers null-safe checks and a Base64 view of the content of an Objects.File, and merges numbered
 * part files into one target file. MergeFiles takes the target's stem and extension and picks the
 * files in the same folder whose name is that stem plus an optional all-digit suffix. It sorts
 * them by suffix length and then by ordinal value, so "a2" comes before "a10". If there are at
 * least two, the private mergeFiles joins them in that order into a temporary file, deletes the
 * parts and the target, and moves the temporary file to the target path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;


namespace de.ixvivia.Charis.Objects;
public static class FileExtension
{
	public static string ToBase64(this Objects.File file)
	{
		// A missing file or missing content gives null, while empty content gives an empty string.
		return !(file?.Content is null) ? System.Convert.ToBase64String(file.Content) : null;
	}

	public static bool HasContent(this Objects.File file)
	{
		return !(file?.Content is null) && file.Content.Length > 0;
	}

	public static bool IsEmpty(this Objects.File file)
	{
		// This is the exact negation of HasContent, so a null file counts as empty.
		return file?.Content is null || file.Content.Length == 0;
	}

	public static void MergeFiles(this string filePath)
	{
		string directoryPath = Path.GetDirectoryName(filePath);
		// A bare file name has no folder part, so nothing is merged.
		if (string.IsNullOrEmpty(directoryPath))
		{
			return;
		}

		string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(filePath);
		string fileExtension = Path.GetExtension(filePath);

		// The pattern also matches the target path itself and other names with the same stem, such
		// as "ab.bin". Only the stem with an optional numeric suffix is kept, ordered by its number.
		var otherFilePaths = 
			Directory.GetFiles(directoryPath, fileNameWithoutExtension + "*" + fileExtension, SearchOption.TopDirectoryOnly)
			.Where(x => partSuffix(x, fileNameWithoutExtension, fileExtension) != null)
			.OrderBy(x => partSuffix(x, fileNameWithoutExtension, fileExtension).Length)
			.ThenBy(x => partSuffix(x, fileNameWithoutExtension, fileExtension), StringComparer.Ordinal).ToList();

		// If the target exists, its empty suffix matches too, so it sorts first and counts. For
		// example, "a.bin" with "a1.bin" gives two entries, which are then merged.
		if (otherFilePaths.Count <= 1)
		{
			return;
		}

		otherFilePaths.mergeFiles(filePath);
	}

	private static string partSuffix(string path, string fileName, string fileExtension)
	{
		string name = Path.GetFileNameWithoutExtension(path);
		if (!string.Equals(Path.GetExtension(path), fileExtension, StringComparison.OrdinalIgnoreCase)
			|| !name.StartsWith(fileName, StringComparison.OrdinalIgnoreCase))
		{
			return null;
		}

		string suffix = name.Substring(fileName.Length);
		// An empty suffix passes this check, because All is true for no characters.
		return suffix.All(c => c >= '0' && c <= '9') ? suffix : null;
	}

	// Only with a list of sorted file paths is the order correct when stream-merging.
	private static void mergeFiles(this List<string> filePaths, string targetFilePath)
	{
		if (filePaths.Count == 0)
		{
			return;
		}

		// The parts are joined in a temporary file first, because the target itself can be one of
		// the inputs.
		string tempFilePath = Path.GetTempFileName();
		using FileStream targetStream = File.Create(tempFilePath);
		foreach (string filePath in filePaths)
		{
			using FileStream fileStream = File.Open(filePath, FileMode.Open);
			fileStream.CopyTo(targetStream);
		}
		// The stream is closed here instead of at the end of the method so the file is released
		// before File.Move.
		targetStream.Dispose();

		foreach (string filePath in filePaths)
		{
			File.Delete(filePath);
		}
		// File.Move does not overwrite an existing target, so the target is removed first.
		// Deleting a file already removed in the loop above is harmless.
		File.Delete(targetFilePath);
		File.Move(tempFilePath, targetFilePath);
	}
}
