/*
 * Exposes seven string keys, each equal to its own property name, so SortingDirections returns
 * "SortingDirections"; because they are getters and not constants, none can be a switch case
 * label.
 */
using System;

namespace de.ixvivia.Charis.Objects.Names.Attributes;

public static class AdministrationOfSortingDirections
{
    public static String Id { get { return "Id"; } }
    public static String Loid { get { return "Loid"; } }
    public static String CreatedOn { get { return "CreatedOn"; } }
    public static String UpdatedOn { get { return "UpdatedOn"; } }
    public static String SortKey { get { return "SortKey"; } }
    public static String Owner { get { return "Owner"; } }
    public static String SortingDirections { get { return "SortingDirections"; } }
}
