/*
 * Offers the solutions a new ticket may be given, limited to the organisation already chosen on
 * the parameter. The SQL joins solutions to their organisation, keeps those whose organisation id
 * equals the chosen one and sorts them by solution name. With no organisation set, the result is
 * null rather than an empty list.
 */
using System.Collections.Generic;
using de.ixvivia.Assist.Objects.Names;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using Attributes = de.ixvivia.Assist.Objects.Names.Attributes;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Assist.Objects.Objects;

public class ParameterFürNeuesTicket(): ParameterFürNeuesTicketBase, IParameterFürNeuesTicket
{
    public override System.Collections.Generic.IList<Lösung> GetMöglicheLösungen()
    {
        if (Organisation is null)
            return null;
        
        var sql = $"""
                   select
                       l.*
                   from
                       {DatabaseTables.Lösung} l
                       inner join {DatabaseTables.Organisation} o on o.Id=l.{Attributes.Lösung.Organisation}
                   where
                       o.{Attributes.Organisation.Id}={Organisation.Id}
                   order by
                       l.{Attributes.Lösung.Name}
                   """;
        
        return Object.ObjectsUsingSql<Lösung>(sql);
    }
}
