/*
 * A template content is shown by its template's Bezeichnung, or as null when no template is set.
 */
using de.ixvivia.Assist.Objects.Names;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;

namespace de.ixvivia.Assist.Objects.Objects;

public class Templateinhalt(): TemplateinhaltBase, ITemplateinhalt
{
    public override string GetAnzeige()
    {
        return Template?.Bezeichnung;
    }
}
