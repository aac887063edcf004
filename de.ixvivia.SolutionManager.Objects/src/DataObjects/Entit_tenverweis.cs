/*
 * Records a reference to an entity as a CsvHelper row. It holds a display text, the Guid of the
 * solution reference, the Guid of the chosen entity, and a list of Guids of the entities it may
 * point to.
 */
using System;
using System.Collections.Generic;
using CsvHelper.Configuration.Attributes;


namespace de.ixvivia.SolutionManager.Objects.DataObjects;


public class Entitätenverweis
{
    #region base objects

    [Name("ID")]
    public int? Id { get; set; }

    [Name("LOID")]
    public Guid? Loid { get; set; }

    [Name("Erstellt am")]
    public DateTime? CreatedOn { get; set; }

    [Name("Aktualisiert am")]
    public DateTime? UpdatedOn { get; set; }

    [Name("Sortierschlüssel")]
    public int? SortKey { get; set; }

    #endregion
    #region primitive properties

    public string? Anzeige { get; set; }

    #endregion
    #region collection properties

    /// <summary>
    /// The list has no initializer, so a newly constructed instance holds null here until a reader
    /// or caller assigns a list.
    /// </summary>
    [Name("Mögliche Entitäten")]
    public IList<Guid> MöglicheEntitäten {
        get;
        set;
    }

    #endregion
    #region object references

    public Guid? Lösungsverweis { get; set; }

    public Guid? Entität { get; set; }

    #endregion
    #region backward references
    #endregion
    #region collection backward references
    #endregion
}
