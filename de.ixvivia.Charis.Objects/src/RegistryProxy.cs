/*
 * Reads and writes registry values beneath root paths supplied by Product: one Charis root and two
 * solution roots, complete and stageless. Solution reads try the complete root first, then the
 * stageless root, then the caller's default. Solution writes only ever target the complete root.
 */
using de.ixvivia.Charis.Conf;
using Microsoft.Win32;
using System;

namespace de.ixvivia.Charis.Objects;

public static class RegistryProxy
{
	public static object GetCharisValue(string valueName, object defaultValue) =>
		getValue(getCharisPath(), valueName, defaultValue);

	public static void SetCharisValue(string valueName, object value) =>
		setValue(getCharisPath(), valueName, value);

	/// <summary>
	/// Inner lookups pass null as their default, so a miss yields null and the ?? chain falls
	/// through to the stageless root and then to defaultValue.
	/// </summary>
	public static object GetSolutionValue(string additionalPath, string valueName, object defaultValue) =>
		getValue(getCompleteSolutionPath(additionalPath), valueName, null)
			?? getValue(getStagelessSolutionPath(additionalPath), valueName, null)
			?? defaultValue;

	public static void SetSolutionValue(string additionalPath, string valueName, object value) =>
		setValue(getCompleteSolutionPath(additionalPath), valueName, value);

	public static object GetSolutionValue(string valueName, object defaultValue) =>
		getValue(getCompleteSolutionPath(null), valueName, null)
			?? getValue(getStagelessSolutionPath(null), valueName, null)
			?? defaultValue;

	public static void SetSolutionValue(string valueName, object value) =>
		setValue(getCompleteSolutionPath(null), valueName, value);

	/// <summary>
	/// A null or empty additionalPath yields the bare root; otherwise it is appended after a
	/// backslash.
	/// </summary>
	private static string getCompleteSolutionPath(string additionalPath = null) =>
		string.IsNullOrEmpty(additionalPath)
			? Product.RegistryCompleteSolutionRoot
			: Product.RegistryCompleteSolutionRoot + @"\" + additionalPath;

	private static string getStagelessSolutionPath(string additionalPath = null) =>
		string.IsNullOrEmpty(additionalPath)
			? Product.RegistryStagelessSolutionRoot
			: Product.RegistryStagelessSolutionRoot + @"\" + additionalPath;

	private static string getCharisPath() =>
		Product.RegistryCharisRoot;

	private static object getValue(string path, string valueName, object defaultValue) =>
		Registry.GetValue(path, valueName, defaultValue);

	private static void setValue(string path, string valueName, object value)
	{
		// A null value or a zero-length string means delete. Non-strings fall back to 99 so they
		// always count as non-empty and are written.
		if (value == null || ((value as string)?.Length ?? 99) == 0)
		{
			using RegistryKey currentKey = Registry.CurrentUser?.OpenSubKey(path.Replace(@"HKEY_CURRENT_USER\", ""), writable: true);
			// Passing false avoids an exception when the value is already absent.
			currentKey?.DeleteValue(valueName, false);
		}
		else
		{
			// Registry.SetValue creates the key if it does not exist.
			Registry.SetValue(path, valueName, value);
		}
	}
}
