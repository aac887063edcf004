/*
 * Solution that touches its administration object after saving and counts its active tickets.
 */
namespace de.ixvivia.Assist.Objects.Objects {

  using de.ixvivia.Charis.Interfaces;
  using de.ixvivia.Charis.Objects.Abstract;
  using de.ixvivia.Charis.Tools;
  using System.Linq;

  /// <summary>
  /// Lösung
  /// </summary>
  public class Lösung : LösungBase, ILösung {

    public override void ExecuteSubsequentTasks() {
      base.ExecuteSubsequentTasks();
      OwnObject<VerwaltungVonLösungen>()?.Touch();
    }

    public override int? GetAktiveTickets() {
      // Counts linked tickets that need action and caches the count in aktiveTickets; null when
      // there are no tickets.
      return aktiveTickets = Ticket?.Where(x => x.Lösung?.Id == Id).Count(x => x.HatHandlungsbedarf == true);
    }

  }
}
