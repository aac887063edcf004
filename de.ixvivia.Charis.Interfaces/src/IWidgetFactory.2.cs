/*
 * Declares creation of an IWidget from an untyped model object.
 */
namespace de.ixvivia.Charis.Interfaces;

public interface IWidgetFactory
{
    IWidget CreateWidget(object model);
}
