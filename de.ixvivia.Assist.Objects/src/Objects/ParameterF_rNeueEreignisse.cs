/*
 * Offers as allowed Ereignistyp values only the rows not marked as system events, in SortKey
 * order. The statement is built in three appended parts, and its rows are loaded as objects.
 */
using de.ixvivia.Assist.Objects.Names;
using de.ixvivia.Charis.Objects.Abstract;
using System.Text;
using Attributes = de.ixvivia.Assist.Objects.Names.Attributes;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Assist.Objects.Objects;

public class ParameterFürNeueEreignisse(): ParameterFürNeueEreignisseBase, IParameterFürNeueEreignisse
{
    public override System.Collections.Generic.IList<Ereignistyp> GetErlaubteEreignistypen()
    {
        StringBuilder sql = new();
        
        sql.AppendLine($"""
                        select *
                        from {DatabaseTables.Ereignistyp}
                        """);
        // Rows with a null flag are treated as non-system events, so both checks are needed.
        sql.AppendLine($"""
                        where {Attributes.Ereignistyp.IstSystemereignis} = 0
                        or {Attributes.Ereignistyp.IstSystemereignis} is null
                        """);
        sql.AppendLine($"order by {Attributes.Ereignistyp.SortKey}");
        
        // Null settings fall back to the default database, and rows already loaded come back as
        // their cached objects.
        return Object.ObjectsUsingSql<Ereignistyp>(sql.ToString(), null);
    }
}
