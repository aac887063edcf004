-- Model database of de.ixvivia.Charis: the entities, attributes and attribute types the bootstrap
-- reads to build a user database (Bootstrapper.GetEntities/GetAttributes), and the model data it
-- copies there. ModelDatabase.targets turns this script into the SQLite file a service embeds as
-- Properties.Resources.modelDatabaseFile; a product's own script runs after this one.
-- Column types are those Database.readValue reads (bit, int, uniqueidentifier, datetime, nvarchar,
-- text). Guids are lowercase text, instants 'yyyy-MM-dd HH:mm:ss.fff', as the objects write them.

create table [AttributeType] ([Id] integer primary key, [Loid] uniqueidentifier not null, [CreatedOn] datetime not null default '2025-01-01 00:00:00.000', [UpdatedOn] datetime not null default '2025-01-01 00:00:00.000', [SortKey] int,
  [Name] nvarchar(4000), [TechnicalName] nvarchar(4000), [CodeType] nvarchar(4000), [DatabaseType] nvarchar(4000), [LegacyLoid] uniqueidentifier, [Comment] nvarchar(4000),
  [DefaultFormatString] nvarchar(4000), [DefaultColumnWidth] int, [DefaultLazyLoading] bit);

create table [Entity] ([Id] integer primary key, [Loid] uniqueidentifier not null, [CreatedOn] datetime not null default '2025-01-01 00:00:00.000', [UpdatedOn] datetime not null default '2025-01-01 00:00:00.000', [SortKey] int,
  [Name] nvarchar(4000), [NameForPlural] nvarchar(4000), [TechnicalName] nvarchar(4000), [DatabaseTableName] nvarchar(4000), [Comment] nvarchar(4000),
  [ModelData] bit, [CopyModelData] bit, [ReferencedByLOID] bit, [Hidden] bit, [IdentifyingAttribute] int, [AttributeSearchString] nvarchar(4000), [BehaviorSearchString] nvarchar(4000),
  [IncludeBehaviorsWithImplementation] bit, [ForeColor] nvarchar(4000), [BackColor] nvarchar(4000), [SuperClass] nvarchar(4000), [LegacyLoid] uniqueidentifier, [HtmlTemplate] int);

create table [Attribute] ([Id] integer primary key, [Loid] uniqueidentifier not null, [CreatedOn] datetime not null default '2025-01-01 00:00:00.000', [UpdatedOn] datetime not null default '2025-01-01 00:00:00.000', [SortKey] int,
  [Entity] int, [Name] nvarchar(4000), [TechnicalName] nvarchar(4000), [AttributeType] int, [FormatString] nvarchar(4000), [Comment] nvarchar(4000),
  [MinimumCardinality] int, [MaximumCardinality] int, [IsReference] bit, [ReferencedEntity] int, [InverseAttribute] int, [InverseAttributeTarget] int,
  [AllowedValuesAttribute] int, [SuggestedValuesAttribute] int, [RunCodeWhenChanged] bit, [RunCodeForValue] bit, [EmbedInExport] bit, [ExcludeFromExport] bit, [Hidden] bit,
  [VisibilityCondition] int, [EnablingCondition] int, [EditableCondition] int, [ErrorMessage] int, [WarnMessage] int, [InfoMessage] int, [ForeColor] nvarchar(4000), [BackColor] nvarchar(4000),
  [Transient] bit, [Inherited] bit, [EmbedInExportEnabled] bit, [ExcludeFromExportEnabled] bit, [UseLazyLoading] bit, [CanHaveSuggestedValues] bit, [Implementation] nvarchar(4000),
  [ObsoleteWarning] bit, [ObsoleteError] bit, [IsObsolete] bit, [ObsoleteMessage] nvarchar(4000), [MultiValued] bit, [LanguageSpecific] bit, [Group] nvarchar(4000), [EnforceUniqueValues] bit);

-- TechnicalName decides the column type (BootstrapAttribute.getDatabaseType).
insert into [AttributeType] ([Id], [SortKey], [Loid], [Name], [TechnicalName], [CodeType]) values
  (1, 1, '33590802-0ee4-4648-8846-2f09eba1d4f6', 'String', 'String', 'string'),
  (2, 2, '9788660b-4842-4ae9-a07f-812cc805ab56', 'Memo', 'Memo', 'string'),
  (3, 3, 'cb03d18f-2818-4583-8278-4bf4a1727f02', 'Boolean', 'Boolean', 'bool?'),
  (4, 4, '5d0c4864-3dcf-40ce-909f-74da678d55e8', 'Integral number', 'Integer', 'int?'),
  (5, 5, 'cdccb54c-a556-40af-a709-4e91fb6c0ad0', 'Real number', 'Real', 'decimal?'),
  (6, 6, '7cb58241-cf88-4f22-9194-4c5144461fcb', 'Instant', 'Instant', 'DateTime?'),
  (7, 7, 'bb790045-e35a-4718-9504-93338058c754', 'Date', 'Date', 'DateTime?'),
  (8, 8, 'ece2b8a1-337b-4937-b310-7a2780dbdead', 'Time', 'Time', 'TimeSpan?'),
  (9, 9, '621b05ae-1e14-4992-86f8-388b9f23ba3d', 'GUID', 'Guid', 'Guid?'),
  (10, 10, 'f85fd349-dc52-42f7-b5cf-7ce6bdadf807', 'Reference by ID', 'ReferenceById', null),
  (11, 11, '5681e2c9-c9f8-45ea-bd6a-ef59d77a823a', 'Reference by LOID', 'ReferenceByLoid', null),
  (12, 12, '1f83bfc5-5e51-4c2e-8829-3a5da20ad51f', 'File', 'File', null),
  (13, 13, 'cb6517bf-1632-45a2-9352-00fc4bb90a9a', 'Email address', 'EmailAddress', 'string'),
  (14, 14, '05e7201b-bfb9-4a3c-8f41-f9516818228b', 'Phone number', 'PhoneNumber', 'string'),
  (15, 15, '6224216c-0655-42f4-a7f0-35af74b57ae1', 'Keyboard shortcut', 'KeyboardShortcut', 'string');

-- Model data (ModelData) lives in the model database; CopyModelData copies it into the user
-- database, row by row by Loid where ReferencedByLOID, else the whole table with its Ids.
insert into [Entity] ([Id], [SortKey], [Loid], [Name], [NameForPlural], [TechnicalName], [DatabaseTableName], [ModelData], [CopyModelData], [ReferencedByLOID]) values
  (1, 1, '71343fb1-ac11-5bc3-a353-0b28e61906f2', 'Sprache (Core)', 'Sprachen (Core)', 'Language', 'Language', 1, 1, 0),
  (2, 2, '4855bc16-5b19-5c48-8cf3-75e37f42e3d6', 'Konfiguration Sprachen (Core)', 'Konfigurationen Sprachen (Core)', 'LanguageConfiguration', 'LanguageConfiguration', 0, 0, 0),
  (3, 3, '84f7a94a-e7bb-5ffd-a230-28c1ae83de74', 'Sprachenverweis (Core)', 'Sprachenverweise (Core)', 'LanguageReference', 'LanguageReference', 0, 0, 0),
  (4, 4, '4bda2fba-e568-49b0-8763-e9ad0bf03fde', 'Benutzer (Core)', 'Benutzer (Core)', 'User', 'User', 0, 0, 0),
  (5, 5, '09bf1b04-8d9a-5477-884f-1e37c65e56b8', 'Berechtigung (Core)', 'Berechtigungen (Core)', 'Privilege', 'Privilege', 1, 1, 1),
  (6, 6, '85353df7-b3c9-589b-aff0-df1091a1af8d', 'BenutzerBerechtigung (Core)', 'BenutzerBerechtigungen (Core)', 'UserPrivilege', 'UserPrivilege', 0, 0, 0),
  (7, 7, '9cdb86c0-f5f4-410d-831e-6dce24cda6a9', 'Datenmigrationsaufgabe', 'Datenmigrationsaufgaben', 'DataMigrationTask', 'DataMigrationTask', 1, 1, 1),
  (8, 8, '42829a49-9e49-4a0c-8b31-300123d46c78', 'Ausführung Datenmigrationsaufgabe', 'Ausführungen Datenmigrationsaufgaben', 'DataMigrationTaskExecution', 'DataMigrationTaskExecution', 0, 0, 0),
  (9, 9, 'c4536093-82dc-44d9-ba9a-046387bd9c88', 'Migrationsaufgabe', 'Migrationsaufgaben', 'MigrationTask', 'MigrationTask', 1, 0, 0),
  (10, 10, '7e31ea19-05e7-48dd-8a32-1ca0a9d5d9eb', 'Verwaltung von Entitäten', 'Verwaltungen von Entitäten', 'AdministrationOfEntities', 'AdministrationOfEntities', 0, 0, 0);

-- MaximumCardinality 1 gets a column; a composition (InverseAttribute without
-- InverseAttributeTarget), a transient or a computed (RunCodeForValue) attribute gets none.
insert into [Attribute] ([Id], [SortKey], [Loid], [Entity], [Name], [TechnicalName], [AttributeType], [MinimumCardinality], [MaximumCardinality], [IsReference], [ReferencedEntity], [InverseAttribute], [Transient], [RunCodeForValue]) values
  (1, 1, '8d3ea641-27ea-5ade-93dc-e6ccb8a1613c', 1, 'Name', 'Name', 1, 0, 1, 0, null, null, null, null),
  (2, 2, 'b258177c-3668-5c4d-a0ee-89adaa125862', 1, 'ISO-Code', 'IsoCode', 1, 0, 1, 0, null, null, null, null),
  (3, 3, 'fc764188-7255-5eda-b757-fe82107ab577', 1, 'ISO-Code-Suffix', 'IsoCodeSuffix', 1, 0, 1, 0, null, null, null, 1),
  (4, 4, '0c326080-86d9-5434-96b7-1ec9c91e1c64', 2, 'Basissprache', 'BaseLanguage', 10, 0, 1, 1, 1, null, null, null),
  (5, 5, '9c43c319-c864-5558-bc19-175885d6d4aa', 2, 'Sprachen', 'Languages', 10, 0, null, 1, 3, 6, null, null),
  (6, 6, '84b7bd44-92f0-52b7-9687-2292856f55e0', 3, 'Konfiguration', 'LanguageConfiguration', 10, 0, 1, 1, 2, null, null, null),
  (7, 7, 'a93e2aca-d75e-5657-abc4-4b23163b371b', 3, 'Sprache', 'Language', 10, 0, 1, 1, 1, null, null, null),
  (8, 8, 'fd85a0d2-cc87-5dc8-90a2-012c599b14c5', 4, 'Vorname', 'FirstName', 1, 0, 1, 0, null, null, null, null),
  (9, 9, 'c5976ae9-c38d-50fd-9be8-49697358b58b', 4, 'Nachname', 'LastName', 1, 0, 1, 0, null, null, null, null),
  (10, 10, '34a03642-95c0-51ad-babe-eb67512a9afb', 4, 'Vollständiger Name', 'Fullname', 1, 0, 1, 0, null, null, null, null),
  (11, 11, '0f698552-d59d-567c-b014-ccae88d24e9f', 4, 'Benutzername', 'UserName', 1, 0, 1, 0, null, null, null, null),
  (12, 12, 'fd4a628f-7fe5-51ff-82e1-45d7c73e2fb6', 4, 'Kommentar', 'Comment', 1, 0, 1, 0, null, null, null, null),
  (13, 13, '2dbbb6a8-749d-5e2b-8943-62b43866d18f', 4, 'Passwort', 'Password', 1, 0, 1, 0, null, null, 1, null),
  (14, 14, '2da3b0ba-77fb-53b2-8cfd-179907971c1d', 4, 'Passwort-Hash', 'PasswordHash', 1, 0, 1, 0, null, null, null, null),
  (15, 15, 'ef813eca-6f1a-5d11-9c5f-8f37504c6e28', 4, 'Passwort-Salt', 'PasswordSalt', 1, 0, 1, 0, null, null, null, null),
  (16, 16, '0dd8a25e-e5e7-5dee-b7bb-befeb28d8469', 4, 'Versteckt', 'Hidden', 3, 0, 1, 0, null, null, null, null),
  (17, 17, 'ecd4c7af-8b7a-5a76-9467-66419266317a', 4, 'Sprache', 'Language', 10, 0, 1, 1, 1, null, null, null),
  (18, 18, '5082388e-70f6-503b-9bc6-69365cd371ba', 4, 'Berechtigungen', 'Privileges', 10, 0, null, 1, 6, 20, null, null),
  (19, 19, '41a10d91-8835-5eb2-91b6-d4ea166bab42', 5, 'Name', 'Name', 1, 0, 1, 0, null, null, null, null),
  (20, 20, '4f85a138-c277-5467-9902-900d3d57c169', 6, 'Benutzer', 'User', 10, 0, 1, 1, 4, null, null, null),
  (21, 21, 'c57ec068-9ddc-584b-8252-31745c1b0cd0', 6, 'Berechtigung', 'Privilege', 10, 0, 1, 1, 5, null, null, null),
  (22, 22, '10513d57-9ce7-569b-a9f7-472ac1b226f2', 6, 'Berechtigung (LOID)', 'PrivilegeRef', 11, 0, 1, 1, 5, null, null, null),
  (23, 23, '40f72150-b880-4c65-9370-1fb6c67f218b', 7, 'Name', 'Name', 1, 0, 1, 0, null, null, null, null),
  (24, 24, 'fef9d111-b288-40a4-91c2-a627ff81cc5b', 7, 'Technischer Name', 'TechnicalName', 1, 0, 1, 0, null, null, null, null),
  (25, 25, '5390242d-9579-47ec-9282-4ccb994dec2c', 7, 'Klassenname', 'ClassName', 1, 0, 1, 0, null, null, null, null),
  (26, 26, 'a663fea7-9fe9-4a02-9c93-e0f918908300', 7, 'Beschreibung', 'Description', 1, 0, 1, 0, null, null, null, null),
  (27, 27, '57894ba3-9235-4828-a114-dca42629ea45', 8, 'Datenmigrationsaufgabe (LOID)', 'DataMigrationTaskRef', 11, 0, 1, 1, 7, null, null, null),
  (28, 28, 'b4f36815-db9b-4740-ad4a-b3eeff208563', 8, 'Datenmigrationsaufgabe', 'DataMigrationTask', 10, 0, 1, 1, 7, null, null, null),
  (29, 29, '562f6570-5e06-49f1-9b6a-ec07380962e7', 8, 'Ausführung begonnen', 'ExecutionStartedOn', 6, 0, 1, 0, null, null, null, null),
  (30, 30, '2bf88d2a-511e-4f9f-92f2-e0875d563779', 8, 'Ausführung beendet', 'ExecutionFinishedOn', 6, 0, 1, 0, null, null, null, null),
  (31, 31, 'b548a3e4-7afd-42e0-8a53-6755dfac9368', 8, 'Meldung', 'Message', 2, 0, 1, 0, null, null, null, null),
  (32, 32, 'bc65b495-3425-4b37-bf62-f574738fa590', 9, 'Name', 'Name', 1, 0, 1, 0, null, null, null, null),
  (33, 33, '2ffb219f-76a0-4283-b4da-e17f080e2c81', 9, 'Technischer Name', 'TechnicalName', 1, 0, 1, 0, null, null, null, null),
  (34, 34, '279d5187-f614-4066-9ff5-ebada7057318', 9, 'Klassenname', 'ClassName', 1, 0, 1, 0, null, null, null, null),
  (35, 35, '9961b8d2-918a-4e62-b16c-081f44a5a73e', 9, 'Beschreibung', 'Description', 1, 0, 1, 0, null, null, null, null),
  (36, 36, 'd7d58944-11e8-44d8-a65f-be9d0adec5c5', 10, 'Besitzer', 'Owner', 10, 0, 1, 1, 4, null, null, null),
  (37, 37, 'a690c70a-9ab1-480e-aa84-01c57c30a069', 10, 'Suchtext', 'SearchString', 1, 0, 1, 0, null, null, null, null);

-- Tables of the model data entities, with their rows.
create table [Language] ([Id] integer primary key, [Loid] uniqueidentifier not null, [CreatedOn] datetime not null default '2025-01-01 00:00:00.000', [UpdatedOn] datetime not null default '2025-01-01 00:00:00.000', [SortKey] int,
  [Name] nvarchar(4000), [IsoCode] nvarchar(4000));
insert into [Language] ([Id], [SortKey], [Loid], [Name], [IsoCode]) values
  (1, 1, '6d5c2083-b84b-4d64-8e08-ebc91ec9910f', 'English', 'en'),
  (2, 2, '555caedc-9dd6-4c29-83dc-c3e962e5b0f6', 'German', 'de');

create table [Privilege] ([Id] integer primary key, [Loid] uniqueidentifier not null, [CreatedOn] datetime not null default '2025-01-01 00:00:00.000', [UpdatedOn] datetime not null default '2025-01-01 00:00:00.000', [SortKey] int,
  [Name] nvarchar(4000));
insert into [Privilege] ([Id], [SortKey], [Loid], [Name]) values
  (1, 1, 'e99c2f53-7f5d-4187-babd-0c77cbe54d9e', 'Administrator');

create table [DataMigrationTask] ([Id] integer primary key, [Loid] uniqueidentifier not null, [CreatedOn] datetime not null default '2025-01-01 00:00:00.000', [UpdatedOn] datetime not null default '2025-01-01 00:00:00.000', [SortKey] int,
  [Name] nvarchar(4000), [TechnicalName] nvarchar(4000), [ClassName] nvarchar(4000), [Description] nvarchar(4000));

create table [MigrationTask] ([Id] integer primary key, [Loid] uniqueidentifier not null, [CreatedOn] datetime not null default '2025-01-01 00:00:00.000', [UpdatedOn] datetime not null default '2025-01-01 00:00:00.000', [SortKey] int,
  [Name] nvarchar(4000), [TechnicalName] nvarchar(4000), [ClassName] nvarchar(4000), [Description] nvarchar(4000));
