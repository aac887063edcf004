using System.Reflection;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Tools;
using Attributes = de.ixvivia.Charis.Objects.Names.Attributes.DocumentTemplate;

namespace de.ixvivia.Charis.Objects.Objects;

public class DocumentTemplate : DocumentTemplateBase, IDocumentTemplate
{
  /// <summary>
  /// Returns one generated line, a static property mapping the technical name to Name. It returns
  /// null if either name is empty.
  /// </summary>
  public string? SourceCodeForDocumentTemplateNames()
  {
    // The duration is logged in the finally block, so early returns are timed too.
    var startTime = DateTime.Now;
    try
    {
      var firstUpperCaseName = Name;
      var technicalName = Name?.TechnicalName();
      if (string.IsNullOrEmpty(firstUpperCaseName))
        return null;
      if (string.IsNullOrEmpty(technicalName))
        return null;

      // Just a security in case of an entity named "DocumentTemplate"
      var sourceCodeName = technicalName.Equals(this.Entity?.TechnicalName)
        ? technicalName + "_"
        : technicalName;

      // The leading spaces set the indentation of the line in the generated file.
      return $$"""         public static string {{sourceCodeName}} => {{firstUpperCaseName.ToCodeStringEnclosedInQuotes()}};""";
    }
    finally
    {
      Log.LogDuration(MethodBase.GetCurrentMethod(), startTime);
    }
  }

  #region On Database Changed

  public override void ExecuteSubsequentTasks()
  {
    base.ExecuteSubsequentTasks();

    // Called after both writing and deleting, so a removed template also touches the entity
    // administration.
    AdministrationOfEntities.TouchOwn(DbSettings);
  }

  public override void ExecuteTasksAfterDeleting()
  {
    base.ExecuteTasksAfterDeleting();

    AdministrationOfEntities.TouchOwn(DbSettings);
  }
  #endregion

  /// <summary>
  /// Both arguments are ignored. Name and the HTML template path are always copied from the current
  /// Entity, and become null if it has none.
  /// </summary>
  public void EntityChanged(Abstract.Object previousValue, Abstract.Object newValue)
  {
    // Transfer the name of the entity
    Name = Entity?.Name;

    // The generated file of the HtmlTemplate won't be updated if you have IncludeHtmlTemplateFile unchecked.
    // So we update it here explicitly.
    v_HtmlTemplate.ValueAsFilePath = Entity?.GenerateHtmlTemplateFile();
  }
}
