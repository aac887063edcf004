/*
 * Maps each persisted type to its database table name through static string properties, each
 * returning a literal that equals the property name. The members and values match those of
 * Entities one for one, so a table carries the same name as its entity; changing a value here
 * without the same change there breaks that match. Plain object types come first, then the
 * administration objects.
 */
namespace de.ixvivia.Charis.Objects.Names;

public static class DatabaseTables
{    
    /// <summary>
    /// These are properties rather than constants: each read yields the same literal, but since
    /// they are not compile-time constants they cannot serve as switch case labels, attribute
    /// arguments or default parameter values.
    /// </summary>
    public static string Application => "Application";
    public static string ApplicationType => "ApplicationType";
    public static string Attribute => "Attribute";
    public static string AttributeType => "AttributeType";
    public static string Behavior => "Behavior";
    public static string CodeGeneratorSettings => "CodeGeneratorSettings";
    public static string ColumnConfiguration => "ColumnConfiguration";
    /// <summary>
    /// DataMigrationTask and MigrationTask are separate entries with separate table names, as are
    /// their two Execution counterparts.
    /// </summary>
    public static string DataMigrationTask => "DataMigrationTask";
    public static string DataMigrationTaskExecution => "DataMigrationTaskExecution";
    public static string DocumentTemplate => "DocumentTemplate";
    public static string Entity => "Entity";
    public static string File => "File";
    public static string FormView => "FormView";
    public static string FormViewWidget => "FormViewWidget";
    public static string FormViewWidgetReference => "FormViewWidgetReference";
    public static string HorizontalAlignment => "HorizontalAlignment";
    public static string Language => "Language";
    public static string LanguageConfiguration => "LanguageConfiguration";
    public static string LanguageReference => "LanguageReference";
    public static string MigrationTask => "MigrationTask";
    public static string MigrationTaskExecution => "MigrationTaskExecution";
    /// <summary>
    /// The ParameterFor entries get table names in the same way as the others; nothing in this
    /// class sets them apart from any other type in the list.
    /// </summary>
    public static string ParameterForEntityDiagram => "ParameterForEntityDiagram";
    public static string ParameterForFile => "ParameterForFile";
    public static string ParameterForFolder => "ParameterForFolder";
    public static string ParameterForMoveWidgets => "ParameterForMoveWidgets";
    public static string Privilege => "Privilege";
    public static string Service => "Service";
    public static string SortingDirection => "SortingDirection";
    public static string TableView => "TableView";
    public static string TableViewColumn => "TableViewColumn";
    public static string User => "User";
    public static string UserEntryPoint => "UserEntryPoint";
    public static string UserEntryPointPrivilege => "UserEntryPointPrivilege";
    public static string UserPrivilege => "UserPrivilege";
    public static string ViewBehavior => "ViewBehavior";
    public static string WidgetType => "WidgetType";
    /// <summary>
    /// Administration objects start here; each table is named exactly as the object, so
    /// AdministrationOfLanguages yields the string AdministrationOfLanguages, the same name as the
    /// class that holds its attribute names.
    /// </summary>
    public static string AdministrationOfApplicationTypes => "AdministrationOfApplicationTypes";
    public static string AdministrationOfApplications => "AdministrationOfApplications";
    public static string AdministrationOfAttributeTypes => "AdministrationOfAttributeTypes";
    public static string AdministrationOfColumnConfiguration => "AdministrationOfColumnConfiguration";
    public static string AdministrationOfDocumentTemplates => "AdministrationOfDocumentTemplates";
    public static string AdministrationOfEntities => "AdministrationOfEntities";
    public static string AdministrationOfFormViews => "AdministrationOfFormViews";
    public static string AdministrationOfHorizontalAlignments => "AdministrationOfHorizontalAlignments";
    public static string AdministrationOfLanguages => "AdministrationOfLanguages";
    public static string AdministrationOfMigrationTaskExecutions => "AdministrationOfMigrationTaskExecutions";
    public static string AdministrationOfMigrationTasks => "AdministrationOfMigrationTasks";
    public static string AdministrationOfPrivileges => "AdministrationOfPrivileges";
    public static string AdministrationOfServices => "AdministrationOfServices";
    public static string AdministrationOfSortingDirections => "AdministrationOfSortingDirections";
    public static string AdministrationOfTableViews => "AdministrationOfTableViews";
    public static string AdministrationOfUserEntryPoints => "AdministrationOfUserEntryPoints";
    public static string AdministrationOfUsers => "AdministrationOfUsers";
}
