namespace de.ixvivia.Charis.Objects.Abstract;

/// <summary>
///     Delegat für das Event: AmendedObjectsCountChanged
/// </summary>
/// <param name="count">Anzahl abzuspeichernder Objekte</param>
public delegate void AmendedObjectsCountEventHandler(int count);
