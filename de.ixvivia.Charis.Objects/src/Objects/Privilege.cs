/*
 * Loads privileges and hooks into saving: Get returns the privileges assigned to one user through
 * UserPrivilege rows, GetObjects returns all privileges sorted by Name, and ExecuteSubsequentTasks
 * runs TouchOwn after the base tasks when users are core. Both queries select the columns given by
 * GetColumnNamesAsString under the alias x.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using Newtonsoft.Json;

namespace de.ixvivia.Charis.Objects.Objects;

public class Privilege : PrivilegeBase, IPrivilege
{
  #region public static methods

  public static IList<Privilege> Get(string userLoid)
  {
    // Null, empty or whitespace ids return null before any lookup.
    if (string.IsNullOrWhiteSpace(userLoid)) return null;
    // A non-empty string that is not a valid Guid makes the Guid constructor throw
    // FormatException; an unknown user gives null rather than an empty list.
    var user = User.ObjectByLoid(new Guid(userLoid));
    if (user == null) return null;
    // The join matches UserPrivilege's privilege reference against the privilege's Loid, while the
    // user filter compares against the user's Id, not its Loid.
    return ObjectsUsingSql<Privilege>($"select\r\n" +
                                      $"    {GetColumnNamesAsString("x")}\r\n" +
                                      $"from\r\n" +
                                      $"    {TableName} x\r\n" +
                                      $"    inner join [{Names.DatabaseTables.UserPrivilege}] up on up.{Names.Attributes.UserPrivilege.PrivilegeRef }=x.Loid\r\n" +
                                      $"where\r\n" +
                                      $"    up.[{Names.Attributes.UserPrivilege.User}]={user.Id}");
  } // public static IList<Privilege> Get(string userLoid)

  public static IList<Privilege> GetObjects()
  {
    return ObjectsUsingSql<Privilege>($"select\r\n" +
                                      $"    {GetColumnNamesAsString("x")}\r\n" +
                                      $"from\r\n" +
                                      $"    {TableName} x\r\n" +
                                      $"order by\r\n" +
                                      $"    x.{Names.Attributes.Privilege.Name}");
  } // public static IList<Privilege> GetObjects()

  #endregion public static methods

  #region public overrides

  public override void ExecuteSubsequentTasks()
  {
    base.ExecuteSubsequentTasks();
    // When UserIsCore is false only the base tasks run.
    if (!DatabaseSettings.UserIsCore) return;
    AdministrationOfEntities.TouchOwn(DbSettings);
  } // public override void ExecuteSubsequentTasks()

  #endregion public overrides

  #region constructors

  public Privilege()
    : base()
  {

  } // public Privilege()

  #endregion constructors

} // public class Privilege : PrivilegeBase, IPrivilege
