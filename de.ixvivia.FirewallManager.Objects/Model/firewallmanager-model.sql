-- Model database of de.ixvivia.FirewallManager, run after 016's charis-model.sql (same tables and
-- column rules, see there): the FirewallManager entities with the attributes that have a column, in
-- the id range 6001 and up; User, Language and the other Charis entities are charis-model.sql's.
-- Url attributes are stored as String. FirewallManager has no service: the tests build its model
-- database from both scripts.

insert into [Entity] ([Id], [SortKey], [Loid], [Name], [NameForPlural], [TechnicalName], [DatabaseTableName], [ModelData], [CopyModelData], [ReferencedByLOID]) values
  (6001, 6001, 'eb94e08c-4273-5fb6-8c8f-1fe8e9c671b1', 'EntfernterHost', 'EntfernterHost', 'EntfernterHost', 'EntfernterHost', 0, 0, 0),
  (6002, 6002, '322f4df1-1999-5e90-9d4e-f018194c49b1', 'Firewallregel', 'Firewallregel', 'Firewallregel', 'Firewallregel', 0, 0, 0),
  (6003, 6003, 'cdeecdbf-5157-5213-92bc-ad3c2b300735', 'KonfigurationFirewallManager', 'KonfigurationFirewallManager', 'KonfigurationFirewallManager', 'KonfigurationFirewallManager', 0, 0, 0),
  (6004, 6004, 'be4ea60b-cc7b-52c7-9629-d6ace96a844f', 'Organisation', 'Organisation', 'Organisation', 'Organisation', 0, 0, 0),
  (6005, 6005, '8241c8e4-d123-5659-8c09-7cc3717b61d6', 'Server', 'Server', 'Server', 'Server', 0, 0, 0),
  (6006, 6006, '3f3859d4-34fc-56c0-8042-d054755cc882', 'VerwaltungVonBenutzerCore', 'VerwaltungVonBenutzerCore', 'VerwaltungVonBenutzerCore', 'VerwaltungVonBenutzerCore', 0, 0, 0),
  (6007, 6007, '8c2ca573-cbdd-5899-8d4c-3b797dfedc37', 'VerwaltungVonDatenmigrationsaufgaben', 'VerwaltungVonDatenmigrationsaufgaben', 'VerwaltungVonDatenmigrationsaufgaben', 'VerwaltungVonDatenmigrationsaufgaben', 0, 0, 0),
  (6008, 6008, '428e50e1-884b-536f-a3c3-0dbf37cde83e', 'VerwaltungVonFirewallregeln', 'VerwaltungVonFirewallregeln', 'VerwaltungVonFirewallregeln', 'VerwaltungVonFirewallregeln', 0, 0, 0),
  (6009, 6009, '98f8655a-48e9-5759-b8e1-01380440ca93', 'VerwaltungVonOrganisationen', 'VerwaltungVonOrganisationen', 'VerwaltungVonOrganisationen', 'VerwaltungVonOrganisationen', 0, 0, 0),
  (6010, 6010, 'c35ea8ae-2c29-508a-8d91-5728028836b8', 'VerwaltungVonServer', 'VerwaltungVonServer', 'VerwaltungVonServer', 'VerwaltungVonServer', 0, 0, 0),
  (6011, 6011, '04299de1-ffff-5c44-bcce-2060032758b8', 'VerwaltungVonSprachenCore', 'VerwaltungVonSprachenCore', 'VerwaltungVonSprachenCore', 'VerwaltungVonSprachenCore', 0, 0, 0);

insert into [Attribute] ([Id], [SortKey], [Loid], [Entity], [Name], [TechnicalName], [AttributeType], [MinimumCardinality], [MaximumCardinality], [IsReference], [ReferencedEntity]) values
  (6001, 6001, 'a7962998-078e-5526-b8f9-b908a7c4746d', 6001, 'Regel', 'Regel', 10, 0, 1, 1, 6002),
  (6002, 6002, 'ed0eb176-d070-5b77-abc9-25beb70f052f', 6001, 'Konfiguration', 'Konfiguration', 10, 0, 1, 1, 6003),
  (6003, 6003, 'c8e4bc8a-dfb4-5971-b2fe-418d23237544', 6001, 'IPAdresse', 'IPAdresse', 1, 0, 1, 0, null),
  (6004, 6004, 'e05e9099-ff84-58b5-98fd-124d51fe1145', 6001, 'Bezeichnung', 'Bezeichnung', 1, 0, 1, 0, null),
  (6005, 6005, 'e4f07a5a-ba26-56de-b763-cdfd81d03d73', 6002, 'Organisation', 'Organisation', 10, 0, 1, 1, 6004),
  (6006, 6006, '3869338d-6b42-551d-8b70-a2d466143e12', 6002, 'Server', 'Server', 10, 0, 1, 1, 6005),
  (6007, 6007, '732594f3-0a98-56c8-9074-3d7c9ac54d53', 6002, 'Hostname', 'Hostname', 1, 0, 1, 0, null),
  (6008, 6008, '51b247cd-6866-5bd7-8624-1845bc46bb01', 6002, 'Name', 'Name', 1, 0, 1, 0, null),
  (6009, 6009, '521859ac-e1da-5272-8a43-b5d39e9cf93e', 6002, 'GeändertAm', 'GeändertAm', 6, 0, 1, 0, null),
  (6010, 6010, '51077b53-6e81-5389-a985-53702318945f', 6002, 'AktiviertAm', 'AktiviertAm', 6, 0, 1, 0, null),
  (6011, 6011, 'a3766523-af44-59f0-bbf9-c9dd06fafaee', 6002, 'Servername', 'Servername', 1, 0, 1, 0, null),
  (6012, 6012, '0d4ba11b-01a0-5f31-af55-4fe282ce4ac2', 6002, 'Instanzname', 'Instanzname', 1, 0, 1, 0, null),
  (6013, 6013, 'b03c1751-0fc2-5fc7-97a9-70790bfdbc5f', 6002, 'Programmpfad', 'Programmpfad', 1, 0, 1, 0, null),
  (6014, 6014, '30c1fb11-c423-5fb0-9391-cda53fc3d7b4', 6002, 'AlleHostsErlauben', 'AlleHostsErlauben', 3, 0, 1, 0, null),
  (6015, 6015, '30af7f68-99cf-5e8d-93df-be1aad68092c', 6002, 'Einfärbung', 'Einfärbung', 1, 0, 1, 0, null),
  (6016, 6016, 'bc16421c-54c1-5a64-8ea0-0e3c011b1083', 6002, 'NameBearbeitbar', 'NameBearbeitbar', 3, 0, 1, 0, null),
  (6017, 6017, 'f137e8c2-c1b7-59f0-a488-a23bfaf81101', 6002, 'HatNichtAktivierteÄnderung', 'HatNichtAktivierteÄnderung', 3, 0, 1, 0, null),
  (6018, 6018, '2b40b569-5931-51ab-9d31-21dbc4e4f31d', 6002, 'Fehlerhaft', 'Fehlerhaft', 3, 0, 1, 0, null),
  (6019, 6019, 'c8dbc5e8-bc8d-5621-a650-89fcad5e55ad', 6002, 'Port', 'Port', 4, 0, 1, 0, null),
  (6020, 6020, 'db240660-3be8-5701-ba6f-38e87594c88f', 6002, 'Protokoll', 'Protokoll', 1, 0, 1, 0, null),
  (6021, 6021, 'f4c94fd1-be29-5039-82fa-91257d8196d5', 6004, 'Kurzform', 'Kurzform', 1, 0, 1, 0, null),
  (6022, 6022, '406d15be-71b8-536e-967a-62a14a1cc292', 6004, 'Name', 'Name', 1, 0, 1, 0, null),
  (6023, 6023, 'dd63c1fa-39fc-571c-82ab-61fa8c7eca9f', 6004, 'Homepage', 'Homepage', 1, 0, 1, 0, null),
  (6024, 6024, 'e544e923-f2e0-5b41-9a19-949fa7263c7e', 6004, 'Domäne', 'Domäne', 1, 0, 1, 0, null),
  (6025, 6025, '3e171b9a-096a-5063-bad4-13dadaf60783', 6004, 'Anzeige', 'Anzeige', 1, 0, 1, 0, null),
  (6026, 6026, '86862e75-7d86-5365-acb7-caba28236013', 6005, 'Hostname', 'Hostname', 1, 0, 1, 0, null),
  (6027, 6027, '3c0b8f7e-b014-56bd-bf99-573c69fec05f', 6005, 'DnsName', 'DnsName', 1, 0, 1, 0, null),
  (6028, 6028, 'ebd5193d-35c4-567e-a9b7-b9cf38802a79', 6005, 'Ipv4Adresse', 'Ipv4Adresse', 1, 0, 1, 0, null),
  (6029, 6029, 'b0c8a04a-e799-5ea5-bae8-64b8aae16ac1', 6005, 'InterneBezeichnung', 'InterneBezeichnung', 1, 0, 1, 0, null),
  (6030, 6030, '9142ad42-db6c-5bf0-9b0d-c8204dae1757', 6005, 'Organisation', 'Organisation', 10, 0, 1, 1, 6004),
  (6031, 6031, 'bacf399c-7c59-5577-b4c9-8d4d80a322b6', 6005, 'Anzeige', 'Anzeige', 1, 0, 1, 0, null),
  (6032, 6032, 'f14bc76f-0abe-5bf8-b0de-7ac8a94037a3', 6006, 'Owner', 'Owner', 10, 0, 1, 1, 4),
  (6033, 6033, '62c3e0a3-e7fe-586a-b0a1-f7da242110fc', 6006, 'Suchbegriff', 'Suchbegriff', 1, 0, 1, 0, null),
  (6034, 6034, '7eaf6ef1-11f4-5552-bac1-d5b4effc0456', 6007, 'Owner', 'Owner', 10, 0, 1, 1, 4),
  (6035, 6035, '22fa4944-5ffd-57c8-8ca4-3711432148b2', 6008, 'Owner', 'Owner', 10, 0, 1, 1, 4),
  (6036, 6036, '1926948b-620b-513b-8704-054606fe1265', 6008, 'AuchRegelnAndererServerAnzeigen', 'AuchRegelnAndererServerAnzeigen', 3, 0, 1, 0, null),
  (6037, 6037, '356f52cd-6da3-5a9f-a177-ee4fc2895db6', 6008, 'Organisation', 'Organisation', 10, 0, 1, 1, 6004),
  (6038, 6038, '1a2a3455-aed1-5e30-baf9-fd2b59bbef7b', 6008, 'Server', 'Server', 10, 0, 1, 1, 6005),
  (6039, 6039, 'fe28c843-21b1-5bb4-9ba5-85875e818a85', 6009, 'Owner', 'Owner', 10, 0, 1, 1, 4),
  (6040, 6040, '4f83c0e2-0b8f-5f34-b7d6-0a2bff98ae6e', 6009, 'Suchbegriff', 'Suchbegriff', 1, 0, 1, 0, null),
  (6041, 6041, 'd07f9ff7-3180-5226-ae45-30b96d88fd72', 6010, 'Owner', 'Owner', 10, 0, 1, 1, 4),
  (6042, 6042, 'e573ca84-4f90-5556-ba09-2e543447860a', 6010, 'Suchbegriff', 'Suchbegriff', 1, 0, 1, 0, null),
  (6043, 6043, 'f056bb3e-9fea-5b8d-92c0-aa1efd52427d', 6010, 'Organisation', 'Organisation', 10, 0, 1, 1, 6004),
  (6044, 6044, '981b3d27-ae74-529d-82da-ca4d4294c493', 6011, 'Owner', 'Owner', 10, 0, 1, 1, 4);

-- FirewallManager's data migration task (model data of Charis' DataMigrationTask, copied by Loid);
-- the bootstrap runs it once.
insert into [DataMigrationTask] ([Id], [SortKey], [Loid], [Name], [TechnicalName], [ClassName], [Description]) values
  (6001, 6001, '955d5a42-1b65-588a-aefa-224bb037ae3e', 'Server zuweisen', 'ServerZuweisen', 'de.ixvivia.FirewallManager.Objects.DataMigrationTasks.ServerZuweisen', 'Weist vorhandenen Firewallregeln den in der Tabelle "Server" passenden Server zu.');
