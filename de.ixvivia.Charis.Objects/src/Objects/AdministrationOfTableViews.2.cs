/*
 * Loads the table views filtered by search string and entity, and reports their count as the user
 * message.
 */
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects;

public class AdministrationOfTableViews : AdministrationOfTableViewsBase, IAdministrationOfTableViews
{
    public override string GetUserMessage()
    {
        // Here ?. short-circuits the whole chain, so the extension is never called and a null
        // TableViews yields a null message.
        return TableViews?.Count.ToDisplayStringEn();
    }

    public override IList<TableView> GetTableViews()
    {
        return TableView.GetObjects(SearchString, Entity);
    }
}
