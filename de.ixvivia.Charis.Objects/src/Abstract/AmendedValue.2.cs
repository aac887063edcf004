using de.ixvivia.Charis.Objects.Values;

namespace de.ixvivia.Charis.Objects.Abstract;

/// <summary>
///     Legt das Speichern eines 
///     Valuesobjektes fest, welches 
///     der Property des Objektes zugewiesen werden soll.
/// </summary>
public class AmendedValue(Object o, Value value)
{
  /// <summary>
  ///     Zuweisung des Objektes
  /// </summary>
  public Object Object { get; } = o;
  
  /// <summary>
  ///     Zuweisung des Valueobjektes
  /// </summary>
  public Value Value { get; } = value;

  /// <summary>
  /// Two amended values count as equal when they target the same object and the same attribute
  /// name, regardless of the value itself, so a later change to one attribute replaces the earlier
  /// entry in a set.
  /// </summary>
  public override bool Equals(object? obj)
  {
    if (obj is not AmendedValue amendedValue)
      return false;

    return Equals(Object, amendedValue.Object) && Equals(Value?.AttributeName, amendedValue.Value?.AttributeName);
  }

  /// <summary>
  /// Sums both hash parts, so the hash agrees with Equals; a null object or a null attribute name
  /// contributes zero.
  /// </summary>
  public override int GetHashCode()
  {
    return (Object?.GetHashCode() ?? 0)+(Value?.AttributeName?.GetHashCode() ?? 0);
  }
}
