/*
 * Declares the concrete MigrationTaskExecution object; it adds only a parameterless constructor
 * calling the base one, so all members come from MigrationTaskExecutionBase.
 */
using System.Xml.Serialization;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using Newtonsoft.Json;

namespace de.ixvivia.Charis.Objects.Objects;

public class MigrationTaskExecution : MigrationTaskExecutionBase, IMigrationTaskExecution
{
  #region constructors

  public MigrationTaskExecution()
    : base()
  {

  } // public MigrationTaskExecution()

  #endregion constructors

} // public class MigrationTaskExecution : MigrationTaskExecutionBase, IMigrationTaskExecution
