/*
 * Holds the lower-case label of the service form view here.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class Service
{
    public static string Service_ => "service";
}
