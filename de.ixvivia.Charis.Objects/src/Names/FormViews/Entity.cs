/*
 * Titles for the entity form. Each section title starts with "entity => ", so EntityEntityViews
 * reads "entity => entity views" and repeats the word just as the text does.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class Entity
    {
        public static string Entity_ => "entity";

        public static string EntityEntityDetails => "entity => entity details";

        public static string EntityEntityAdditionalDetails => "entity => entity additional details";

        public static string EntityEntityAttributes => "entity => entity attributes";

        public static string EntityEntityBehaviors => "entity => entity behaviors";

        public static string EntityEntityViews => "entity => entity views";
    }
}
