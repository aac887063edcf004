/*
 * Declares a concrete class with no members of its own, so it takes all behavior from its base
 * class.
 */
using System.Data.Common;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;
using de.ixvivia.DatabaseManager.Objects.Translations;

namespace de.ixvivia.DatabaseManager.Objects.Objects;

public class ColumnConfiguration: ColumnConfigurationBase, IColumnConfiguration {}
