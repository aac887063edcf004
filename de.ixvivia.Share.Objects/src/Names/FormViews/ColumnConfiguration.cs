/*
 * Holds one form view name whose text mixes "(Core)" with an English part after " => ".
 */
namespace de.ixvivia.Share.Objects.Names.FormViews
{

  public static class ColumnConfiguration
  {


    public static string SpaltenkonfigurationCoreColumnConfiguration => "Spaltenkonfiguration (Core) => column configuration";

  }

}
