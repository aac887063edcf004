// Stand-in for the outside PdfConvert library (a wrapper around the wkhtmltopdf tool), which no
// package registry serves. It hands the page to the wkhtmltopdf program of this machine (Debian
// package wkhtmltopdf). Compiled into de.ixvivia.Charis.Tools, whose PdfDocument and PdfOutput it
// takes.
using System;
using System.Diagnostics;
using System.IO;

namespace de.ixvivia.Charis.Tools.HtmlToPdf
{
	public static class PdfConvert
	{
		private const int timeoutMilliseconds = 60000;

		public static void ConvertHtmlToPdf(PdfDocument document, PdfOutput output)
		{
			var outputFile = output.OutputFilePath ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");

			var startInfo = new ProcessStartInfo("wkhtmltopdf")
			{
				UseShellExecute = false,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
			};
			var arguments = startInfo.ArgumentList;
			arguments.Add("--quiet");
			arguments.Add("--page-size");
			arguments.Add(document.PaperType.ToString());
			addOption(arguments, "--orientation", document.Orientation);
			// Debian's build ignores footer options (unpatched Qt) with a warning and still converts.
			addOption(arguments, "--footer-font-name", document.FooterFontName);
			addOption(arguments, "--footer-font-size", document.FooterFontSize);
			addOption(arguments, "--footer-right", document.FooterRight);
			arguments.Add(document.Url);
			arguments.Add(outputFile);

			using var process = System.Diagnostics.Process.Start(startInfo);
			var errors = process.StandardError.ReadToEndAsync();
			process.StandardOutput.ReadToEndAsync();
			if (!process.WaitForExit(timeoutMilliseconds))
			{
				process.Kill(true);
				throw new PdfConvertException($"wkhtmltopdf took longer than {timeoutMilliseconds} ms to convert {document.Url}");
			}

			// An exit code of 1 may only report a missing image or style; the file decides.
			if (!File.Exists(outputFile) || new FileInfo(outputFile).Length == 0)
			{
				throw new PdfConvertException($"wkhtmltopdf could not convert {document.Url} (exit code {process.ExitCode}): {errors.Result}");
			}

			if (output.OutputFilePath != null) return;

			var bytes = File.ReadAllBytes(outputFile);
			File.Delete(outputFile);
			output.OutputStream?.Write(bytes, 0, bytes.Length);
			output.OutputCallback?.Invoke(document, bytes);
		}

		private static void addOption(System.Collections.ObjectModel.Collection<string> arguments, string name, string value)
		{
			if (string.IsNullOrEmpty(value)) return;

			arguments.Add(name);
			arguments.Add(value);
		}
	}
}
