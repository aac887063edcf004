/*
 * Pairs the base class with its interface through an empty public constructor, adding no behavior
 * of its own.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.Objects;

public class AdministrationOfMigrationTaskExecutions : AdministrationOfMigrationTaskExecutionsBase, IAdministrationOfMigrationTaskExecutions
{
    public AdministrationOfMigrationTaskExecutions()
    {
    }
}
