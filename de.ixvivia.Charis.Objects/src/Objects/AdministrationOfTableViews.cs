/*
 * Lists table views filtered by search string and entity, and reports their count; the message is
 * null while no list exists.
 */
using System.Collections.Generic;  
using de.ixvivia.Charis.Tools;  

namespace de.ixvivia.Charis.Objects.Objects
    {
    public  class AdministrationOfTableViews : AdministrationOfTableViewsBase, IAdministrationOfTableViews
    {
        public override string GetUserMessage()
        {
            return TableViews?.Count.ToDisplayStringEn();
        }

        public override IList<TableView> GetTableViews()
        {
            return TableView.GetObjects(SearchString, Entity);
        }
    }
}
