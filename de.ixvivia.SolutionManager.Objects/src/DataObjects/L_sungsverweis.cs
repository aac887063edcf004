/*
 * Describes a reference from one solution to another as a CsvHelper row. It holds the referring
 * and the referenced solution, the organisation, and two Guid lists: the solutions that may be
 * chosen and the entities that are used.
 */
using System;
using System.Collections.Generic;
using CsvHelper.Configuration.Attributes;


namespace de.ixvivia.SolutionManager.Objects.DataObjects;


public class Lösungsverweis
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
    #endregion
    #region collection properties

    /// <summary>
    /// Neither list is initialized, so both are null on a new instance and must be assigned before
    /// items are added.
    /// </summary>
    [Name("Mögliche Lösungen")]
    public IList<Guid> MöglicheLösungen {
        get;
        set;
    }

    [Name("Verwendete Entitäten")]
    public IList<Guid> VerwendeteEntitäten {
        get;
        set;
    }

    #endregion
    #region object references

    [Name("Verweisende Lösung")]
    public Guid? VerweisendeLösung {
        get;
        set;
    }

    [Name("Verwiesene Lösung")]
    public Guid? VerwieseneLösung {
        get;
        set;
    }

    public Guid? Organisation {
        get;
        set;
    }

    #endregion
    #region backward references
    #endregion
    #region collection backward references
    #endregion
}
