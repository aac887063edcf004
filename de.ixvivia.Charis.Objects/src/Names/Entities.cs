/*
 * Lists entity names as strings, with each property returning its own identifier through nameof,
 * so Entity yields "Entity". The members and their order match DatabaseTables one for one, so the
 * entity string and the table string are equal for every name; for example, Entities.FormView and
 * DatabaseTables.FormView both give "FormView". Adding an entity here without a matching
 * DatabaseTables member breaks that pairing. Unlike DatabaseTables, this class has no list of
 * user-specific names.
 */
namespace de.ixvivia.Charis.Objects.Names
{
    
    /// <summary>
    /// The name Entities also occurs as a property of Names.Attributes.AdministrationOfEntities;
    /// the two are unrelated, and that property simply returns "Entities".
    /// </summary>
    public static class Entities
    {
    
        // ENTITIES_INSERTION_POINT

        public static string Application => nameof(Application);

        /// <summary>
        /// The compiler resolves these values, so a rename through refactoring tools changes the
        /// returned text, and any string spelled the old way stops matching.
        /// </summary>
        public static string ApplicationType => nameof(ApplicationType);

        public static string ApplicationTypeReference => nameof(ApplicationTypeReference);

        public static string ApplicationUserEntryPoint => nameof(ApplicationUserEntryPoint);

        /// <summary>
        /// Inside this class, nameof(Attribute) finds this property before System.Attribute; the
        /// result is "Attribute" in both cases.
        /// </summary>
        public static string Attribute => nameof(Attribute);

        public static string AttributeType => nameof(AttributeType);

        public static string Behavior => nameof(Behavior);

        public static string CodeGeneratorSettings => nameof(CodeGeneratorSettings);

        public static string ColumnConfiguration => nameof(ColumnConfiguration);

        public static string DataMigrationTask => nameof(DataMigrationTask);

        public static string DataMigrationTaskExecution => nameof(DataMigrationTaskExecution);

        public static string DocumentTemplate => nameof(DocumentTemplate);

        /// <summary>
        /// The property Entity sits in a class named Entities. C# only forbids a member named
        /// exactly like its class, so no underscore is needed here, unlike in the Names.FormViews
        /// classes.
        /// </summary>
        public static string Entity => nameof(Entity);

        public static string File => nameof(File);

        public static string FormView => nameof(FormView);

        public static string FormViewWidget => nameof(FormViewWidget);

        public static string FormViewWidgetReference => nameof(FormViewWidgetReference);

        public static string HorizontalAlignment => nameof(HorizontalAlignment);

        public static string Language => nameof(Language);

        public static string LanguageConfiguration => nameof(LanguageConfiguration);

        public static string LanguageReference => nameof(LanguageReference);

        public static string MigrationTask => nameof(MigrationTask);

        public static string MigrationTaskExecution => nameof(MigrationTaskExecution);

        public static string ParameterForEntityDiagram => nameof(ParameterForEntityDiagram);

        public static string ParameterForFile => nameof(ParameterForFile);

        public static string ParameterForFolder => nameof(ParameterForFolder);

        public static string ParameterForMoveWidgets => nameof(ParameterForMoveWidgets);

        public static string Privilege => nameof(Privilege);

        public static string Service => nameof(Service);

        public static string SortingDirection => nameof(SortingDirection);

        public static string TableView => nameof(TableView);

        public static string TableViewColumn => nameof(TableViewColumn);

        public static string User => nameof(User);

        public static string UserEntryPoint => nameof(UserEntryPoint);

        public static string UserEntryPointPrivilege => nameof(UserEntryPointPrivilege);

        public static string UserPrivilege => nameof(UserPrivilege);

        public static string ViewBehavior => nameof(ViewBehavior);

        public static string WidgetType => nameof(WidgetType);

        /// <summary>
        /// From here on come the AdministrationOf* names, alphabetical among themselves as in
        /// DatabaseTables. Their strings coincide with the class names in Names.Attributes and
        /// Names.FormViews but refer to no type.
        /// </summary>
        public static string AdministrationOfApplicationTypes => nameof(AdministrationOfApplicationTypes);

        public static string AdministrationOfApplications => nameof(AdministrationOfApplications);

        public static string AdministrationOfAttributeTypes => nameof(AdministrationOfAttributeTypes);

        public static string AdministrationOfColumnConfiguration => nameof(AdministrationOfColumnConfiguration);

        public static string AdministrationOfDocumentTemplates => nameof(AdministrationOfDocumentTemplates);

        public static string AdministrationOfEntities => nameof(AdministrationOfEntities);

        public static string AdministrationOfFormViews => nameof(AdministrationOfFormViews);

        public static string AdministrationOfHorizontalAlignments => nameof(AdministrationOfHorizontalAlignments);

        public static string AdministrationOfLanguages => nameof(AdministrationOfLanguages);

        public static string AdministrationOfMigrationTaskExecutions => nameof(AdministrationOfMigrationTaskExecutions);

        public static string AdministrationOfMigrationTasks => nameof(AdministrationOfMigrationTasks);

        public static string AdministrationOfPrivileges => nameof(AdministrationOfPrivileges);

        public static string AdministrationOfServices => nameof(AdministrationOfServices);

        public static string AdministrationOfSortingDirections => nameof(AdministrationOfSortingDirections);

        public static string AdministrationOfTableViews => nameof(AdministrationOfTableViews);

        public static string AdministrationOfUserEntryPoints => nameof(AdministrationOfUserEntryPoints);

        /// <summary>
        /// The last of the alphabetical AdministrationOf* group; the same member closes the
        /// matching group in DatabaseTables, which keeps the two classes aligned name for name.
        /// </summary>
        public static string AdministrationOfUsers => nameof(AdministrationOfUsers);

    }
    
}
