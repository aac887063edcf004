/*
 * Collects table names as strings, with each property returning its own identifier through nameof:
 * Application yields "Application" and AdministrationOfUsers yields "AdministrationOfUsers". The
 * plain tables come first in alphabetical order, followed by the AdministrationOf* names, also in
 * alphabetical order. UserSpecific gathers some of these same properties into a read-only list, so
 * a table is user specific only if its property appears there. Because the list is built from the
 * properties rather than from literals, renaming a property updates both its value and its list
 * entry together.
 */
using System.Collections.Generic;

namespace de.ixvivia.Charis.Objects.Names
{

    /// <summary>
    /// Static and stateless: every member is a computed getter, so nothing needs to be initialized
    /// before use.
    /// </summary>
    public static class DatabaseTables
    {

        // DATABASE_TABLES_INSERTION_POINT
        public static string Application => nameof(Application);

        /// <summary>
        /// Each getter returns a compile-time constant, because nameof does no work at run time, so
        /// these can be called freely inside loops or queries.
        /// </summary>
        public static string ApplicationType => nameof(ApplicationType);

        public static string ApplicationTypeReference => nameof(ApplicationTypeReference);

        public static string ApplicationUserEntryPoint => nameof(ApplicationUserEntryPoint);

        /// <summary>
        /// nameof(Attribute) here binds to this property rather than to System.Attribute and yields
        /// "Attribute" in both cases; the same holds for File below.
        /// </summary>
        public static string Attribute => nameof(Attribute);

        public static string AttributeType => nameof(AttributeType);

        public static string Behavior => nameof(Behavior);

        public static string CodeGeneratorSettings => nameof(CodeGeneratorSettings);

        public static string ColumnConfiguration => nameof(ColumnConfiguration);

        public static string DataMigrationTask => nameof(DataMigrationTask);

        public static string DataMigrationTaskExecution => nameof(DataMigrationTaskExecution);

        public static string DocumentTemplate => nameof(DocumentTemplate);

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
        /// These names repeat the class names found in Names.Attributes and Names.FormViews, but
        /// the values are only strings: DatabaseTables.AdministrationOfEntities returns
        /// "AdministrationOfEntities" and holds no reference to those classes.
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

        public static string AdministrationOfUsers => nameof(AdministrationOfUsers);

        /// <summary>
        /// Expression-bodied, so every read builds a new List&lt;string&gt;: callers never share an
        /// instance, and a loop that reads UserSpecific on each pass allocates each time, so cache
        /// the result where that matters. Every AdministrationOf* name appears, plus
        /// ApplicationTypeReference, CodeGeneratorSettings, ColumnConfiguration, User and
        /// UserPrivilege; a table such as Application is not listed. Contains uses ordinal string
        /// comparison, so "user" does not match User.
        /// </summary>
        public static IReadOnlyList<string> UserSpecific => new List<string>()
        {
            // DATABASE_IS_USER_SPECIFIC_INSERTION_POINT
            ApplicationTypeReference,
            CodeGeneratorSettings,
            ColumnConfiguration,
            User,
            UserPrivilege,
            AdministrationOfApplicationTypes,
            AdministrationOfApplications,
            AdministrationOfAttributeTypes,
            AdministrationOfColumnConfiguration,
            AdministrationOfDocumentTemplates,
            AdministrationOfEntities,
            AdministrationOfFormViews,
            AdministrationOfHorizontalAlignments,
            AdministrationOfLanguages,
            AdministrationOfMigrationTaskExecutions,
            AdministrationOfMigrationTasks,
            AdministrationOfPrivileges,
            AdministrationOfServices,
            AdministrationOfSortingDirections,
            AdministrationOfTableViews,
            AdministrationOfUserEntryPoints,
            AdministrationOfUsers,
        };

    }

}
