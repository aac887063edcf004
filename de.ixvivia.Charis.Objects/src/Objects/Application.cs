/*
 * Supplies derived values for an application record: accent colors with a default, project names
 * and folders built from solution settings and technical names, display and assembly names, and
 * which icon files apply to its type. Project name methods throw when the type or a technical name
 * is missing, and folder methods also throw without a solution folder. Current loads the running
 * application from the model database by its stored loid. Renaming updates the technical name
 * through an extension method.
 */
using System;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.Objects;
using System.IO;
using System.Collections.Generic;
using Serilog;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Interfaces;
using System.Drawing;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.Objects
{
	public class Application : ApplicationBase, IApplication
	{
		public string GetGeneratorMessagePrefix()
		{
			// Prefix for generator messages; a missing type shows as an empty name.
			return $"generating application: {Name} ({Type?.Name})";
		}

		public string GetAccentColor1Css()
		{
			if (!string.IsNullOrWhiteSpace(AccentColor1Css))
			{
				return AccentColor1Css;
			}

			// Blank or whitespace color settings fall back to this default.
			return "#009fe0";
		}

		public string GetAccentColor2Css()
		{
			if (!string.IsNullOrWhiteSpace(AccentColor2Css))
			{
				return AccentColor2Css;
			}

			return "#009fe0";
		}

		/// <summary>
		/// Converts the HTML color to a comma separated RGB string; for example "#009fe0" gives "0,
		/// 159, 224".
		/// </summary>
		public string AccentColor1Rgb => colorToRgbString(ColorTranslator.FromHtml(GetAccentColor1Css()));

		public string AccentColor2Rgb => colorToRgbString(ColorTranslator.FromHtml(GetAccentColor2Css()));

        public string GetProjectFolderPathAllLowerCase()
        {
            // Throws instead of combining with an empty solution folder.
            if (string.IsNullOrEmpty(SourceCodeSettings.SolutionFolder))
            {
                throw new Exception($"solution folder is not specified");
            }

            return Path.Combine(SourceCodeSettings.SolutionFolder, GetProjectnameAllLowerCase());
        }

        public string GetProjectFolderPath()
        {
            if (string.IsNullOrEmpty(SourceCodeSettings.SolutionFolder))
            {
                throw new Exception($"solution folder is not specified");
            }

            return Path.Combine(SourceCodeSettings.SolutionFolder, GetProjectname());
        }

        public string GetProjectnameAllLowerCase()
        {
            if (Type == null)
            {
                throw new Exception("application has no type");
            }

            var applicationTypeTechnicalName = Type.TechnicalName;

            if (string.IsNullOrWhiteSpace(applicationTypeTechnicalName))
            {
                throw new Exception("application type has no technical name");
            }

            if (string.IsNullOrWhiteSpace(TechnicalName))
            {
                throw new Exception("application has no technical name");
            }

            // Gives "type_app" with both parts in the all lower case technical form.
            return
                $"{applicationTypeTechnicalName.ToAllLowerCaseTechnicalName()}_{TechnicalName.ToAllLowerCaseTechnicalName()}";
        }

        public string GetProjectname()
        {
            if (Type == null)
            {
                throw new Exception("application has no type");
            }

            var applicationTypeTechnicalName = Type.TechnicalName;

            if (string.IsNullOrWhiteSpace(applicationTypeTechnicalName))
            {
                throw new Exception("application type has no technical name");
            }

            if (string.IsNullOrWhiteSpace(TechnicalName))
            {
                throw new Exception("application has no technical name");
            }

            // Gives "Solution.Type.Application", unlike the lower case variant's underscore form.
            return $"{SourceCodeSettings.SolutionName}.{applicationTypeTechnicalName}.{TechnicalName}";
        }

        public void NameChanged(string previousValue, string newValue)
        {
            updateTechnicalName(previousValue, newValue);
        }

        public override bool? GetWindowsIconFileEnabled()
        {
            // Only the WindowsForms type uses a Windows icon file.
            return Equals(ApplicationTypeBase.WindowsForms, Type);
        }

        public override bool? GetPngImageFileEnabled()
        {
            // A PNG image applies to both WindowsForms and BlazorWebApp types.
            return Equals(ApplicationTypeBase.WindowsForms, Type) || Equals(ApplicationTypeBase.BlazorWebApp, Type);
        }

        /// <summary>
        /// Null when no application loid is set in the runtime settings.
        /// </summary>
        public static Application Current => RuntimeSettings.ApplicationLoid.HasValue
            ? Object.ObjectByLoid<Application>(RuntimeSettings.ApplicationLoid, DatabaseSettings.ModelDatabase)
            : null;

        /// <summary>
        /// Case-sensitive match on the technical name.
        /// </summary>
        public bool IsMain => Equals("Main", TechnicalName);

        public string GetDisplayName()
        {
            var solutionName = Product.Name;
            if (IsMain)
            {
                return solutionName;
            }

            // A blank name keeps the plain product name instead of an empty last segment.
            return string.IsNullOrWhiteSpace(Name)
                ? solutionName
                : inNamespaceOf(solutionName, Name);
        }

        public string GetAssemblyName(string solutionName)
        {
            if (IsMain)
            {
                return solutionName;
            }

            return string.IsNullOrWhiteSpace(TechnicalName)
                ? solutionName
                : inNamespaceOf(solutionName, TechnicalName);
        }

        /// <summary>
        /// Replaces the last dot segment of solutionName with name; for example "A.B.C" and "Tool"
        /// give "A.B.Tool". With no dot, or a null solution name, name is returned alone.
        /// </summary>
        private static string inNamespaceOf(string solutionName, string name)
        {
            var index = solutionName?.LastIndexOf('.') ?? -1;
            if (index >= 0)
            {
                return $"{solutionName.Substring(0, index)}.{name}";
            }

            return name;
        }

        public override IList<UserEntryPoint> GetAllowedUserEntryPoints()
        {
            // Selects entry points whose ModelData column is false, in this application's database
            // settings.
            return Object.ObjectsByValue<UserEntryPoint>(Database.ToSqlEqualCondition("ModelData", false), DbSettings);
        }

        private static string colorToRgbString(Color color)
        {
            return $"{color.R}, {color.G}, {color.B}";
        }

        private void updateTechnicalName(string previousValue, string newValue)
        {
            // Derives the new technical name from the old and new display names.
            TechnicalName = TechnicalName.TechnicalName(previousValue, newValue);
        }
    }
}
