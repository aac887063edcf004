/*
 * Adds logic to document templates. It emits one line of C# declaring a static property that holds
 * the template name. It touches the entity administration after saves and deletes. When the entity
 * changes, it renames the template after the entity and regenerates the HTML template file.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects;

public class DocumentTemplate : DocumentTemplateBase, IDocumentTemplate
{
    #region public methods

    public string SourceCodeForDocumentTemplateNames()
    {
        var start = DateTime.Now;
        try
        {
            var name = Name;
            var templateName = Name?.TechnicalName();
            if (string.IsNullOrEmpty(name))
                return null;
            if (string.IsNullOrEmpty(templateName))
                return null;
            // An underscore is appended when the names clash; for example, if both technical names
            // are Foo, the property becomes Foo_.
            var prop = Equals(templateName, Entity?.TechnicalName) ? templateName + "_" : templateName;
            return $"         public static string {prop} => {name.ToCodeStringEnclosedInQuotes()};";
        }
        finally
        {
            // The duration is logged even when the method returns early with null.
            Log.LogDuration(MethodBase.GetCurrentMethod(), start);
        }
    }

    public override void ExecuteSubsequentTasks()
    {
        base.ExecuteSubsequentTasks();
        AdministrationOfEntities.TouchOwn(DbSettings);
    }

    public override void ExecuteTasksAfterDeleting()
    {
        base.ExecuteTasksAfterDeleting();
        AdministrationOfEntities.TouchOwn(DbSettings);
    }

    public void EntityChanged(Abstract.Object previousValue, Abstract.Object newValue)
    {
        Name = Entity?.Name;
        v_HtmlTemplate.ValueAsFilePath = Entity?.GenerateHtmlTemplateFile();
    }

    #endregion
}
