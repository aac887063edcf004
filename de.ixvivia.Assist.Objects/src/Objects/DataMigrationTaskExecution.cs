/*
 * Concrete class joining DataMigrationTaskExecutionBase with IDataMigrationTaskExecution. It
 * declares only an empty public constructor, so every property and method it exposes comes from
 * the base class.
 */
using System;
using System.Collections.Concurrent;
using de.ixvivia.Charis.Objects.Abstract;
using static de.ixvivia.Charis.Objects.Abstract.Object;
using de.ixvivia.Assist.Objects.Names;
using de.ixvivia.Charis.Tools;
using ClosedXML.Excel;
using de.ixvivia.Assist.Objects.Names.Attributes;
using de.ixvivia.Charis.Conf;

namespace de.ixvivia.Assist.Objects.Objects
{
    public class DataMigrationTaskExecution : DataMigrationTaskExecutionBase, IDataMigrationTaskExecution
    {
        public DataMigrationTaskExecution()
        { }
    }
}
