/*
 * Exposes the Charis library's User type under this namespace and adds no members.
 */
using System.Text.Json.Serialization;
using de.ixvivia.Charis.Objects.Interfaces;


namespace de.ixvivia.Share.Objects.DataObjects;

public class User : de.ixvivia.Charis.Objects.DataObjects.User
{
}
