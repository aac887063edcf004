/*
 * Declares a name change callback, nullable enabled flags for icon file, image file and user entry
 * points, and the allowed user entry points.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
    using System.Collections.Generic;
    using Values;

    internal interface IApplication
    {
        void NameChanged(string previousValue, string newValue);

        bool? GetWindowsIconFileEnabled();

        bool? GetPngImageFileEnabled();

        bool? GetUserEntryPointsEnabled();

        IList<UserEntryPoint> GetAllowedUserEntryPoints();
    }
}
