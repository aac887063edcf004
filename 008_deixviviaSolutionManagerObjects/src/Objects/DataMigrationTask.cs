using System;
using Microsoft.SqlServer.Management.Smo;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Repository;
using de.ixvivia.DatabaseManager.Core;
using de.ixvivia.DatabaseManager.Sh;
using Entity = de.ixvivia.Charis.Objects.Objects.Entity;
using Attribute = de.ixvivia.Charis.Objects.Objects.Attribute;
using JsonSerializerOptions = System.Text.Json.JsonSerializerOptions;
using JsonSerializer = System.Text.Json.JsonSerializer;
using de.ixvivia.SolutionManager.Objects.Names.DatabaseTables;
using Org.BouncyCastle.Asn1.X509;
using de.ixvivia.Charis.Objects.Spi;
using de.ixvivia.Charis.Tools;
using System.Text.Json;
using Org.BouncyCastle.Crypto.Parameters;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
    /// <summary>
    /// Declares nothing itself; the data-migration task is fully defined by DataMigrationTaskBase,
    /// and any custom behaviour for migration tasks goes into this subclass rather than the base.
    /// </summary>
    [Serializable]
    public class DataMigrationTask : DataMigrationTaskBase, IDataMigrationTask
    {
    }
}
